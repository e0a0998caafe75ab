/*
 * Slides the object with MoveTowards at speed units per second. On moveInScreen it moves to a
 * point one unit lower in z than target, and on moveOutScreen it moves back to its starting
 * position; each message cancels the other. Objects named with "pantalla" or "Pantalla" also play
 * the end-of-stage song when moving in.
 */
using UnityEngine;

public class MenuSeleccion : MonoBehaviour {

	public Transform target; 
	private Vector3 position;	
	private Vector3 positionInicial;	
	public float speed;
	private bool moveIn=false;
	private bool moveOut=false;

	void Start () {

		positionInicial = transform.position;

		position = new Vector3(target.position.x,target.position.y,target.position.z-1);		 
	}
	

	void Update () {
	
		if(moveIn){				
						
			float deltaMovement = this.speed * Time.deltaTime;	
			transform.position = Vector3.MoveTowards (transform.position, position, deltaMovement);
		}
		
		if(moveOut){
			
			float deltaMovement = this.speed * Time.deltaTime;	
			transform.position = Vector3.MoveTowards (transform.position, positionInicial, deltaMovement);
		}
	}	
	
	
	void moveInScreen(){
		
		if(moveOut){
			moveOut = false;		
		}

		moveIn = true;

		if (this.name.Contains ("pantalla") || this.name.Contains("Pantalla")) {
			print ("sound fin");
			GameObject.Find ("Main Camera").SendMessage ("playSongFinStage");

			// Checked again when the 4 s delay ends, since ButtonUtility may have shown the ad and
			// set the shared flag meanwhile.
			if(!MusicaStage.yaSeMostroAnuncioIntertitial)
				this.Invoke("showIntersititialFin",4f);
		}

	}
	
	void  moveOutScreen(){
		if (moveIn) {
			moveIn = false;		
		}	
		
		moveOut = true;
	}

	void showIntersititialFin()
	{
		if(!MusicaStage.yaSeMostroAnuncioIntertitial)
		{
			EasyGoogleMobileAds.GetInterstitialManager().ShowInterstitial();					
			MusicaStage.yaSeMostroAnuncioIntertitial= true;
		}
	
	}
}
