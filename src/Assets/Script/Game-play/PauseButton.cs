using UnityEngine;
using System.Collections;

/// <summary>
/// Runs the start countdown and the pause menu; its statics are read by the pause-menu sound
/// buttons.
/// </summary>
[System.Serializable]
public class PauseButton : MonoBehaviour
{
	// Initialize the game ob
	public 			Texture2D PauseTex; 	// use for Pause game
	public 			Texture2D ResumeTex; 	// use for Resume Game
	public			static bool PauseGame ;	// check to see if game is paused
	public			static float PauseSlowMo  =  0.1f ;	// use for the paused game slow mo
	public			static bool DisablePause = true;	// used to disable the pause game button
	private int		ReadySetGoStep = 1;	// readyset go time showingn
	private GameObject ReadySetGo; // used to connect the ready set go
	private GameObject ReadySetGoBack; // Use to hold the object used for the ready set go time ahowing back
	private GameObject PauseButtonObject; // Use for the pause button

	private GameObject QuitPause; // Use to hold the quit object
	private GameObject RetryPause; // Use to hold the retry in pause object
	private GameObject ScreenFade; // use to hold the screen fade object
	private GameObject QuitPauseButton;	// use to hold the quit pause button
	private GameObject RetryPauseButton; // use to hold the retry pause button.
	
	private GameObject Sound; // Use to for the sound option object
	private GameObject SoundButton; // Use for the sound button object
	

	/// <summary>
	/// GameObject.Find returns only active objects, so each named object must exist and be active
	/// here, or later calls throw.
	/// </summary>
	public void  Awake (){
		ReadySetGo = GameObject.Find("ReadySetGo");
		ReadySetGoBack = GameObject.Find("ReadySetGoBack");
		PauseButtonObject = GameObject.Find("PauseButton");
		QuitPause = GameObject.Find("QuitPause");
		RetryPause = GameObject.Find("RetryPause") ;
		ScreenFade = GameObject.Find("ScreenFade");
		QuitPauseButton = GameObject.Find ("QuitPauseButton") ;
		RetryPauseButton = GameObject.Find ("RetryPauseButton") ;
		Sound = GameObject.Find ("Sound") ;
		SoundButton = GameObject.Find ("SoundButton") ;
	}
	/// <summary>
	/// Scene loads keep static values, so every flag is reset here for a retry.
	/// </summary>
	public void  Start (){
		ReadySetGoStep = 1;
		PauseSlowMo = 0.1f;
		// Disable the slow mo powert up
		PowerUps.Plus10SlowMo = 0;
		// Disable the player charge
		ChargeMeter.MeterChargeSpeed = 0.25f;
		// Set the game pause time
		Time.timeScale = PauseSlowMo;
		// Player slow mo script
		Runner1RagDoll.SlowMoPause = 0 ;
		// Disablt the pause
		DisablePause = true ;
		// Pause the game
		PauseGame = true ;
		// enable the ready set go
		ReadySetGo.guiText.enabled = true;
		// enable the ready set go back
		ReadySetGoBack.guiText.enabled = true;
		// Disable the pause button
		PauseButtonObject.guiTexture.enabled  =  false ;
		float ratio  =  570 / guiTexture.pixelInset.x;
		float ratioY  =  380 / guiTexture.pixelInset.y;
		float xPosWidth  = 570 / guiTexture.pixelInset.width;       
       	float xPosHiegth  =  380 / guiTexture.pixelInset.height;
       	
        guiTexture.pixelInset = new Rect(Screen.width / ratio, Screen.height / ratioY, Screen.width / xPosWidth, Screen.height / xPosHiegth);
	}

	// Timmer to show ready set go
	public IEnumerator Ready1 ()
	{
		ReadySetGo.guiText.text = "3";
		ReadySetGoBack.guiText.text = "3";
		// WaitForSeconds uses scaled time: 0.1 s at timeScale 0.1 lasts about one real second per
		// digit.
		yield return new WaitForSeconds ( 0.1f );
		// Hands over to the next step; Update starts the matching coroutine.
		ReadySetGoStep = 2;
	}
	
	public IEnumerator Ready2 ()
	{
		ReadySetGo.guiText.text = "2";
		ReadySetGoBack.guiText.text = "2";
		yield return new WaitForSeconds ( 0.1f );
		ReadySetGoStep = 3;
	}
	
	public IEnumerator Ready3 ()
	{
		ReadySetGo.guiText.text = "1";
		ReadySetGoBack.guiText.text = "1";
		yield return new WaitForSeconds ( 0.1f );
		// These running values must match the resume branch of OnMouseUp.
		PauseSlowMo = 1;
		PowerUps.Plus10SlowMo = 0.025f;
		ChargeMeter.MeterChargeSpeed = 0.25f;
		Time.timeScale = PauseSlowMo;
		Runner1RagDoll.SlowMoPause = 0.009f ;
		DisablePause = false;
		ReadySetGoStep = 4;
		ReadySetGo.guiText.enabled = false;
		ReadySetGoBack.guiText.enabled = false;
		PauseButtonObject.guiTexture.enabled  =  true ;
		// Clears any toggles made by clicks during the countdown.
		PauseGame = false; 
		
	}
	
	//CountDown Timmer
	
	public void  Update (){
		// The step is set to 0 first so each coroutine starts only once; step 4 ends the
		// countdown.
		if (ReadySetGoStep == 1) { ReadySetGoStep = 0; StartCoroutine(Ready1()); }
		if (ReadySetGoStep == 2) { ReadySetGoStep = 0; StartCoroutine(Ready2()); }
		if (ReadySetGoStep == 3) { ReadySetGoStep = 0; StartCoroutine(Ready3()); }
		// Recomputed every frame to follow the screen height: a height of 760 puts the text 100
		// pixels up.
		ReadySetGo.guiText.pixelOffset = new Vector2(0, Screen.height/7.6f);
		ReadySetGoBack.guiText.pixelOffset = new Vector2(0, Screen.height/7.6f);
		
	}
	
	/// <summary>
	/// PauseGame flips even while pausing is disabled; Ready3 sets it back to false.
	/// </summary>
	public void  OnMouseUp (){
		//Toggle True or False If Statement
		PauseGame = !PauseGame;
	// Check to see if can pause the game
	if (DisablePause == false){
			// A timeScale of 0 stops physics steps and scaled-time waits until resume.
			if  (PauseGame){
				PauseSlowMo = 0;
				// Change Texture
				guiTexture.texture = ResumeTex;
				// Disable the slow mo powerup
				PowerUps.Plus10SlowMo = 0;
				// Disable the player charge
				ChargeMeter.MeterChargeSpeed = 0;
				// Set the time
				Time.timeScale = PauseSlowMo;
				// Show Quit Pause
				this.QuitPause.guiTexture.enabled=true;
				// Show Retry Pause
				this.RetryPause.guiTexture.enabled=true;
				// Enable the screen fade
				ScreenFade.guiTexture.enabled = true ;
				// Enable the quit pause button
				QuitPauseButton.guiTexture.enabled = true ;
				// Enable the retry pause button
				RetryPauseButton.guiTexture.enabled = true ;
				// Enable the sound button
				Sound.guiTexture.enabled = true ;
				// Enable the sound option button
				SoundButton.guiTexture.enabled = true ;
				// Disable the script
				Runner1RagDoll.SlowMoPause = 0 ;
			}
			if (PauseGame  ==  false ){
				// Restores the same running values that Ready3 sets.
				PauseSlowMo = 1;
				// Change Texture
				guiTexture.texture = PauseTex ;
				// Enable the slow mo powerup
				PowerUps.Plus10SlowMo = 0.025f;
				// Enable the player charge
				ChargeMeter.MeterChargeSpeed = 0.25f;
				// Set the time
				Time.timeScale = PauseSlowMo;
				// Hide Quit Pause
				this.QuitPause.guiTexture.enabled=false;
				// Hide Retry Pause
				this.RetryPause.guiTexture.enabled=false;
				// Fade Screen fade
			    ScreenFade.guiTexture.enabled = false ;
				// Disable the quit pause button
				QuitPauseButton.guiTexture.enabled = false ;
				// Disable the retry pause button
				RetryPauseButton.guiTexture.enabled = false ;
				// Disable the sound button
				Sound.guiTexture.enabled = false ;
				// Disable the sound option button
				SoundButton.guiTexture.enabled = false ;
				// Enable the script
				Runner1RagDoll.SlowMoPause = 0.009f ;
			}
		}
	}
}
