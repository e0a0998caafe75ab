using UnityEngine;

public class ControllerStage1 : MonoBehaviour {

	/// <summary>
	/// Chick colors; a name is the color part of the sprites "Stage/1Stage/sprits/Pollito<Color>...".
	/// </summary>
	public enum ColorJuego { Amarillo, Azul, Blanco, Morado, Rojo, Verde }
}
