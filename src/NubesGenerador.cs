using UnityEngine;

public class NubesGenerador : MonoBehaviour {

	public GameObject[] nubes;

	// Use this for initialization
	void Start () {
		Generar ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void Generar(){
		// The int Random.Range excludes its maximum, so only nubes[0..2] are used and the array
		// needs at least three entries; the y offset is -2, -1 or 0.
		Instantiate (nubes[Random.Range(0,3)],new Vector3(transform.position.x,
		                                                  transform.position.y+Random.Range(-2,1),
		                                                  transform.position.z), Quaternion.identity);

		// Reschedules itself every 6, 7, 8 or 9 seconds (integer range), so clouds keep coming for
		// the life of this object.
		Invoke ("Generar",Random.Range(6,10));
	}
}
