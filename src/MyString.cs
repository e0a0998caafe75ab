using UnityEngine;

/// <summary>
/// Static fields let any script read these without a scene instance.
/// </summary>
public class MyString : MonoBehaviour {

	public static string codeBaner = "YOUR_BANNER_AD_UNIT_ID";
	public static string codeInterstitial = "YOUR_INTERSTITIAL_AD_UNIT_ID";

	public static string anality = "YOUR_ANALYTICS_TRACKING_ID";
	/// <summary>
	/// MusicaStage puts this in front of every logged screen name.
	/// </summary>
	public static string nameApp = "El pollito Pio (La Venganza):";


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
