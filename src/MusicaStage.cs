using UnityEngine;

/// <summary>
/// Plays one random stage song on loop, preloads one random end-of-stage phrase, prepares an
/// interstitial, logs the screen view and shows the banner.
/// </summary>
public class MusicaStage : MonoBehaviour {


	private AudioSource srcSoundMusicaStage;
	private AudioSource srcSoundLearningwithbabychickens;
	private AudioSource srcSoundFinStage;
	public static bool yaSeMostroAnuncioIntertitial;
	public GoogleAnalyticsV3 googleAnalytics;
	public GameObject banner;

	public void onBanner(){
		banner.SetActive (true);
	}
	public void offBanner(){
		banner.SetActive (false);
	}

	// Use this for initialization
	void Start () {
		
		//se inicializan los sonidos de musica en el stage
		string[] songsStage = {
			
			"unknown_artist-nyan_cat", 
			"unknown_artist-chicken_disco",
			"wang_rong-chick_chik",
			"unknown_artist-angry_birds_ringtone",
			"wang_rong-chick_chik"
			
		};
		
		//se inicializan los sonidos de fin de stage
		string[] songsFinStage = {
			
			"congratulations", 
			"goodjob",
			"way_to_go_buddy",
			"welldone",
			"youarestar"
			
		};
		
		srcSoundMusicaStage = gameObject.AddComponent<AudioSource> ();
		// The int overload of Random.Range excludes the upper bound, so every entry can be
		// picked. "wang_rong-chick_chik" is listed twice, so it is picked twice as often.
		srcSoundMusicaStage.clip = Resources.Load ("sound/"+songsStage[Random.Range(0,songsStage.Length)], typeof(AudioClip))as AudioClip;
		
		//sonido de fin de stage
		srcSoundFinStage = gameObject.AddComponent<AudioSource> ();
		// Any of the phrases, loaded from the "sound/frases/" subfolder.
		srcSoundFinStage.clip = Resources.Load ("sound/frases/"+songsFinStage[Random.Range(0,songsFinStage.Length)], typeof(AudioClip))as AudioClip;
		
		
		srcSoundMusicaStage.loop = true;
		srcSoundMusicaStage.volume = 0.5f;
		srcSoundMusicaStage.Play ();		
		
		// The spoken intro only plays in the scene named "mainScene".
		if (Application.loadedLevelName.Equals ("mainScene")) {	
			srcSoundLearningwithbabychickens = gameObject.AddComponent<AudioSource> ();
			srcSoundLearningwithbabychickens.clip = Resources.Load ("sound/frases/learningwithbabychickens", typeof(AudioClip))as AudioClip;
			srcSoundLearningwithbabychickens.Play ();
		}
		
		
		EasyGoogleMobileAds.GetInterstitialManager ().PrepareInterstitial (MyString.codeInterstitial);
		//inicializamos el valor de publicidad a falso
		yaSeMostroAnuncioIntertitial = false;
		print ("yaSeMostroAnuncioIntertitial = false;");
		
		
		
		
		googleAnalytics.LogScreen (MyString.nameApp+" : babyChick: "+Application.loadedLevelName);
		
		onBanner ();
		
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void playSongFinStage(){
		// The phrase starts 1.5 seconds after this call.
		srcSoundFinStage.PlayDelayed (1.5f);
	}

	public void showAd () {
			EasyGoogleMobileAds.GetInterstitialManager().ShowInterstitial();
		}
}
