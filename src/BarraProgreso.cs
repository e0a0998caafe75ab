/*
 * Widens its object by 0.074 in x per aumentar call while x is still below 1.05.
 */
using UnityEngine;

public class BarraProgreso : MonoBehaviour {

	
	void Start () {

	}
	
	
	void Update () {

	}
	

	public void aumentar()
	{	
		if (transform.localScale.x < 1.05) {
			transform.localScale = new Vector3 (transform.localScale.x + 0.074f, transform.localScale.y, transform.localScale.z);
				} 

		}
}
