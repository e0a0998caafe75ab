/*
 * Sets up the letter-and-number stage. On start it picks which items play, then creates every item
 * as a child in objFiguras order, tinting playable ones dark and renaming the rest with "_Off".
 * Each round, Generar puts four choices from objFiguras into the first four shuffled boxes, making
 * sure the item ControllerStage4 just announced is among them. GenerarNewParty reshuffles boxes
 * and items before each round, and a "PersonajeEmpiezaJugar" notification also starts one.
 */
using UnityEngine;
using System.Collections.Generic;

public class GeneradorStage4 : MonoBehaviour {
    public GameObject[] objFiguras;
    public GameObject[] objBoxes;

    /// <summary>
    /// Number of playable items, read by ControllerStage4 as the round total.
    /// </summary>
    public static int cantLetrasNumerosParaJugar = 0;

    public bool[] listLetrasQueJuegan;

    public GameObject parent;

    public float tiempoMin = 1.25f;
    public float tiempoMax = 2.5f;
    bool pause = true;

    // Use this for initialization
    void Start()
    {
        NotificationCenter.DefaultCenter().AddObserver(this, "PersonajeEmpiezaJugar");

        // Static, so without this reset a reloaded scene would add to the previous count.
        cantLetrasNumerosParaJugar = 0;

        ShuffleArray<GameObject>(objBoxes);

        listLetrasQueJuegan = new bool[26];

        int cant = 0;

        bool dados = false;

        // Index 0 never plays. After a chosen item the next one is skipped. cant counts
        // non-skipped items since the last forced pick, and the third of them is forced in. Trace:
        // i=1 and i=2 draw false, i=3 is forced true, i=4 is skipped, i=5 draws again.
        for (int i = 1; i < objFiguras.Length; i++)
        {
            if (dados)
            {
                dados = false;
                continue;
            }

            cant++;
            if (cant < 3)
            {
                dados = Random.Range(0, 2) == 0;
            }
            else
            {
                dados = true;
                cant = 0;
            }

            if (dados)
            {
                cantLetrasNumerosParaJugar++;
            }


            listLetrasQueJuegan[i] = dados;
        }

        GenerarFigurasDinamicas();
    }

    void pauseGame(Notification notificacion)
    {
        pause = (bool)notificacion.data;
    }

    void PersonajeEmpiezaJugar()
    {
        pause = false;
        Generar();
    }

    void PersonajeHaMuerto()
    {
        CancelInvoke("Generar");
    }
    void Update()
    {
    }

    void GenerarNewParty()
    {
        ShuffleArray<GameObject>(objBoxes);
        ShuffleArray<GameObject>(objFiguras);
        Generar();
    }

    void GenerarFigurasDinamicas()
    {
        for (int i = 0; i < objFiguras.Length; i++)
        {
            GameObject figura = (GameObject)Instantiate(objFiguras[i], transform.position, Quaternion.identity);

            figura.SendMessage("removeScriptDrag");
            figura.SendMessage("removeScript");
            figura.transform.parent = transform;

            if (listLetrasQueJuegan[i])
            {
                // Color32 alpha 1 of 255 leaves a dark, nearly see-through silhouette, which
                // DragTransform4 turns white on a match.
                figura.GetComponent<SpriteRenderer>().color = new Color32(2, 2, 2, 1);
            }
            else
            {
                // The suffix keeps DragTransform4 from matching this item and makes
                // ControllerStage4 and MoveObjectLetraNumero treat it as pass-by.
                figura.name = figura.name + "_Off";             
            }
        }

    }

    void Generar()
    {
        GameObject[] newFiguras = new GameObject[4];

        // Null only before the first playable item arrives. Until then the first four entries of
        // objFiguras are used as they stand.
        if (ControllerStage4.nameLetraNumeroActual != null)
        {
            newFiguras[0] = objFiguras[0];
            newFiguras[1] = objFiguras[1];
            newFiguras[2] = objFiguras[2];
            newFiguras[3] = objFiguras[3];

            // Child names end in "(Clone)" while the prefab names don't, so the suffix is stripped
            // before comparing.
            string nameLetraNumero = ControllerStage4.nameLetraNumeroActual.Replace("(Clone)", "");
            bool exist = false;
            for (int i = 0; i < newFiguras.Length; i++)
			{
			    if(newFiguras[i].name.Equals(nameLetraNumero))
                {
                    exist = true;
                }
			}

            if (!exist)
            {
                for (int i = 0; i < objFiguras.Length; i++)
                {
                    if (objFiguras[i].name.Equals(nameLetraNumero))
                    {
                        // Slot 3 is overwritten; the shuffle below then moves it to a random box.
                        newFiguras[3] = objFiguras[i];
                    }
                }
            }

            ShuffleArray<GameObject>(newFiguras);
        }
        else
        {
            newFiguras = objFiguras;
        }


        NotificationCenter.DefaultCenter().PostNotification(this, "destroyfigure");
        for (int i = 0; i < 4; i++)
        {
            Vector3 positionObjetoCreate = objBoxes[i].transform.position;
            positionObjetoCreate = new Vector3(positionObjetoCreate.x, positionObjetoCreate.y + 1.1f, positionObjetoCreate.z - 2);

            GameObject g = (GameObject)Instantiate(newFiguras[i], positionObjetoCreate, Quaternion.identity);

            g.transform.parent = objBoxes[i].transform;
            // Each axis shrinks by 0.6, so a prefab at scale 1 lands at 0.4.
            g.transform.localScale += new Vector3(-0.6f, -0.6f, 0);

            // Removing the moving component keeps the choice in its box. Its child stays hidden
            // until a match reveals it.
            g.SendMessage("removeScripAboutMove");

            if(g.transform.childCount > 0)
            {
                g.transform.GetChild(0).GetComponent<Renderer>().enabled = false;
            }
        }
    }


    public static void ShuffleList<T>(List<T> arr)
    {
        for (int i = arr.Count - 1; i > 0; i--)
        {
            // Range(0, i + 1) takes i too, so an element may stay in place, as a uniform shuffle
            // needs.
            int swapIndex = Random.Range(0, i + 1);

            T temp = arr[i];
            arr[i] = arr[swapIndex];

            arr[swapIndex] = temp;
        }
    }

    public static void ShuffleArray<T>(T[] arr)
    {
        // At i = 0 Range(0, 1) returns 0, a no-op swap.
        for (int i = arr.Length - 1; i >= 0; i--)
        {
            int swapIndex = Random.Range(0, i + 1);

            T temp = arr[i];
            arr[i] = arr[swapIndex];

            arr[swapIndex] = temp;
        }
    }



}
