/*
 * Spawns a random prefab from objFiguras at its own position 2 seconds after start, then again
 * after 0.5 to 3.5 seconds each time.
 */
using UnityEngine;

public class GeneradorStage6 : MonoBehaviour {
    public GameObject[] objFiguras;
    
    void Start()
    {
        Invoke("Generar", 2f);
    }

    void Update()
    {
       
    }

    void Generar()
    {
     
        Instantiate(objFiguras[Random.Range(0, objFiguras.Length)], transform.position, Quaternion.identity);


        Invoke("Generar", Random.Range(0.5f,3.5f));
    }

    
}
