using UnityEngine;

public class AgrandarAchicar : MonoBehaviour {
		
	public float desiredScale = 0.5f;
	
	
	// Use this for initialization
	void Start () {
		agrandear ();		
	}
	
	
	// Update is called once per frame
	void Update () {
		
		
	}
	
	
	/// <summary>
	/// Adds and then removes the same amount each second, so the size pulses with a 2 s period
	/// around the original scale.
	/// </summary>
	void agrandear () {
		
		transform.localScale += new Vector3 (desiredScale, desiredScale, 0);
		Invoke ("achicar", 1);
	}
	
	void achicar()
	{
		transform.localScale += new Vector3 (-desiredScale, -desiredScale, 0);
		Invoke ("agrandear", 1);
	}


	
}
