using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Runs the shapes round: gives each chick a color and a shape, has the sign ask for the shape of
/// one of them, counts the wins and shows the end screen.
/// </summary>
public class ControllerStage3 : MonoBehaviour {

	/// <summary>
	/// The same chick colors as ControllerStage1, from the same sprite folder.
	/// </summary>
	public enum ColorJuego { Amarillo, Azul, Blanco, Morado, Rojo, Verde }

	/// <summary>
	/// A name is the sprite "Stage/3Stage/sprits/<Shape>" and the sound "sound/Shapes/<Shape>".
	/// </summary>
	public enum FiguraJuego { Circulo, Cuadrado, Triangulo, Rectangulo, Estrella, Corazon }

	/// <summary>
	/// Read by PollitoFigura right after it posts "clickpollitoCorrecto".
	/// </summary>
	public static bool stateCompletado;

	/// <summary>
	/// The shape last given to each chick position, so the sign always asks for one on screen.
	/// </summary>
	static Dictionary<int, FiguraJuego> figurasPollitos = new Dictionary<int, FiguraJuego> ();

	public TextMesh textWon;
	public LetreroFigura letrero;
	public int cantAJugar = 5;

	int countMatch = 0;

	void Start () {
		stateCompletado = false;
		textWon.text = "00";

		NotificationCenter.DefaultCenter ().AddObserver (this, "clickpollitoCorrecto");
		GameObject.Find ("pollitos").SendMessage ("moveInScreen");

		// Invoked rather than called, so that every chick has taken its shape in its own Start.
		Invoke ("setearNuevoColorLetrero", 0);
	}

	public static ColorJuego getColorPollito (int posicion) {
		return (ColorJuego)Random.Range (0, 6);
	}

	public static FiguraJuego getFiguraPollito (int posicion) {
		figurasPollitos [posicion] = (FiguraJuego)Random.Range (0, 6);
		return figurasPollitos [posicion];
	}

	void setearNuevoColorLetrero () {
		List<FiguraJuego> figuras = new List<FiguraJuego> (figurasPollitos.Values);
		letrero.mostrarFigura (figuras [Random.Range (0, figuras.Count)]);
	}

	void clickpollitoCorrecto () {
		countMatch++;
		textWon.text = countMatch + "";

		GameObject.Find ("BarraProgreso").SendMessage ("aumentar");

		if (countMatch >= cantAJugar) {
			stateCompletado = true;
			GameObject.Find ("pantallaFin").SendMessage ("moveInScreen");
		}
	}
}
