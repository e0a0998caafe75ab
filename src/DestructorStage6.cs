using UnityEngine;

/// <summary>
/// Catch zone: any spawned clone entering it counts as one point.
/// </summary>
public class DestructorStage6 : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter2D(Collider2D other)
    {
        // Only instances with "Clone" in the name count, so scene objects entering it are ignored.
        if (other.gameObject.name.Contains("Clone"))
        {
            Destroy(other.gameObject);
            GameObject.Find("GameController").SendMessage("agregarPunto");
        }
    }
}
