using UnityEngine;
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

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

/// <summary>
/// Game state that lives on across scene loads; estadoJuego is the running one. The DatosAGuardar
/// fields are read from persistentDataPath when it wakes, and written there by Guardar.
/// </summary>
public class EstadoJuego : MonoBehaviour {

	public static EstadoJuego estadoJuego;

	public int puntuacionMaxima;
	public int monedasGanadas;

	public bool bird2;
	public bool bird3;
	public bool bird4;
	public bool bird5;

	public bool sound = true;
	public bool isPlayingBird;

	private string rutaArchivo;

	void Awake () {
		estadoJuego = this;
		DontDestroyOnLoad (gameObject);
		rutaArchivo = Application.persistentDataPath + "/datos.dat";
		Cargar ();
	}

	/// <summary>
	/// Every saved field is written whatever the flag; the one caller, a purchase, passes true.
	/// </summary>
	public void Guardar (bool compra) {
		DatosAGuardar datos = new DatosAGuardar ();
		datos.puntuacionMaxima = puntuacionMaxima;
		datos.monedasGanadas = monedasGanadas;
		datos.bird2 = bird2;
		datos.bird3 = bird3;
		datos.bird4 = bird4;
		datos.bird5 = bird5;

		using (FileStream file = File.Create (rutaArchivo)) {
			new BinaryFormatter ().Serialize (file, datos);
		}
	}

	void Cargar () {
		if (!File.Exists (rutaArchivo))
			return;

		DatosAGuardar datos;
		using (FileStream file = File.OpenRead (rutaArchivo)) {
			datos = (DatosAGuardar)new BinaryFormatter ().Deserialize (file);
		}
		puntuacionMaxima = datos.puntuacionMaxima;
		monedasGanadas = datos.monedasGanadas;
		bird2 = datos.bird2;
		bird3 = datos.bird3;
		bird4 = datos.bird4;
		bird5 = datos.bird5;
	}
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
