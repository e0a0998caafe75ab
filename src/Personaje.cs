/*
 * Controls the player bird, which stays frozen and treated as dead until a "PersonajeEmpiezaJugar"
 * notification gives it gravity and an upward launch. While alive, a tap or W sets an upward
 * velocity, swaps to the wings-up sprite and starts a feather trail, and walls flip its horizontal
 * direction. Touching a "cubo" trigger kills it and posts "PersonajeHaMuerto"; resetGame then runs
 * after a delay, parks it and returns the menu. A "pauseGame" notification freezes it in place.
 * Sound playback is gated on EstadoJuego.estadoJuego.sound.
 */
using UnityEngine;
using System.Collections;

public class Personaje : MonoBehaviour {

	/// <summary>
	/// Touching WallRight sets isRight, which drives x velocity to -3, away from that wall; isLeft
	/// does the opposite with +3.
	/// </summary>
	bool isRight;
	bool isLeft;
	public float velocidadSalto = 5;
	public GameObject pluma;
	/// <summary>
	/// Lets only one feather coroutine run at a time.
	/// </summary>
	bool isGenerando;
	SpriteRenderer sr;
	Sprite spriteM;
	Sprite spriteS;
	Sprite spriteD;
	/// <summary>
	/// Also means "not started yet": it stays true from Start until PersonajeEmpiezaJugar clears
	/// it.
	/// </summary>
	bool isDead;

	bool pause;
	public static int birdSelecionado;
	/// <summary>
	/// Last unpaused position, written back every frame while paused.
	/// </summary>
	Vector3 positionActual;
	public AudioSource srcGameOver, soundComerMaiz, soundCambioNivel, soundSalto;

	// Use this for initialization
	void Start () {
		isRight = true;
		sr = GetComponent<SpriteRenderer>();
		spriteM = sr.sprite;
		// The notification names match the handler methods PersonajeEmpiezaJugar and pauseGame
		// below.
		NotificationCenter.DefaultCenter().AddObserver(this,"PersonajeEmpiezaJugar");
		NotificationCenter.DefaultCenter().AddObserver(this, "pauseGame");
		GetComponent<Rigidbody2D> ().gravityScale = 0;
		isDead = true;

		// Bird 1 assets are the default, and actualizarSprite can replace them; the gray
		// background matches its case 1.
		spriteS = Resources.Load ("Stage/Bird1AlasArriba", typeof(Sprite))as Sprite;
		spriteD = Resources.Load ("Stage/Bird1GameOver", typeof(Sprite))as Sprite;
		pluma.GetComponent<SpriteRenderer>().sprite =  Resources.Load ("Stage/PlumasGrisBird1", typeof(Sprite))as Sprite;
		GameObject.Find ("PantallaFondoDecoracion").GetComponent<SpriteRenderer>().color = new Color32 (89, 89, 89, 255);
	}
	
	// Update is called once per frame
	void Update () {

		// Input and horizontal motion stop while dead, but FixedUpdate still rotates the bird.
		if (isDead)
			return;

		if (pause) {
			transform.position = positionActual;
			return;
		}
		positionActual = transform.position;

		// GetMouseButtonDown fires once per click, but GetKey fires on every frame W is held, so
		// holding W keeps resetting the upward velocity.
		if (Input.GetMouseButtonDown (0) || Input.GetKey(KeyCode.W)) {
			GetComponent<Rigidbody2D> ().velocity = new Vector2 (GetComponent<Rigidbody2D> ().velocity.x, velocidadSalto);
			// The jump sound starts only if it is not already playing, and is cut off after 0.45
			// s.
			if (!soundSalto.isPlaying && EstadoJuego.estadoJuego.sound) {
				soundSalto.Play ();
				Invoke ("stopSounSalto", 0.45f);
			}
			if (!isGenerando) {
				isGenerando = true;
				StartCoroutine (generarBolas (0.1f));
			}
			sr.sprite = spriteS;
			// Each jump schedules its own reset to wings down 0.5 s later.
			Invoke ("setAlasAbajo", 0.5f);
		}

		// The horizontal speed is overwritten every frame, so only the wall flags change it.
		if (isRight == true) {
			GetComponent<Rigidbody2D> ().velocity = new Vector2 (-3, GetComponent<Rigidbody2D> ().velocity.y);
		} else if (isLeft == true) {
			GetComponent<Rigidbody2D> ().velocity = new Vector2 (3, GetComponent<Rigidbody2D> ().velocity.y);
		}
	}

	void soundPersonaje(){
		if (EstadoJuego.estadoJuego.sound) {
			soundSalto.Play ();
		}
	}

	void stopSounSalto(){
		soundSalto.Stop ();
	}

	void FixedUpdate(){
		float anguloY = 0;
		if (isLeft) {
			// Yaw 180 mirrors the bird while it moves right (isLeft, x +3).
			anguloY = 180;
		}

		if (!isDead) {
			if (GetComponent<Rigidbody2D> ().velocity.y < 0) {
				transform.rotation = Quaternion.Euler (0, anguloY, 0);
			} else {
				// Lerp clamps its t to 0..1: rising at 1.5 tilts 12.5°, and rising at 3 or more
				// tilts 25°.
				float anguloZ = Mathf.Lerp (0, 25, GetComponent<Rigidbody2D> ().velocity.y / 3);
				transform.rotation = Quaternion.Euler (0, anguloY, anguloZ);
			}
		} else if (GetComponent<Rigidbody2D> ().velocity.y > 0) {
			transform.rotation = Quaternion.Euler (0, anguloY, 0);
		} else {
			// When dead and falling, the nose turns down: falling at 1.5 gives -45°, and 3 or more
			// gives -90°.
			float anguloZ = Mathf.Lerp (0, -90, -GetComponent<Rigidbody2D> ().velocity.y / 3);
			transform.rotation = Quaternion.Euler (0, anguloY, anguloZ);
		}
	}

	void OnTriggerEnter2D(Collider2D coll){
		// The isDead check makes a hit kill only once; the bird bounces up at 5 and then falls.
		if (coll.tag == "cubo") {
			if (!isDead) {
				GetComponent<Rigidbody2D> ().velocity = new Vector2 (GetComponent<Rigidbody2D> ().velocity.x, 5);
				matarPersonaje ();
			}
		} else if (coll.gameObject.tag == "corn") {
			Destroy (coll.gameObject);
			if (EstadoJuego.estadoJuego.sound) {
				soundComerMaiz.Play ();
			}
			// The level change waits for the eating clip's length even when sound is off.
			Invoke ("cambioNivel", soundComerMaiz.clip.length);
		}
	}

	void cambioNivel(){
		NotificationCenter.DefaultCenter().PostNotification(this, "siguienteNivel");
		if (EstadoJuego.estadoJuego.sound) {
			soundCambioNivel.Play ();
		}
	}

	void OnCollisionEnter2D(Collision2D coll){
		if (coll.gameObject.name == "WallRight") {
			isRight = true;
			isLeft = false;
		} else if (coll.gameObject.name == "WallLeft") {
			isRight = false;
			isLeft = true;
		}
	}

	void PersonajeEmpiezaJugar(){
		gameObject.transform.position = new Vector3 (-0.01f, 1.81f, -3.32f);
		gameObject.GetComponent<Rigidbody2D> ().gravityScale = 1;
		isDead = false;
		GetComponent<Rigidbody2D> ().velocity = new Vector2 (GetComponent<Rigidbody2D> ().velocity.x, 5);
		// Undoes the kinematic parking set by resetGame so that physics moves the bird again.
		GetComponent<Rigidbody2D> ().isKinematic = false;
	}

	void pauseGame(Notification data){
		// The payload must be a boxed bool; a null payload or any other type throws when it is
		// unboxed.
		if ((bool)data.data) {
			pause = true;
			GetComponent<Rigidbody2D> ().velocity = new Vector2 (0, 0);
			// Resuming restores gravity but not the zeroed velocity, so the bird resumes from
			// rest.
			GetComponent<Rigidbody2D> ().gravityScale = 0;
		} else {
			pause = false;
			GetComponent<Rigidbody2D> ().gravityScale = 1;
		}
	}

	void setAlasAbajo(){
		// Keeps a pending wing reset from overwriting the game-over sprite.
		if (!isDead) {
			sr.sprite = spriteM;
		}
	}

	/// <summary>
	/// Like matarPersonaje, but without the sound or sprite change, and it resets after only 0.1 s.
	/// </summary>
	void matarPersonajeMenu(){
		isDead = true;
		NotificationCenter.DefaultCenter().PostNotification(this, "PersonajeHaMuerto" );
		EstadoJuego.estadoJuego.isPlayingBird = false;
		Invoke ("resetGame", 0.1f);
	}

		void matarPersonaje(){
		isDead = true;
		if(EstadoJuego.estadoJuego.sound){
		srcGameOver.Play();
		}


		NotificationCenter.DefaultCenter().PostNotification(this, "PersonajeHaMuerto" );
		sr.sprite = spriteD;
		EstadoJuego.estadoJuego.isPlayingBird = false;
		// A 3 s delay lets the dead bird fall with its game-over sprite before it is reset.
		Invoke ("resetGame", 3);
	}


	void resetGame(){
		
		// que vuelva a su posición inicial
		gameObject.GetComponent<Rigidbody2D>().velocity = Vector3.zero;
		gameObject.GetComponent<Rigidbody2D>().gravityScale = 0;
		// Kinematic with zero gravity holds the bird at its start position until the next
		// PersonajeEmpiezaJugar.
		gameObject.GetComponent<Rigidbody2D>().isKinematic = true;
		gameObject.transform.position = new Vector3(-0.101f,1.81f,-3.32f);


		 
		GameObject.Find ("MenuPlay").SendMessage ("moveInScreen"); 
		NotificationCenter.DefaultCenter().PostNotification(this, "DestruirBloques" );

		sr.sprite = spriteM;
		
		if(EstadoJuego.estadoJuego.sound){
			soundSalto.Play();
		}
	}

	void actualizarSprite(){
		SpriteRenderer srPluma = pluma.GetComponent<SpriteRenderer>();
		SpriteRenderer srFondo = GameObject.Find ("PantallaFondoDecoracion").GetComponent<SpriteRenderer>();
		string plumas;
		Color32 colorFondo;
		string sonidoSalto;

		// Values 1–5 choose the assets; any other value only restores the wings-down sprite. For
		// example, 3 loads "Stage/Bird3AlasAbajo", "Stage/PlumasAmarillasBird3" and
		// "sound/SoundCanario".
		switch (birdSelecionado) {
		case 1:
			plumas = "PlumasGrisBird1";
			colorFondo = new Color32 (89, 89, 89, 255);
			sonidoSalto = "SoundSalto";
			break;
		case 2:
			plumas = "PlumasRojasBird2";
			colorFondo = new Color32 (239, 45, 0, 255);
			sonidoSalto = "SoundSalto";
			break;
		case 3:
			plumas = "PlumasAmarillasBird3";
			colorFondo = new Color32 (255, 192, 0, 255);
			sonidoSalto = "SoundCanario";
			break;
		case 4:
			plumas = "PlumasVerdesBird4";
			colorFondo = new Color32 (0, 176, 80, 255);
			sonidoSalto = "SondCamion";
			break;
		case 5:
			plumas = "PlumasTurquesaBird5";
			colorFondo = new Color32 (0, 164, 160, 255);
			sonidoSalto = "SoundSalto";
			break;
		default:
			sr.sprite = spriteM;
			return;
		}

		string bird = "Stage/Bird" + birdSelecionado;
		spriteM = Resources.Load (bird + "AlasAbajo", typeof(Sprite))as Sprite;
		spriteS = Resources.Load (bird + "AlasArriba", typeof(Sprite))as Sprite;
		spriteD = Resources.Load (bird + "GameOver", typeof(Sprite))as Sprite;
		srPluma.sprite = Resources.Load ("Stage/" + plumas, typeof(Sprite))as Sprite;
		srFondo.color = colorFondo;
		soundSalto.clip = Resources.Load ("sound/" + sonidoSalto, typeof(AudioClip))as AudioClip;
		sr.sprite = spriteM;
	}

	/// <summary>
	/// Drops six feathers, one after each wait of time seconds (0.6 s in all at 0.1). x is read
	/// before the wait, and y and z after it.
	/// </summary>
	IEnumerator generarBolas(float time){
		for (int i = 0; i < 6; i++) {
			float x = transform.position.x;
			yield return new WaitForSeconds (time);
			Instantiate (pluma, new Vector3 (x, transform.position.y - 0.1f, transform.position.z + 0.1f), Quaternion.identity);
		}
		isGenerando = false;
	}

}
