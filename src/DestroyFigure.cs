using UnityEngine;

/// <summary>
/// On the letter/number prefabs: a dealt choice goes when the next round posts "destroyfigure".
/// The silhouettes drop this script at once ("removeScript"), so they stay for the whole lesson.
/// </summary>
public class DestroyFigure : MonoBehaviour {

	void Start () {
		NotificationCenter.DefaultCenter ().AddObserver (this, "destroyfigure");
	}

	void destroyfigure () {
		Destroy (gameObject);
	}

	void removeScript () {
		Destroy (this);
	}
}
