using UnityEngine;

/// <summary>
/// The bird shop's screen: ButtonUtility tells it the coins left after a purchase, or that they
/// were too few.
/// </summary>
public class PantallaBuy : MonoBehaviour {

	public TextMesh textMonedas;
	public GameObject labelNoMoney;

	void actualizarModedasGanadas () {
		textMonedas.text = EstadoJuego.estadoJuego.monedasGanadas + "";
	}

	void noMoney () {
		labelNoMoney.SetActive (true);
	}
}
