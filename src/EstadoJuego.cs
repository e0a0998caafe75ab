using UnityEngine;
using System;

/// <summary>
/// Serializable save record whose coin and bird fields match those on EstadoJuego.estadoJuego.
/// </summary>
[System.Serializable]
class DatosAGuardar{
	public int puntuacionMaxima;
	public int monedasGanadas;

	public bool bird2;
	public bool bird3;
	public bool bird4;
	public bool bird5;


}

public class LoadingScenes : MonoBehaviour {

	private AudioSource src;

	// Use this for initialization
	void Start () {
	
		src = gameObject.AddComponent<AudioSource>();
		this.src.volume = 0.6f;	

		Invoke ("soundCoin", 1.1f);
		Invoke ("startGame", 1f);
	}

	
	// Update is called once per frame
	void Update () {
	
	}

	void startGame() 
	{

		// Loads by build index, so this depends on scene order in the build settings.
		Application.LoadLevel (1);

	}	

	void soundCoin() 
	{
	
	}	
}
