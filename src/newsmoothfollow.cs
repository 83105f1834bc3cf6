/*
 * Runs the race camera for the spawned truck together with the level countdown and the
 * end-of-level hand-off. Start sizes and hides the HUD textures, spawns the chosen truck prefab at
 * the Playerpos marker and starts the startup and timer-glow coroutines. Each FixedUpdate copies
 * the view number and driver pose from JControlledCar's statics, sets angle, height and distance,
 * and calls Cam and SmoothLookAt to place and turn the camera. Once the car is hit or the level
 * completes it starts crashpage, which reports the result back through JControlledCar. OnGUI
 * counts down from initTime against the static startTime and raises the time-up path at zero.
 */
using UnityEngine;
using System.Collections;

public class newsmoothfollow : MonoBehaviour
{
    	public static int totalLoadCount;
    	public Transform Player1;
		public Vector3 relCameraPos;
		float relCameraPosMag;
		Vector3 newPos;
		/// <summary>
		/// Copied every physics step from JControlledCar.camview; 1 and 2 pick their own views and
		/// every other value falls to the third branch of FixedUpdate.
		/// </summary>
		int camviewvalue;
		public Vector3 camview1;
		Vector3 driverposition;
		Quaternion driverot;
		public float heightDamping = 2.0f;
   		public float rotationDamping = 2.0f;
    	float distance = 21.0f;
    	float height = 16.0f;
    	GUITexture drivertex;
		GameObject truck;
    	/// <summary>
    	/// One-shot flag: OnGUI clears it on the first frame JControlledCar.started is true and
    	/// restarts the timer then, so the countdown begins when driving starts rather than at
    	/// scene load.
    	/// </summary>
    	bool gamestarted = true;

		public static string selectedtruck; 
		GUIStyle myStyle = new GUIStyle();
	    GameObject playerpos;
		public static bool isnotReset = true;
		newsmoothfollow script;
		void Start ()
		{
			StartCoroutine(wait(0.5f));	 
			Timeup = GameObject.Find("Timeup");
			Timeup.SetActive(false);
			blackScreen = GameObject.Find("blackScreen").guiTexture;
			blackScreen.pixelInset = new Rect(0,0,Screen.width,Screen.height);
			timepatch = GameObject.Find("timerpatch").guiTexture;
			timepatch.gameObject.SetActive(false);
			timerglow = GameObject.Find("timerglow").guiTexture;
			timerglow.gameObject.SetActive(false);
			crashimage = GameObject.Find("crashimage").guiTexture;
			crashimage.gameObject.SetActive(false);

			// guiControl.buttoncalculations takes the texture's current inset size and a reference
			// resolution and leaves its results in guiControl.ydashval and zval; both the inset
			// width and the inset height are then the screen width divided by those values.
			guiControl.buttoncalculations(crashimage.gameObject.guiTexture.pixelInset.width,crashimage.gameObject.guiTexture.pixelInset.height,1280,480);
			crashimage.pixelInset = new Rect(0,0,Screen .width / guiControl.ydashval,Screen .width /  guiControl.zval);

			guiControl.buttoncalculations(timerglow.gameObject.guiTexture.pixelInset.width,timerglow.gameObject.guiTexture.pixelInset.height,1280,800);
			timerglow.pixelInset = new Rect(0,0,Screen .width / guiControl.ydashval,Screen .width /  guiControl.zval);

			guiControl.buttoncalculations(timepatch.gameObject.guiTexture.pixelInset.width,timepatch.gameObject.guiTexture.pixelInset.height,1280,800);
			timepatch.pixelInset = new Rect(0,0,Screen .width /  guiControl.ydashval,Screen .width /  guiControl.zval);
             
			// Countdown length in seconds for the selected level; OnGUI subtracts the elapsed time
			// from it.
			initTime =selectlevel.kkmaxtime;
 
			camviewvalue = 1;
			JControlledCar.started = false;
			ResetTimer();
			drivertex = GameObject.Find ("driver").guiTexture;
			drivertex.pixelInset = new Rect (0,0,Screen.width,Screen.height);
			drivertex.gameObject.SetActive(false);
			playerpos = GameObject.Find ("Playerpos");
			//Load your besy Truck from here using a Static string.
			selectedtruck = selectedBikeData.selectedbike;
			// With no selection recorded, the prefab named truck1 is loaded instead.
			if(selectedtruck == null){
			selectedtruck = "truck1";
			}
      		// Resources.Load looks the prefab up by that name under a Resources folder; the clone
      		// then takes the Playerpos marker's position and rotation.
      		truck = Instantiate (Resources.Load (selectedtruck)) as GameObject;
			truck.transform.position = playerpos.transform.position;
			truck.transform.rotation = playerpos.transform.rotation;
			Player1 = GameObject.Find ("truck").transform;
			// The timer glow begins blinking 4 s after start, and changetimer keeps rescheduling
			// itself from then on.
			StartCoroutine (changetimer (4));
			myFont = Resources.Load ("Verdana") as Font;
		}
	/// <summary>
	/// For the first sec seconds the look-at turns at rate 2, then at 6. On level 1, when a help
	/// popup is set, it is faded to half alpha and waitToRemoveHelp fades it out 3 s later.
	/// </summary>
	IEnumerator wait(float sec)
	{
		smooth1 = 2;
		yield return new WaitForSeconds(sec);
		smooth1 = 6;
		if(JControlledCar.currentlevel == 1 && JControlledCar.HelpPop){

			iTween.FadeTo(JControlledCar.HelpPop.gameObject,iTween.Hash("alpha",0.5,"time",0,"delay",0.2,"easetype","easeincubic"));
			StartCoroutine(waitToRemoveHelp());
		}
	}
	IEnumerator waitToRemoveHelp (){
		yield return new WaitForSeconds(3);
		iTween.FadeTo(JControlledCar.HelpPop.gameObject,iTween.Hash("alpha",0,"time",1,"delay",0.2,"easetype","easeincubic"));
	}
	void showpolice()
	{
		crashimage.gameObject.SetActive(false);
		policeman = true;
	}
    /// <summary>
    /// FixedUpdate starts this every physics step while the crash or finish state lasts, so each
    /// branch is guarded: levelcompletes is cleared after the first report, tweening lets only one
    /// crash coroutine start until ShakeComplete clears it, and timeupbool is cleared after
    /// LevelFail. A completed level takes priority over a hit, and a hit over a timeout.
    /// </summary>
    IEnumerator crashpage(float sec)
    {
		yield return new WaitForSeconds(sec);
		if(JControlledCar.levelcompletes){
			JControlledCar.Levelcompletes(); 
			JControlledCar.levelcompletes = false;
		}
		else if(JControlledCar.carhit && !tweening){
			tweening = true;
			print ("ONly One..?tweening running.......");
			crashimage .gameObject.SetActive (false); StartCoroutine (showcrash (3));
		}
		else if(timeupbool == true){
			JControlledCar.LevelFail(); 
			timeupbool = false;
		}

    }
	void ShakeComplete(){
		tweening = false;
		print("tween i complete..");
	}
	/// <summary>
	/// Skips the call when JControlledCar.levelfail is already set.
	/// </summary>
	IEnumerator showcrash(float sec)
	{
		yield return new WaitForSeconds(sec);
		if(!JControlledCar.levelfail) JControlledCar.LevelFail();  
	}
	/// <summary>
	/// Blinks the timer glow by alternating alpha 1 and 0.2 every 0.3 s, each run starting the
	/// next; timeranim records which alpha comes next. Once the car is hit or the level fails, it
	/// fades the glow and the timer patch to 0 and schedules nothing further, which ends the chain.
	/// </summary>
	IEnumerator changetimer(float sec)
	{
		yield return new WaitForSeconds (sec);
		if(!JControlledCar.carhit && !JControlledCar.levelfail) {

		if(timeranim==false){
			iTween.FadeTo (timerglow.gameObject, iTween.Hash ("alpha", 1, "time", 0, "delay", 0, "easetype", "easeincubic")); 
			StartCoroutine(changetimer(0.3f));	
			timeranim = true;
		}
		else{
			iTween.FadeTo (timerglow.gameObject, iTween.Hash ("alpha", 0.2, "time", 0, "delay", 0, "easetype", "easeincubic")); 
			StartCoroutine(changetimer(0.3f));	
			timeranim = false;
		}
		}
		else{
			iTween.FadeTo (timerglow.gameObject, iTween.Hash ("alpha", 0, "time",  0, "delay",  0, "easetype", "easeincubic"));
			iTween.FadeTo (timepatch.gameObject, iTween.Hash ("alpha", 0, "time", 0, "delay",  0, "easetype", "easeincubic")); 
		}
	}

    /// <summary>
    /// Shows the timer patch while driving is under way with no hit or failure, and hides the whole
    /// timer HUD once the level fails.
    /// </summary>
    void  Update(){				
		if(JControlledCar.started == true && JControlledCar.carhit==false && JControlledCar.levelfail==false){
			timepatch.gameObject.SetActive(true);
		}
		if(JControlledCar.levelfail == true)
		{
			timerglow.gameObject.SetActive(false);
			timepatch.gameObject.SetActive(false);
			Timeup.SetActive(false);
		}
	}
	
	GameObject Police;
	GameObject policecam;
	bool policeman;
	GUITexture blackScreen;
	GUITexture pause_patch;
	GUITexture timepatch;
	GUITexture timerglow;

	GameObject Timeup;
	bool timeupbool = false;
	GUITexture crashimage;
	public GUITexture crashset;
	bool tweening = false;

	void FixedUpdate(){
		// The view number and the driver seat pose live in JControlledCar's statics and are reread
		// each step, so a view switch made there takes effect on the next physics step.
		camviewvalue = JControlledCar.camview;
		driverposition = JControlledCar.drivepos;
		driverot = JControlledCar.driverrotation;
 

		// Each view sets angle, height and distance for Cam(). On crash or finish, every view
		// switches to an overview and hides the touch controls.
		if(camviewvalue == 1){	
			if(!JControlledCar.started){
				height = 12.0f;
				distance = 18.0f;
				}
			else if(!JControlledCar.carhit && !JControlledCar.levelcompletes)
			{
				if (!JControlledCar.carhit && !JControlledCar.levelcompletes) {	
					angle = 180.0f;
					Cam ();
					SmoothLookAt ();
					drivertex.gameObject.SetActive (false);
					height = 10.0f;
					distance = 20.0f;
				} 
			}
			else
			{
				angle = 180.0f;
				Cam ();
				SmoothLookAt ();
				height = 10.0f;
				distance = 12.0f;
				camera.fieldOfView = 100;
				multitouch.controls.SetActive(false);
				
				if(JControlledCar.carhit){					
					
					crashimage.gameObject.SetActive (true);
					StartCoroutine(crashpage(1.5f));
				}
				else if(JControlledCar.levelcompletes){
					StartCoroutine(crashpage(3));
				}
			}
		}
		
		else if(camviewvalue == 2){
			if (!JControlledCar.carhit && !JControlledCar.levelcompletes) {
				angle = 178.0f;
				Cam ();
				// The driver view parents the camera to the truck and snaps it to the seat
				// position after Cam has run, so Cam's placement is replaced each step; the driver
				// overlay texture is shown over it.
				transform.parent = Player1;
				drivertex.gameObject.SetActive(true);
				camview1 = driverposition;	
				transform.position = driverposition;
				camera.fieldOfView = 60;
				print ("======");
			} else {
				angle = 360.0f;
				Cam ();
				SmoothLookAt ();
				height = 10.0f;
				distance = 12.0f;
				multitouch.controls.SetActive(false);

				if (JControlledCar.carhit && policeman==false) {					
					crashimage.gameObject.SetActive (true);
					StartCoroutine (crashpage (1.5f));
				}
				else if (JControlledCar.levelcompletes) {
					StartCoroutine (crashpage (3));
				}
			}

		}
		
		else {
			if (!JControlledCar.carhit && !JControlledCar.levelcompletes) {
				angle = 178.0f;
				Cam ();
				SmoothLookAt ();
				drivertex.gameObject.SetActive(false);
				camera.fieldOfView = 60;
				distance = 22.0f;
				height = 25.0f;
			} else {
	            // After Cam places the camera, the position is eased a small fraction per step
	            // toward JControlledCar.CubeCamara, while relCameraPos eases toward (0, 10, 10).
	            camview1 = new Vector3(0, 10, 10);
				angle = 360.0f;
				Cam ();
				SmoothLookAt ();
				height = 5.0f;
				distance = 12.0f;
		
				relCameraPos = Vector3.Lerp (relCameraPos, camview1, 0.5f * Time.deltaTime);
				transform.position = Vector3.Lerp(transform.position,JControlledCar.CubeCamara.transform.position,0.4f*Time.deltaTime);
				drivertex.gameObject.SetActive(false);
				camera.fieldOfView = 100;
				multitouch.controls.SetActive(false);
		
				if(JControlledCar.carhit==true && policeman==false){					
					crashimage.gameObject.SetActive(true);
					transform.LookAt(Player1.transform);
					StartCoroutine(crashpage(1.5f));
					print("Level Fail Due To Hit");
				}

				else if(JControlledCar.levelcompletes==true)
				{
					StartCoroutine(crashpage(3));
				}
			}
		}
		// A hit hands the camera over: blackScreen fades out, the wpobstacle component is enabled
		// and this one is disabled, which stops FixedUpdate here. Coroutines already started keep
		// running, and showcrash reports the failure 1 s later.
		if(JControlledCar.carhit==true){
			iTween.FadeTo(blackScreen.gameObject,iTween.Hash("alpha",0,"time",1f,"delay",0,"easetype","easeincubic"));
			GetComponent<wpobstacle>().enabled = true;
			GetComponent<newsmoothfollow>().enabled = false;
			print ("fasde out and pplice visible");
			StartCoroutine(showcrash(1));
		}		
		// Builds five points from the player plus relCameraPos up to a point above the player.
		// ViewingPosCheck stores its argument and returns true, so the loop stops at the first
		// point and newPos ends equal to checkPos.
		Vector3 checkPos = Player1.position + relCameraPos;
		Vector3 newPos2 = Player1.position + Vector3.up * relCameraPosMag;
		Vector3[] checkPoints = new Vector3[5];
		checkPoints[0] = checkPos;
		checkPoints[1] = Vector3.Lerp(checkPos, newPos2, 0.25f);
		checkPoints[2] = Vector3.Lerp(checkPos, newPos2, 0.5f);
		checkPoints[3] = Vector3.Lerp(checkPos, newPos2, 0.75f);
		checkPoints[4] = newPos2;
		for(int i = 0; i < checkPoints.Length; i++){
			if(ViewingPosCheck(checkPoints[i]))	break;
		}
		// When the truck blasts, this component is disabled and waitforslow slows the whole game.
		if(Drag2.truckblast){
			script = GetComponent<newsmoothfollow>();
			script.enabled = false;
			StartCoroutine(waitforslow(2));
		}
		
		}
	
	/// <summary>
	/// WaitForSeconds counts scaled time, so at a time scale of 0.5 a wait of 2 s lasts 4 real
	/// seconds before normal speed returns.
	/// </summary>
	IEnumerator waitforslow(float sec){
		
		Time.timeScale = 0.5f;
		yield return new WaitForSeconds(sec);
		Time.timeScale = 1f;
		}
	bool ViewingPosCheck (Vector3 checkPos)
	{
        	newPos = checkPos;
		return true;
	}
    	float angle;
		/// <summary>
		/// Turns toward a point 10 units along world z from the truck rather than the truck itself,
		/// covering smooth1 * deltaTime of the remaining turn per call; with smooth1 at 6 and a
		/// 0.02 s step that is 12 percent. Skipped once the truck has blasted.
		/// </summary>
		void SmoothLookAt()
		{
			if(!Drag2.truckblast){
		Vector3 relPlayerPosition = new Vector3(Player1.position.x,Player1.position.y,Player1.position.z+10);
		Vector3 relPlayerPosition1 = relPlayerPosition - transform.position;
		Quaternion lookAtRotation = Quaternion.LookRotation(relPlayerPosition1, Vector3.up);
		transform.rotation = Quaternion.Lerp(transform.rotation, lookAtRotation,smooth1 * Time.deltaTime);
		}
		}
	void OnGUI(){
		if(JControlledCar.started==true)
		{
			if (gamestarted == true) {
				gamestarted = false;
				ResetTimer ();
			}
			myStyle.font = myFont;
			myStyle.normal.textColor = Color.cyan;
			myStyle.fontSize = Screen.height / 30;
			if(!JControlledCar.carhit && JControlledCar.levelcompletes==false){
				
				// Whole seconds left, rounded to the nearest: with initTime 90 and 30.4 s since
				// startTime, 90 - 30.4 = 59.6 rounds to 60.
				totalTime = (int)Mathf.Round (initTime - (Time.time - startTime));
				// The timer stops at zero and raises the timeout flag once, which crashpage turns
				// into LevelFail after 2 s.
				if(totalTime <= 0)
				{
					totalTime = 0;
					Timeup.SetActive(true);
					if(!timeupbool && !JControlledCar.levelfail){
					timeupbool = true;
					StartCoroutine(crashpage(2.0f));
					}
				}
				restSeconds = countDownSeconds - (Time.time - startTime);
				roundedRestSeconds = Mathf.CeilToInt (restSeconds);
				text = timeconverting(roundedRestSeconds);
				timstring = timeconverting(totalTime);
			}
			// The label is drawn only while the car is neither hit nor failed; timstring keeps its
			// last value once the level completes, so the display freezes.
			if(!JControlledCar.carhit && !JControlledCar.levelfail)
			GUI.Label (new Rect (Screen.width/20f,Screen.height/15f, Screen.width/3, Screen.height/3), timstring, myStyle ); 
		}
	}
	public static float initTime;
	public static float startTime;
	public static float restSeconds;
	public static int roundedRestSeconds;
	int displaySeconds;
	int displayMinutes;
	int totalTime;
	int countDownSeconds;
	string text;
	string timstring;
	public string[] loads;
    /// <summary>
    /// Formats seconds as mm:ss. For 125, 125 % 60 = 5 and 125 / 60 = 2, giving 02:05; Abs keeps
    /// negative input readable, so -65 gives 01:05.
    /// </summary>
    string timeconverting (int tottim){
	 
		displaySeconds = System.Math.Abs(tottim % 60);
		displayMinutes = System.Math.Abs(tottim / 60);
		string strTime = string.Format("{0:00}:{1:00}", displayMinutes, displaySeconds);
	return strTime;
	}
	
	/// <summary>
	/// Static, so the shared countdown start can be reset from other scripts; OnGUI calls it again
	/// when driving starts.
	/// </summary>
	public static void ResetTimer ()
	{
		startTime = Time.time;
	}
	Font myFont;
	bool timeranim = false;
	/// <summary>
	/// Turn rate for SmoothLookAt; wait sets it to 2 at startup and back to 6 afterwards.
	/// </summary>
	public float smooth1 = 6.0f;
 
		// Early out if we don't have a target
		void Cam(){
			if(!Player1)
		return;
		if(!Drag2.truckblast){
		// Calculate the current rotation angles
		float wantedRotationAngle = Player1.eulerAngles.y -angle ;
        float wantedHeight = Player1.position.y + height;
 
        float currentRotationAngle = transform.eulerAngles.y;
        float currentHeight = transform.position.y;
 
        // Damp the rotation around the y-axis
        currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
 
        // Damp the height
        currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);
 
        // Convert the angle into a rotation
        var currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);
 
        // Set the position of the camera on the x-z plane to:
        // distance meters behind the target
        transform.position = Player1.position;
        // The offset direction is the truck's yaw minus angle. With angle 360 it matches the
        // truck's yaw, and the camera sits distance units behind. With 180 it is reversed, and the
        // camera sits that far ahead, facing back. Yaw and height are each eased by damping *
        // deltaTime per step, which is 0.04 of the gap at damping 2 and a 0.02 s step.
        transform.position -= currentRotation * Vector3.forward * distance;
 
        // Set the height of the camera
        transform.position = new Vector3(transform.position.x+1,currentHeight-0.4f,transform.position.z+1);
        // Always look at the target	
        transform.LookAt (Player1);
		}
	}
	
}
