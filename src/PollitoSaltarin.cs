/*
 * Animates one chick that picks a random color, loads its sprites from Resources by that color
 * name, and destroys itself 10 to 14 whole seconds after Start. On the ground it cycles four idle
 * frames; in the air it shows the jump sprite. Jumps come from a self-repeating timer that fires
 * at once and from clicks.
 */
using UnityEngine;

public class PollitoSaltarin : MonoBehaviour {

	private SpriteRenderer sr;

	private Sprite[] spriteArray;
	private Sprite spritejump;


	public int fuerzaJump = 10;

	private bool jumping { get; set; }

	private Rigidbody2D rb;
	public GameObject star;
	public int posicionPollito; 
	public bool isSeleccion;

	private AudioSource srcSoundStars;
	private AudioSource srcSoundJump;

	public ControllerStage1.ColorJuego colorPollito;
	private int count;
	float speed=0f;

	private int countTimesSoundStarts;


	// Use this for initialization
	void Start () {


		srcSoundStars = gameObject.AddComponent<AudioSource>();			
		srcSoundStars.clip = Resources.Load ("sound/Estrellas2", typeof(AudioClip)) as AudioClip;



		//sonido de jump
		srcSoundJump = gameObject.AddComponent<AudioSource>();			
		srcSoundJump.clip = Resources.Load ("sound/Jump1", typeof(AudioClip)) as AudioClip;


		// Integer Random.Range excludes its top value, so this gives 0 to 5, and it overwrites any
		// inspector value.
		colorPollito = (ControllerStage1.ColorJuego)Random.Range (0, 6);

		rb = GetComponent<Rigidbody2D> ();		


		//sprites del animador
		spriteArray = new Sprite[4];
	
		sr = GetComponent<SpriteRenderer> ();
		setearSprites ();
			

		//saltar ramdon
		Invoke ("jumpRamdon", Random.Range(0,1));

		//destroy entre 10 y 15 segundos
		Invoke ("DestroyPollito", Random.Range(10,15));

	}



	void setearSprites(){
		// Index 3 repeats SemiAgachado, so the idle loop eases back up instead of snapping from
		// Agachado to Parado.
		spriteArray [0] = Resources.Load ("Stage/1Stage/sprits/Pollito" + colorPollito.ToString () + "Parado", typeof(Sprite)) as Sprite;
		spriteArray [1] = Resources.Load ("Stage/1Stage/sprits/Pollito" + colorPollito.ToString () + "SemiAgachado", typeof(Sprite)) as Sprite;
		spriteArray [2] = Resources.Load ("Stage/1Stage/sprits/Pollito" + colorPollito.ToString () + "Agachado", typeof(Sprite)) as Sprite;
		spriteArray [3] = Resources.Load ("Stage/1Stage/sprits/Pollito" + colorPollito.ToString () + "SemiAgachado", typeof(Sprite)) as Sprite;
		spritejump      = Resources.Load ("Stage/1Stage/sprits/Pollito" + colorPollito.ToString () + "Brincando", typeof(Sprite)) as Sprite;

	}



	// Update is called once per frame
	void Update () 
	{
		//velocidad del animador
		if (!jumping)
		{
			// Gains 5 per second, so a frame change comes after about 0.2 s.
			speed += Time.deltaTime * 5f;
						
			if(speed>1f)
			{
				sr.sprite = spriteArray[count % 4];
				count++;			
				speed = 0f;
			}
		}
		else
		{
			sr.sprite = spritejump;
			// Resetting count makes the idle loop restart at Parado after landing.
			count=0;
		}
		
	}
	
	
	void jumpRamdon()
	{
		// Next automatic jump in 2 to 4 whole seconds, scheduled even when the chick is airborne
		// and this one is skipped.
		Invoke ("jumpRamdon", Random.Range(2,5));

		if (jumping)
						return;
		
		jumping = true;
		
		rb.velocity = new Vector2 (rb.velocity.x, fuerzaJump);
	}
	
	
	void OnCollisionEnter2D(Collision2D coll) 
	{
		// Only a floor named with "piso" clears jumping; until then, timed jumps are skipped and
		// the idle loop stays paused.
		if (coll.gameObject.name.Contains ("piso")) {
						jumping = false;
				} 

		
	}
	
	
	void OnMouseUp()
	{
	}
	
	void OnMouseDown()
	{	
		srcSoundJump.Play ();
		jumping = true;
		// Clicks ignore jumping, so a chick can be relaunched mid-air, each tap adding 1 to 4 to
		// its sideways speed.
		rb.velocity = new Vector2 (rb.velocity.x + Random.Range(1,5), fuerzaJump);
		
		
	}


	void generarEstrellasEfecto()
	{		
		countTimesSoundStarts = 0;
		generarStars ();

	}

	void generarStars()
	{
		
		GameObject starCorrectIns = (GameObject)Instantiate (star, new Vector3 (transform.position.x, transform.position.y, transform.position.z + 1), Quaternion.identity);
		
		starCorrectIns.GetComponent<Rigidbody2D> ().velocity = new Vector2 (Random.Range (-7, 7), Random.Range (3, 5));


		countTimesSoundStarts++;

		// The counter is 1 on the first star, so the sound plays for the first nine stars; the
		// chain repeats every 0.2 s until the chick is destroyed.
		if (countTimesSoundStarts < 10)
			srcSoundStars.Play ();


		Invoke ("generarStars", 0.2f);
	}
	
	void DestroyPollito()
	{
		Destroy (this.gameObject);
	}
	
	
	
}
