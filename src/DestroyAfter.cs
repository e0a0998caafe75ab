using UnityEngine;

public class DestroyAfter : MonoBehaviour {

	// Use this for initialization
	void Start () {

		Invoke ("deletethis", 1f);
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void deletethis()
	{
		Destroy (this.gameObject);
	}
}
