using UnityEngine;

/// <summary>
/// The 3Stage sign: shows the shape that the chicks are asked for.
/// </summary>
public class LetreroFigura : MonoBehaviour {

	public static ControllerStage3.FiguraJuego figuraJuego;

	public void mostrarFigura (ControllerStage3.FiguraJuego figura) {
		figuraJuego = figura;
		GetComponent<SpriteRenderer> ().sprite = Resources.Load ("Stage/3Stage/sprits/" + figura.ToString (), typeof(Sprite)) as Sprite;
	}
}
