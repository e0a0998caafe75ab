/*
 * Runs the letter-and-number round. Items under parentLetrasNumeros slide in one at a time, and
 * for each playable one a sign is spawned and a new set of choices is asked of the "Generador"
 * object. A correct drop, reported through completeFigure, destroys the sign, counts the match and
 * brings in the next item. generarNewParty bumps "BarraProgreso" until countParty reaches the
 * static total from GeneradorStage4; then "pantallaFin" is shown with the score. Items whose name
 * contains "Off" only pass by, and the advance is rescheduled every 2 seconds.
 */
using UnityEngine;

public class ControllerStage4 : MonoBehaviour {

    public TextMesh textWon;
    public TextMesh textTotalFin;
    public TextMesh textTotal;

    int countMatch = 0;
    int countParty;

    public GameObject parentLetrasNumeros;

    /// <summary>
    /// Name of the newest playable item, read by GeneradorStage4.Generar so that item is among the
    /// choices. It stays null until the first playable item arrives.
    /// </summary>
    public static string nameLetraNumeroActual;

    public GameObject pollitoLetrero;
    GameObject pollitoLetreroCreado;

    public GameObject trianguloTargetPollitoLetrero;

    public GameObject handEx;

    // Use this for initialization
    void Start () {
        textWon.text = countMatch + "";
        textTotal.text = GeneradorStage4.cantLetrasNumerosParaJugar + "";

        moverLetraNumero();
        Invoke("crearHandEx", 3);

    }

    void crearHandEx()
    {
        Instantiate(handEx);
    }

    /// <summary>
    /// One-based count of items brought on screen; countEnPantalla - 1 is the newest child.
    /// </summary>
    int countEnPantalla = 1;
    void moverLetraNumero()
    {
        // Past the last child there is nothing more to bring in, so only a new round is requested.
        if (countEnPantalla > parentLetrasNumeros.transform.childCount)
        {
            generarNewParty();
            return;
        }

        // Every item already shown gets moveInScreen again, so each shifts one slot along. With
        // countEnPantalla 3, children 0, 1 and 2 move and child 2 is the one entering.
        for (int i = 0; i < countEnPantalla; i++)
        {           
            parentLetrasNumeros.transform.GetChild(i).SendMessage("moveInScreen");            
        }

        if (parentLetrasNumeros.transform.GetChild(countEnPantalla - 1).name.Contains("Off"))
        {
            Invoke("moverLetraNumero", 2);
        }
        else
        {
            nameLetraNumeroActual = parentLetrasNumeros.transform.GetChild(countEnPantalla - 1).name;

            Vector3 posicionPollitoLetrero = new Vector3(trianguloTargetPollitoLetrero.transform.position.x, trianguloTargetPollitoLetrero.transform.position.y - 1, trianguloTargetPollitoLetrero.transform.position.z);
            pollitoLetreroCreado = (GameObject)Instantiate(pollitoLetrero, posicionPollitoLetrero, Quaternion.identity);
            Invoke("generarNewParty", 0.5f);
        }        
        countEnPantalla++;
    }

    // Update is called once per frame
    void Update () {

    }

    void completeFigure()
    {
        Destroy(pollitoLetreroCreado);

        countMatch++;
        // countParty drives the end check and the new-round guard; countMatch is only the shown
        // score.
        countParty++;
        comprobarJuegoDebeTerminar();

        moverLetraNumero();

        textWon.text = countMatch + "";
    }

    void generarNewParty()
    {
        // Once the last item is matched the game has ended: no new round, and the bar stays.
        if (countParty >= GeneradorStage4.cantLetrasNumerosParaJugar)
            return;

        GameObject.Find("BarraProgreso").SendMessage("aumentar");
        comprobarJuegoDebeTerminar();
        GameObject.Find("Generador").SendMessage("GenerarNewParty");
        
    }

    void comprobarJuegoDebeTerminar()
    {
        if (countParty >= GeneradorStage4.cantLetrasNumerosParaJugar)
        {
            textTotalFin.text = countMatch + "";
            GameObject.Find("pantallaFin").SendMessage("moveInScreen");
            return;
        }
    }
}
