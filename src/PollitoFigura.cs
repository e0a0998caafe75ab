/*
 * A chick in a row of chicks, each showing a color and a shape taken from ControllerStage3 by
 * posicionPollito. It loops a four-frame idle animation and jumps on its own every 2 to 4 seconds
 * and on each tap. Tapping the chick whose shape name contains LetreroFigura.figuraJuego makes it
 * the winner: it leaps, throws stars and posts "desactivarOtrosPollitos", which hides and rerolls
 * every other chick. Unless ControllerStage3.stateCompletado is set, the winner then moves the
 * "pollitos" group out. 4 seconds later it shows every chick tagged "pollito" again, rerolls
 * itself and brings the group back in.
 */
using UnityEngine;

public class PollitoFigura : MonoBehaviour
{
    SpriteRenderer sr;
    Sprite[] spriteArray;
    Rigidbody2D rb;

    public bool isPollitoGanador = false;

    public GameObject star;
    public int posicionPollito = 0;
    AudioSource srcSoundStars;
    AudioSource srcSoundJump;
    AudioSource srcSoundFigura;
    public ControllerStage3.ColorJuego colorPollito;
    public ControllerStage3.FiguraJuego figuraPollito;
    SpriteRenderer srchild;
    bool jumping { get; set; }
    // Use this for initialization
    void Start()
    {
        srcSoundStars = gameObject.AddComponent<AudioSource>();
        srcSoundStars.clip = Resources.Load("sound/Estrellas2", typeof(AudioClip)) as AudioClip;

        srcSoundJump = gameObject.AddComponent<AudioSource>();
        srcSoundJump.clip = Resources.Load("sound/Jump1", typeof(AudioClip)) as AudioClip;


        colorPollito = ControllerStage3.getColorPollito(posicionPollito);
        figuraPollito = ControllerStage3.getFiguraPollito(posicionPollito);

        srchild = transform.GetChild(0).GetComponent<SpriteRenderer>();

        NotificationCenter.DefaultCenter().AddObserver(this, "pollitoCorrecto");
        NotificationCenter.DefaultCenter().AddObserver(this, "desactivarOtrosPollitos");

        rb = GetComponent<Rigidbody2D>();

        spriteArray = new Sprite[4];
        sr = GetComponent<SpriteRenderer>();
        
        setearSprites();        
        // Int Range(0, 1) always returns 0, so the first jump runs with no delay.
        Invoke("jumpRamdon", Random.Range(0, 1));

    }

    int count = 0;
    float speed = 0;

    void setearSprites()
    {
        // Frames 1 and 3 are both the half-crouch, so the loop reads stand, half, crouch, half.
        spriteArray[0] = Resources.Load("Stage/1Stage/sprits/Pollito" + colorPollito.ToString() + "Parado", typeof(Sprite)) as Sprite;
        spriteArray[1] = Resources.Load("Stage/1Stage/sprits/Pollito" + colorPollito.ToString() + "SemiAgachado", typeof(Sprite)) as Sprite;
        spriteArray[2] = Resources.Load("Stage/1Stage/sprits/Pollito" + colorPollito.ToString() + "Agachado", typeof(Sprite)) as Sprite;
        spriteArray[3] = Resources.Load("Stage/1Stage/sprits/Pollito" + colorPollito.ToString() + "SemiAgachado", typeof(Sprite)) as Sprite;

        srchild.sprite = Resources.Load("Stage/3Stage/sprits/" + figuraPollito.ToString(), typeof(Sprite)) as Sprite;
        // The shape's AudioSource is added once and takes the new clip on each reroll.
        setearSoundFigura();
    }

    void setearSoundFigura()
    {
        if (srcSoundFigura == null)
            srcSoundFigura = gameObject.AddComponent<AudioSource>();
        
        srcSoundFigura.clip = Resources.Load("sound/Shapes/" + figuraPollito.ToString(), typeof(AudioClip)) as AudioClip;
    }
    // Update is called once per frame
    void Update()
    {
        if (jumping)
        {
            // Shown until a collision with "piso" clears jumping. Resetting count makes the idle
            // loop restart at the standing frame.
            sr.sprite = Resources.Load("Stage/1Stage/sprits/Pollito" + colorPollito.ToString() + "Brincando", typeof(Sprite)) as Sprite;
            count = 0;
        }
        else
        {
            // At 5 per second the frame changes each time speed passes 1, about every 0.2 s. At 60
            // fps each frame adds about 0.083, so the 13th frame reaches about 1.08.
            speed += Time.deltaTime * 5;

            if (speed > 1)
            {
                sr.sprite = spriteArray[(count % 4)];
                count++;
                speed = 0;
            }
        }

    }


    void jumpRamdon()
    {
        // Int Range(2, 5) yields 2, 3 or 4 seconds between jumps; the next one is scheduled even
        // when this one is skipped.
        Invoke("jumpRamdon", Random.Range(2, 5));

        // Skipping while airborne avoids doubling the jump.
        if (jumping)
            return;

        jumping = true;
        rb.velocity = new Vector2(rb.velocity.x, 5);
    }

    void OnCollisionEnter2D(Collision2D coll)
    {

        if (coll.gameObject.name == "piso")
        {
            jumping = false;
        }

    }

    void OnMouseDown()
    {
        // A chick hidden by another's win keeps its collider, but takes no tap until it shows again.
        if (!sr.enabled)
            return;

        jumping = true;

        srcSoundJump.Play();

        rb.velocity = new Vector2(rb.velocity.x, 5);

        if (isPollitoGanador)
            return;

        // Contains, not equality, so any shape name that includes the sign's shape name counts as
        // correct.
        if (figuraPollito.ToString().Contains(LetreroFigura.figuraJuego.ToString()))
        {
            NotificationCenter.DefaultCenter().PostNotification(this, "clickpollitoCorrecto", figuraPollito.ToString());
            srcSoundFigura.Play();
            pollitoCorrecto();
        }

    }

    void pollitoCorrecto()
    {
        if (figuraPollito.ToString().Equals(figuraPollito.ToString()))
        {
            jumping = true;
            rb.velocity = new Vector2(rb.velocity.x, 10);
            generarEstrellasEfecto();
            // Set before desactivarOtrosPollitos is posted. This chick observes that notification
            // too and would otherwise hide itself.
            isPollitoGanador = true;

            if (!ControllerStage3.stateCompletado)
            {
                // Only the winner schedules the reset, so a single chick brings the whole group
                // back.
                Invoke("resetear", 3);

            }
            NotificationCenter.DefaultCenter().PostNotification(this, "desactivarOtrosPollitos");
        }
    }

    void desactivarOtrosPollitos()
    {
        if (!isPollitoGanador)
        {
            this.gameObject.GetComponent<Renderer>().enabled = false;
            transform.GetChild(0).gameObject.GetComponent<Renderer>().enabled = false;
            // Color and shape are rerolled while hidden, so the group returns showing a new set.
            colorPollito = ControllerStage3.getColorPollito(posicionPollito);
            figuraPollito = ControllerStage3.getFiguraPollito(posicionPollito);


            setearSprites();
        }

    }

    void resetear()
    {
        GameObject.Find("pollitos").SendMessage("moveOutScreen");

        Invoke("entradaPollitos", 4);
    }

    void entradaPollitos()
    {

        // The winner's stars repeat every 0.2 s from the win until here, about 7 seconds (3 plus
        // 4); their sound stops after nine rounds.
        CancelInvoke("generarStars");
        colorPollito = ControllerStage3.getColorPollito(posicionPollito);
        figuraPollito = ControllerStage3.getFiguraPollito(posicionPollito);

        GameObject[] pollitos = GameObject.FindGameObjectsWithTag("pollito");

        // The only place where hidden chicks are shown again, so the winner brings back every
        // other chick.
        foreach (GameObject generatedGameObject in pollitos)
        {
            generatedGameObject.GetComponent<Renderer>().enabled = true;
            generatedGameObject.transform.GetChild(0).gameObject.GetComponent<Renderer>().enabled = true;
        }

        // Cleared so this chick can win again next round.
        isPollitoGanador = false;
        setearSprites();
        GameObject.Find("pollitos").SendMessage("moveInScreen");
        GameObject.Find("GameController").SendMessage("setearNuevoColorLetrero");
    }
    void generarEstrellasEfecto()
    {
        countTimesSoundStarts = 0;
        generarStars();
    }

    int countTimesSoundStarts = 0;

    void generarStars()
    {
        GameObject star1 = (GameObject)Instantiate(star, new Vector3(this.transform.position.x, this.transform.position.y, this.transform.position.z + 1), Quaternion.identity);

        // One star per round here: x runs -7 to 6 and y is 3 or 4.
        star1.GetComponent<Rigidbody2D>().velocity = new Vector2(Random.Range(-7, 7), Random.Range(3, 5));

        countTimesSoundStarts++;
        if (countTimesSoundStarts < 10)
        {
            srcSoundStars.Play();
        }
        Invoke("generarStars", 0.2f);

    }
}
