/*
 * Moves an item along five on-screen slots. Each moveInScreen aims it at the next object named
 * targetLetraNumero1 to 5, and Update glides it there at 10 units per second. Past the fifth call
 * the target stays on the fifth slot. Items whose name holds "Off" play their sound when they
 * enter "ActivadorSonido".
 */
using UnityEngine;

public class MoveObjectLetraNumero : MonoBehaviour {
    public Transform target;
    private Vector3 position;
    private bool moveIn;
    private bool moveOut;

    private float speed = 10;

    /// <summary>
    /// Next slot to take, starting at 1. After five calls it exceeds 5, so no branch changes the
    /// target.
    /// </summary>
    int positionScreem = 1;

    AudioSource srcSoundLetra;
    // Use this for initialization
    void Start () {
        target = GameObject.Find("targetLetraNumero1").transform;

        // Same offset as in moveInScreen: 2 units below the target and 1 nearer in z. Nothing
        // moves until moveIn is set.
        position = new Vector3( target.position.x, (target.position.y - 2), (target.position.z) -1);

        srcSoundLetra = gameObject.AddComponent<AudioSource>();

        // Stripping "(Clone)_Off" leaves the prefab name, which names the sound clip.
        srcSoundLetra.clip = Resources.Load("sound/ABC_Numeros/" + gameObject.name.Replace("(Clone)_Off", ""), typeof(AudioClip)) as AudioClip;
    }
	
	// Update is called once per frame
	void Update () {
        if (moveIn)
        {
            float step = speed * Time.deltaTime;
            transform.position = Vector3.MoveTowards(transform.position, position, step);
        }        
	}

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.name.Equals("ActivadorSonido"))
        {
            if (gameObject.name.Contains("Off"))
            {
                srcSoundLetra.Play();
            }
        }
    }



    void moveInScreen()
    {
        if (positionScreem == 1)
        {
            target = GameObject.Find("targetLetraNumero1").transform;
        }
        else if (positionScreem == 2)
        {
            target = GameObject.Find("targetLetraNumero2").transform;
        }
        else if (positionScreem == 3)
        {
            target = GameObject.Find("targetLetraNumero3").transform;
        }
        else if (positionScreem == 4)
        {
            target = GameObject.Find("targetLetraNumero4").transform;
        }
        else if (positionScreem == 5)
        {
            target = GameObject.Find("targetLetraNumero5").transform; 
        }

        if (moveOut)
            moveOut = false;


        moveIn = true;
        positionScreem++;

        position = new Vector3(target.position.x, (target.position.y - 2), (target.position.z) - 1);
    }

    void stropMove()
    {
        if (moveIn)
            moveIn = false;
    }

    /// <summary>
    /// GeneradorStage4 sends this to the copies it places in boxes, so they stay put.
    /// </summary>
    void removeScripAboutMove()
    {
        Destroy(this);
    }

}
