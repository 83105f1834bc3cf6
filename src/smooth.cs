/*
 * Drives an alternative follow camera with its own on-screen countdown. Each physics step in views
 * 1 and 2 eases relCameraPos toward a fixed offset, glides the camera toward newPos and turns it
 * toward the player; any other view snaps to the driver seat pose from JControlledCar. newPos is
 * filled after that glide, from the player position plus relCameraPos, so the camera chases the
 * previous step's target. OnGUI shows the minutes and seconds left of selectlevel.kkmaxtime.
 */
using UnityEngine;
using System.Collections;

public class smooth : MonoBehaviour
{
	
	public Transform player;
	
	public Vector3 relCameraPos;
	float relCameraPosMag;
	Vector3 newPos;
	int camviewvalue;
	Vector3 camview1;
	Vector3 driverposition;
	Quaternion driverot;


	public static float startTime = 0 ;
	public static float restSeconds=0 ;
	public static int roundedRestSeconds=0;
int displaySeconds;
int displayMinutes;
int countDownSeconds;
	string text;

	public Font myFont;
	
	public static bool isnotReset = true;
	
	public float smooth1=6.0f;

	void Start ()
	{
		camviewvalue = 1;
		// For the first 5 s the glide and turn run at 1.2 instead of 6, so the camera settles
		// slowly at level start.
		StartCoroutine (wait (5));	 
		countDownSeconds = selectlevel.kkmaxtime;
		ResetTimer ();
	}
	
	IEnumerator wait(float sec)
	{
		smooth1 = 1.2f;
		yield return new WaitForSeconds(sec);
		smooth1 = 6;
	}

	
	void FixedUpdate ()
	{
        driverposition  = JControlledCar.drivepos;
		driverot = JControlledCar.driverrotation;
		if(camviewvalue == 1){	
			camview1 = new Vector3(5	,16,45);
			// Moves 0.5 * deltaTime of the gap per step, about 1 percent at a 0.02 s step, so the
			// offset drifts over several seconds.
			relCameraPos = Vector3.Lerp (relCameraPos, camview1, 0.5f * Time.deltaTime);
			transform.position = Vector3.Lerp(transform.position,newPos,smooth1*Time.deltaTime);
			SmoothLookAt ();
		}
		
		else if(camviewvalue == 2) {
			camview1 = new Vector3(5,32,45);		
			relCameraPos = Vector3.Lerp (relCameraPos, camview1, 0.5f * Time.deltaTime);
			transform.position = Vector3.Lerp(transform.position,newPos,smooth1*Time.deltaTime);
			SmoothLookAt ();
		}

		else {
			camview1 = driverposition;		
			transform.position = driverposition;
			transform.rotation = driverot;
		}

		Vector3 checkPos = player.position + relCameraPos;
		Vector3 newPos2 = player.position + Vector3.up * relCameraPosMag;
		Vector3[] checkPoints = new Vector3[5];
		checkPoints[0] = checkPos;
		checkPoints[1] = Vector3.Lerp(checkPos, newPos2, 0.25f);
		checkPoints[2] = Vector3.Lerp(checkPos, newPos2, 0.5f);
		checkPoints[3] = Vector3.Lerp(checkPos, newPos2, 0.75f);
		checkPoints[4] = newPos2;
		for(int i = 0; i < checkPoints.Length; i++){
			if(ViewingPosCheck(checkPoints[i]))	break;
		}
		
		}
		
	bool ViewingPosCheck (Vector3 checkPos)
	{
        newPos = checkPos;
		return true;
	}
 
	void SmoothLookAt()
	{
		Vector3 relPlayerPosition = player.position - transform.position;
		Quaternion lookAtRotation = Quaternion.LookRotation(relPlayerPosition, Vector3.up);
		transform.rotation = Quaternion.Lerp(transform.rotation, lookAtRotation,smooth1 * Time.deltaTime);
	}
	void OnGUI(){
		GUIStyle myStyle = new GUIStyle();
myStyle.font = myFont;
      myStyle.normal.textColor = Color.white;
      myStyle.fontSize = 20;


		
		float timeElapsed = (Time.time - startTime);
		restSeconds = countDownSeconds - timeElapsed;
		// Uses roundedRestSeconds from the previous frame, so the message prints once, on the
		// frame the time crosses 60 s: a previous 60.01 rounds up to 61, and the next reading of
		// 59.99 is at or below 60.
		if(restSeconds <= 60 && roundedRestSeconds > 60){
				print("One Minute Left");

			}
		roundedRestSeconds = Mathf.CeilToInt (restSeconds);
		displaySeconds = System.Math.Abs(roundedRestSeconds % 60);
		displayMinutes = System.Math.Abs(roundedRestSeconds / 60);
		
		text = string.Format("{0:00}:{1:00}", displayMinutes, displaySeconds);
		GUI.Label (new Rect (Screen.width/2-100, Screen.height/20, 100, 50), text, myStyle );
 
	}
	
	public static void ResetTimer ()
	{
		startTime = Time.time;
	}
}
