using UnityEngine;

public class Nube : MonoBehaviour{

	// Use this for initialization
	void Start () {
		// Each cloud destroys itself 25 seconds after it spawns.
		Invoke("destruir",25);
	}
	
	// Update is called once per frame
	void Update () {
		// Velocity is reset every frame, so the drift stays at a steady 1 unit/s to the left.
		gameObject.GetComponent<Rigidbody2D> ().velocity = new Vector2 (-1,0);
	}

	void destruir(){
		Destroy (this.gameObject);
	}
}
