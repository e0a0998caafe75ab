/*
 * Lets a choice be dragged with the mouse onto the silhouette of the same name. While held it
 * follows the pointer at its starting camera distance. When released it eases back at 10 units per
 * second toward positionInicial, which the trigger callbacks switch between its start point and a
 * spot just in front of the matching silhouette. Releasing over a match locks the piece, reports
 * completeFigure to "GameController", reveals the silhouette, plays the item's sound and throws
 * stars for 2 seconds.
 */
using UnityEngine;

public class DragTransform4 : MonoBehaviour
{

    Color initialColor;
    bool dragging = false;
    float distance;
    float z;
    Vector3 positionInicial;
    Vector3 positionOriginal;

    /// <summary>
    /// Added to the scale on press and taken off again on a release that misses, so a piece at
    /// scale 1 reads 1.5 while held.
    /// </summary>
    float desiredScale = 0.5f;
    float speed = 10;
    bool objectOver = false;

    bool figureCompleted = false;

    GameObject gameObjectFather;

    AudioSource srcSoundStars;
    AudioSource srcSoundLetra;

    public GameObject star;

    int countTimesSoundStarts = 0;

    void Start()
    {
        initialColor = GetComponent<Renderer>().material.color;
        positionInicial = transform.position;
        positionOriginal = transform.position;

        srcSoundStars = gameObject.AddComponent<AudioSource>();
        srcSoundStars.clip = Resources.Load("sound/Estrellas2", typeof(AudioClip)) as AudioClip;

        srcSoundLetra = gameObject.AddComponent<AudioSource>();
        srcSoundLetra.clip = Resources.Load("sound/ABC_Numeros/" + gameObject.name.Replace("(Clone)", ""), typeof(AudioClip)) as AudioClip;


    }
    void OnMouseEnter()
    {

    }

    void OnMouseExit()
    {

    }


    void OnMouseDown()
    {
        if (figureCompleted)
            return;

        transform.localScale += new Vector3(desiredScale, desiredScale, 0);
        z = transform.position.z;
        // Kept together with z so Update can project the pointer ray to the same depth; the piece
        // slides without changing its z.
        distance = Vector3.Distance(transform.position, Camera.main.transform.position);
        dragging = true;
    }

    void OnMouseUp()
    {

        if (figureCompleted)
            return;

        if (!objectOver)
        {
            transform.localScale += new Vector3(-desiredScale, -desiredScale, 0);
        }
        else
        {
            figureCompleted = true;
            GameObject.Find("GameController").SendMessage("completeFigure");
            transform.parent = gameObjectFather.transform;
            // GeneradorStage4 tints the silhouettes a near-transparent dark; opaque white shows
            // the silhouette in full.
            gameObjectFather.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 255);
            // The piece's own sprite is hidden and its first child, which Generar hid, is shown in
            // its place.
            transform.GetComponent<Renderer>().enabled = false;
            if (gameObject.transform.childCount > 0)
            {
                gameObject.transform.GetChild(0).GetComponent<Renderer>().enabled = true;
            }

            srcSoundLetra.Play();

            generarStars();
            Invoke("cancelGenerarStars", 2);
        }

        GetComponent<Renderer>().material.color = initialColor;
        dragging = false;
    }

    void Update()
    {
        if (dragging)
        {

            Ray r = Camera.main.ScreenPointToRay(Input.mousePosition);

            Vector3 v3 = r.GetPoint(distance);
            v3.z = z;
            transform.position = v3;
        }
        else
        {
            float step = speed * Time.deltaTime;
            transform.position = Vector3.MoveTowards(transform.position, positionInicial, step);
        }
    }

    void removeScriptDrag()
    {
        // GeneradorStage4 sends this to the silhouettes it creates, so they can't be dragged.
        Destroy(this);
    }

    void OnCollisionEnter2D(Collision2D coll)
    {
       
    }
    void OnTriggerEnter2D(Collider2D other)
    {

        // Names match only between clones of one prefab, and silhouettes of items that don't play
        // carry "_Off", so only the playable silhouette of the same item counts. Requiring
        // dragging keeps a piece that is gliding back from latching on.
        if (other.gameObject.name == gameObject.name && dragging)
        {
            // 2 units nearer than the silhouette in z, so the piece rests in front of it.
            positionInicial = new Vector3(other.transform.position.x, other.transform.position.y, other.transform.position.z - 2);
            objectOver = true;
            gameObjectFather = other.gameObject;
        }
    }

    void OnTriggerExit2D(Collider2D other)
    {
        if (other.gameObject.name == gameObject.name && dragging)
        {
            positionInicial = positionOriginal;
            objectOver = false;
        }
    }



    void generarEstrellasEfecto()
    {
        countTimesSoundStarts = 0;
        generarStars();

    }


    void generarStars()
    {
        GameObject star1 = (GameObject)Instantiate(star, new Vector3(this.transform.position.x, this.transform.position.y, this.transform.position.z + 1), Quaternion.identity);

        // Integer Range excludes the upper bound, so x is -7 to 6 and y is 3 or 4.
        star1.GetComponent<Rigidbody2D>().velocity = new Vector2(Random.Range(-7, 7), Random.Range(3, 5));

        GameObject star2 = (GameObject)Instantiate(star, new Vector3(this.transform.position.x, this.transform.position.y - 0.8f, this.transform.position.z + 1), Quaternion.identity);

        star2.GetComponent<Rigidbody2D>().velocity = new Vector2(Random.Range(-7, 7), Random.Range(3, 5));


        countTimesSoundStarts++;
        // The sound plays on the first nine rounds only; at one round per 0.2 s, the 2-second
        // cancel stops the stars after about ten rounds.
        if (countTimesSoundStarts < 10)
        {
            srcSoundStars.Play();
        }
        // Reschedules itself until cancelGenerarStars drops the pending call.
        Invoke("generarStars", 0.2f);  
    }

    void cancelGenerarStars()
    {
        CancelInvoke("generarStars");
    }

}
