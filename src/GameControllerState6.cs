/*
 * Keeps the score for a catching round. Each agregarPunto, sent by DestructorStage6 when a clone
 * reaches it, adds a point, updates the text and throws stars for 2 seconds. Once countMatch
 * reaches cantAJugar, "PantallaFinJuego" is moved in; the test is >=, so every later point sends
 * it again. The "Tap" object is removed 8 seconds after start.
 */
using UnityEngine;

public class GameControllerState6 : MonoBehaviour {

    public TextMesh textWon;
    public TextMesh textTotalFin;
    public TextMesh textTotal;

    public int cantAJugar = 5;

    int countMatch = 0;

    AudioSource srcSoundStars;

    public GameObject star;
    int countTimesSoundStarts;

    // Use this for initialization
    void Start () {

        textWon.text = "00";
        textTotal.text = cantAJugar + "";
        textTotalFin.text = cantAJugar + "";

        srcSoundStars = gameObject.AddComponent<AudioSource>();
        srcSoundStars.clip = Resources.Load("sound/Estrellas2", typeof(AudioClip)) as AudioClip;

        Invoke("destroyTap", 8);
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    void destroyTap()
    {
        Destroy(GameObject.Find("Tap"));
    }

    void agregarPunto()
    {
        countMatch++;

        textWon.text = countMatch + "";

        generarEstrellasEfecto();

        if (countMatch >= cantAJugar)
        {
            GameObject.Find("PantallaFinJuego").SendMessage("moveInScreen");
        }
    }


    void generarEstrellasEfecto()
    {
        countTimesSoundStarts = 0;
        generarStars();

        // Stops the self-repeating generarStars after about ten rounds of 0.2 s each.
        Invoke("CancelarStarts", 2);

    }

    void generarStars()
    {
        GameObject star1 = (GameObject)Instantiate(star, new Vector3(this.transform.position.x, this.transform.position.y, this.transform.position.z + 1), Quaternion.identity);

        // Integer Range: x runs -7 to 6, y is 8 or 9 here and 7 to 9 for the second star.
        star1.GetComponent<Rigidbody2D>().velocity = new Vector2(Random.Range(-7, 7), Random.Range(8, 10));

        GameObject star2 = (GameObject)Instantiate(star, new Vector3(this.transform.position.x, this.transform.position.y - 0.8f, this.transform.position.z + 1), Quaternion.identity);

        star2.GetComponent<Rigidbody2D>().velocity = new Vector2(Random.Range(-7, 7), Random.Range(7, 10));


        countTimesSoundStarts++;
        // The sound plays on the first nine rounds only.
        if (countTimesSoundStarts < 10)
        {
            srcSoundStars.Play();
        }
        Invoke("generarStars", 0.2f);
    }

    void CancelarStarts()
    {
        CancelInvoke("generarStars");
    }
}
