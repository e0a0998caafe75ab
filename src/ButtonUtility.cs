/*
 * Drives every clickable button through one component whose action is chosen by the GameObject's
 * name. A press scales the object up and stamps the time. A release scales it back and, if it came
 * within maxPressInterval and the pointer never left the collider, runs OnMouseUpOther. That
 * method loads a scene, quits, shares, opens a link, starts play, toggles pause or buys a bird,
 * then plays the click sound in every case. Purchases read and write the shared
 * EstadoJuego.estadoJuego.
 */
using UnityEngine;

public class ButtonUtility : MonoBehaviour 
{		

		//LEADERBOARD
		public Sprite botonRankingNoLogin;
		public Sprite botonRankingYesLogin;

		public Sprite botonNoSound;
		public Sprite botonYesSound;

		/// <summary>
		/// Values 2 to 5 pick which EstadoJuego bird flag this button buys. Any positive value also
		/// makes Start hide palometa and re-check ownership, and sends clicks on otherwise
		/// unmatched names to comprarBird.
		/// </summary>
		public int indexBird;
		public int costoBird;
		/// <summary>
		/// Set by verificarQuienEstaComprado once the matching bird flag is true; comprarBird then
		/// returns at once, so an owned bird is never charged again.
		/// </summary>
		private bool yaComprado = false;
		public GameObject palometa;

		/// <summary>
		/// Flipped on each BotonPausa click and sent as the notification payload, so listeners get
		/// the new state: true after the first click, false after the second.
		/// </summary>
		private bool pausa = false;

		private AudioSource src;
		private AudioSource srcClickButton;

		private int puntuacionMaxForShare;

		public float desiredScale = 0.5f;
	
		void Start ()
		{
		
				//sonido de buttones
				src = gameObject.AddComponent<AudioSource> ();
				srcClickButton = gameObject.AddComponent<AudioSource> ();
		
				src.clip = Resources.Load ("sound/SonidoCompraPajaros", typeof(AudioClip)) as AudioClip;
		
				srcClickButton.clip = Resources.Load ("sound/SonidoClickBotones", typeof(AudioClip)) as AudioClip;

				if (indexBird > 0) {
					palometa.SetActive (false);
					verificarQuienEstaComprado ();					
				}

		}
	
		void Update ()
		{
				if (this.gameObject.name == "BotonLeaderBoard") {
						SpriteRenderer sr = GetComponent<SpriteRenderer> ();
						if (Social.localUser.authenticated) {						
								sr.sprite = botonRankingYesLogin;
						} else {
								sr.sprite = botonRankingNoLogin;
						}
				}
		}

		float buttonPressTime = 0.0f, maxPressInterval = 1.0f;
		bool imBeingDragged = false;
	
		/// <summary>
		/// Shows the interstitial only while the shared MusicaStage flag is false, then sets it, so
		/// these buttons and MenuSeleccion together show it at most once until that flag is
		/// cleared.
		/// </summary>
		private static void mostrarAnuncioSiAplica ()
		{
			if (!MusicaStage.yaSeMostroAnuncioIntertitial) {
				EasyGoogleMobileAds.GetInterstitialManager ().ShowInterstitial ();
				MusicaStage.yaSeMostroAnuncioIntertitial= true;
			}
		}

	
		private void mostrarAnuncio ()
		{				
				EasyGoogleMobileAds.GetInterstitialManager ().ShowInterstitial ();
		}
	
		void OnMouseDown ()
		{
				transform.localScale += new Vector3 (desiredScale, desiredScale, 0);

				// OnMouseUp reads this to drop long presses and undoes the scale change by the
				// same amount, so desiredScale must not change between press and release.
				buttonPressTime = Time.time;
			

				OnMouseDownOther ();


		}
	
		void OnMouseUp ()
		{				

		      
				transform.localScale += new Vector3 (-desiredScale, -desiredScale, 0);
			
				// A press held longer than maxPressInterval (1 s) is dropped as a cancel.
				// OnMouseUp fires even if released off the button, so a press dragged off it is
				// dropped too.
				if (Time.time - buttonPressTime <= maxPressInterval && !imBeingDragged) {

						//evento que se llama cuando se da click a cualquier boton
									

						OnMouseUpOther ();
				}
		}
	
	
		/// <summary>
		/// Leaving the collider marks the press as a drag; entering again clears it, so sliding
		/// back onto the button before letting go still counts as a click.
		/// </summary>
		void OnMouseExit ()
		{
				imBeingDragged = true;
		}

		void OnMouseEnter ()
		{
				imBeingDragged = false;
		}
	
		void OnMouseDownOther ()
		{
		}
	
		void OnMouseUpOther ()
		{
	
		
				// Matching is by exact object name, so renaming a button in a scene silently
				// removes its action; a name matching nothing still plays the click sound.
				if (this.gameObject.name == "BotonGoIniciarLecciones") {
						
						Application.LoadLevel ("seleccionStageScene");

				} else if (this.gameObject.name == "BotonExit") {
						
						Application.Quit ();

				} else if (this.gameObject.name == "BotonCompartir") {		

						shareApp (puntuacionMaxForShare);

				} else if (this.gameObject.name == "BotonRateMe") {
						
						Application.OpenURL ("https://play.google.com/store/apps/details?id=YOUR_APP_ID");

				} else if (this.gameObject.name == "Leccion1AprenderColores") {
					
						// Lesson buttons ignore the release while ScrollRectSnap reports a drag,
						// so a swipe ending over a lesson does not open it.
						if(!ScrollRectSnap.dragging)
							Application.LoadLevel ("1Stage");

				} else if (this.gameObject.name == "Leccion2AprenderAnimales") {
					
						if(!ScrollRectSnap.dragging)
							Application.LoadLevel ("2Stage");
					
				} else if (this.gameObject.name == "Leccion3AprenderFiguras") {
					
					if(!ScrollRectSnap.dragging)
						Application.LoadLevel ("3Stage");
					
				} else if (this.gameObject.name == "Leccion4AprenderABC") {
					
					if(!ScrollRectSnap.dragging)
						Application.LoadLevel ("4Stage");
					
				} else if (this.gameObject.name == "Leccion5AprenderNumeros") {
					
					if(!ScrollRectSnap.dragging)
						Application.LoadLevel ("5Stage");
					
				}  else if (this.gameObject.name == "Leccion6BasketBaby") {
					
					if(!ScrollRectSnap.dragging)
						Application.LoadLevel ("6Stage");
					
				} else if (this.gameObject.name == "BotonFlechaBackMovie") {
						Application.LoadLevel ("mainScene");
				} else if (this.gameObject.name == "BotonVerVideo") {
						Application.LoadLevel ("VideoStage");
				} else if (this.gameObject.name == "ButonIrMenu") {

						Application.LoadLevel ("seleccionStageScene");

						mostrarAnuncioSiAplica();
				} else if (this.gameObject.name == "BotonBackPortada") {
						
						Application.LoadLevel ("mainScene");

						mostrarAnuncioSiAplica();
						
				} else if (this.gameObject.name == "BotonReiniciarStage1") {
						
						Application.LoadLevel ("1Stage");

						mostrarAnuncioSiAplica();

				} else if (this.gameObject.name == "BotonReiniciarStage2") {
						
						Application.LoadLevel ("2Stage");

						mostrarAnuncioSiAplica();
				} else if (this.gameObject.name == "BotonReiniciarStage3") {
						
						Application.LoadLevel ("3Stage");

						mostrarAnuncioSiAplica();
				} else if (this.gameObject.name == "BotonReiniciarStage4") {
						
						Application.LoadLevel ("4Stage");

						mostrarAnuncioSiAplica();
				} else if (this.gameObject.name == "BotonReiniciarStage5") {
						
						Application.LoadLevel ("5Stage");

						mostrarAnuncioSiAplica();
				} 
		
				else if (this.gameObject.name == "BotonReiniciarStage6") {
						
						Application.LoadLevel ("6Stage");

						mostrarAnuncioSiAplica();
				} else if (this.gameObject.name == "BotonPlay") {

						// Starts play: posts PersonajeEmpiezaJugar, asks the MenuPlay object to
						// run moveOutScreen and sets isPlayingBird on the shared state.
						NotificationCenter.DefaultCenter().PostNotification(this, "PersonajeEmpiezaJugar");
						GameObject.Find ("MenuPlay").SendMessage ("moveOutScreen");
						EstadoJuego.estadoJuego.isPlayingBird = true;

				} else if (this.gameObject.name == "BotonPausa") {

						pausa = !pausa;
						NotificationCenter.DefaultCenter().PostNotification(this, "pauseGame", pausa);

				} else if (indexBird > 0) {

						comprarBird ();
				}

				//sound sound
				srcClickButton.Play ();

		}
	





		//######################################################
		//button functions
		//####################################################
		
		//compartir app
		void shareApp(int puntuacion){
		
				// Builds a plain-text ACTION_SEND intent with subject and body extras and starts
				// it from Unity's current activity through the Android Java bridge.
				AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
				AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
				intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
				intentObject.Call<AndroidJavaObject>("setType", "text/plain");
				intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), "Learning with Baby Chickens!");
				intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), 
						"Pollito Pio (La Venganza) Baby Chicken es un grandioso y educativo juego con video para tus hijos e hijas. Tus hijos disfrutaran de el pollito pio a la vez que aprenden. https://play.google.com/store/apps/details?id=YOUR_APP_ID");
				
				AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
				AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
				currentActivity.Call("startActivity", intentObject);
	
		}
		
		
		
		//fin button functions
		//######################################################
		

		private void comprarBird ()
		{			
			
		
				if (yaComprado)
						return;

				// The empty branch means there are enough coins and falls through; otherwise
				// PantallaBuy shows noMoney and nothing is charged. With costoBird 100, 80 coins
				// stops here, while 120 coins buys the bird and leaves 20.
				if (EstadoJuego.estadoJuego.monedasGanadas >= costoBird) {
				
				} else {
						//label tb12 no tienes suficiante monedas
						GameObject.Find ("PantallaBuy").SendMessage ("noMoney");
						return;
				}

				// Only indexes 2 to 5 map to a saved bird flag.
				switch (indexBird) {
				case 2:					
					EstadoJuego.estadoJuego.bird2 = true;
						break;
				case 3:
					EstadoJuego.estadoJuego.bird3 = true;
						break;
				case 4:
					EstadoJuego.estadoJuego.bird4 = true;
						break;
				case 5:
					EstadoJuego.estadoJuego.bird5 = true;
						break;
				default:
						break;
				}
			
				//hacer cobro de lo que ha ganado
				EstadoJuego.estadoJuego.monedasGanadas -= costoBird;
				// Guardar writes every saved field, so the new flag and the lower coin count reach
				// disk together.
				EstadoJuego.estadoJuego.Guardar (true);
			
			
				// Refreshes the coin label, tells other listeners to re-check ownership, then
				// updates this button so yaComprado and palometa turn on.
				GameObject.Find ("PantallaBuy").SendMessage ("actualizarModedasGanadas");

				NotificationCenter.DefaultCenter().PostNotification(this, "verificarQuieHaComprado");
			
				verificarQuienEstaComprado ();

				src.Play ();




		}

		/// <summary>
		/// Matches only this button's own indexBird and never clears yaComprado or hides palometa,
		/// so ownership can only be switched on here.
		/// </summary>
		void verificarQuienEstaComprado(){
		
			
				if (EstadoJuego.estadoJuego.bird2 && indexBird == 2) {						
						yaComprado = true;
						print (EstadoJuego.estadoJuego.bird2 + "  bird 2 comprado");
						palometa.SetActive (true);
					
			
				} else if (EstadoJuego.estadoJuego.bird3 && indexBird == 3){
						yaComprado = true;											
						palometa.SetActive (true);											
			
				}
				else if (EstadoJuego.estadoJuego.bird4 && indexBird == 4){
						yaComprado = true;											
						palometa.SetActive (true);
			
				}
				else if (EstadoJuego.estadoJuego.bird5 && indexBird == 5){
						yaComprado = true;	
						palometa.SetActive (true);
				}
				



		}
}
