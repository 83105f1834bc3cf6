/*
 * Draws a touch steering wheel and keeps its angle in the static wheelAngle, which GetAngle also
 * returns. A touch that begins inside the wheel rect claims it by finger id. While the wheel is
 * held, the change in that finger's angle around the centre each frame is added to wheelAngle,
 * clamped to ±400 degrees. Once released, the wheel returns to 0 at 220 degrees per second. OnGUI
 * draws the texture rotated by the angle while multitouch.controls is active.
 */
using UnityEngine;
using System;

public class steerworking : MonoBehaviour {

	public Texture2D wheelTexture;
	
	public static float wheelAngle;
	
	public float wheelSize = 128;
	
	public Vector2 deltaPivot = Vector2.zero;
	
	private float wheelFreeSpeed = 220; 
	
	private float maximumAngle = 400;
	private bool wheelBeingHeld;
	
	private int touchId = -1;
	private Rect wheelPosition;
	
	private Vector2 wheelCenter;
	private float wheelTempAngle;
	private Vector2 touchPosition;
	
	// Use this for initialization
	void Start () {

		wheelBeingHeld = false;
		wheelPosition = new Rect(Screen.width/16,Screen.height/1.7f, Screen.width/4.5f, Screen.width/4.5f);
		// The rect is in GUI coordinates with y down, and the centre is in touch coordinates with
		// y up. On a 1280x720 screen the rect sits at (80, 423.5) with size 284.4, so the centre
		// is (222.2, 154.3).
		wheelCenter = new Vector2(wheelPosition.x + wheelPosition.width*0.5f, Screen.height - wheelPosition.y - wheelPosition.height*0.5f);
		wheelAngle = 0;
	}
	
	//Get wheelAngle variable for Our car Script.
	
	public float GetAngle(){
		return wheelAngle;		
	}

	// Update is called once per frame
	void Update () {
		
		Input.multiTouchEnabled = true;
		if(wheelBeingHeld){
			foreach(Touch touch in Input.touches){
				if(touch.fingerId == touchId)
				{
					touchPosition = touch.position;
					
					if(touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled){
						wheelBeingHeld = false;
					}
				}
			}
			
			// Vector2.Angle is unsigned, 0 to 180 from straight up, so the side of the centre
			// decides the sign: moving from 30 to 40 degrees on the right subtracts 10.
			float tempAngle2 = Vector2.Angle(Vector2.up, touchPosition - wheelCenter);
			
			// Near the centre a small move swings the angle sharply, so moves within 20 pixels are
			// ignored.
			if(Vector2.Distance(touchPosition, wheelCenter) > 20){
				
				
				if(touchPosition.x > wheelCenter.x){
					wheelAngle -= tempAngle2 - wheelTempAngle;
					
				}else{
					wheelAngle += tempAngle2 - wheelTempAngle;
					
				}
				
			}
			if(wheelAngle > maximumAngle){
				wheelAngle = maximumAngle;
			}else if(wheelAngle <-maximumAngle){
				wheelAngle = -maximumAngle;
			}
			
			wheelTempAngle = tempAngle2;
			
			
		}
		
		else{
			foreach(Touch touch in Input.touches){
				if(touch.phase == TouchPhase.Began){
					// The touch y is flipped to test it against the GUI-space rect.
					if(wheelPosition.Contains(new Vector2(touch.position.x,Screen.height - touch.position.y))){
						wheelBeingHeld = true;
						wheelTempAngle = Vector2.Angle(Vector2.up, touch.position - wheelCenter);
						touchId = touch.fingerId;
						
					}
				}
			}
			
			if(!Mathf.Approximately(0, wheelAngle)){
				float deltaAngle = wheelFreeSpeed*Time.deltaTime;
				
				// When one step would pass zero, the wheel is set to 0 instead: at 220 and a 0.016
				// s frame the step is 3.52, so an angle of 2 snaps to 0.
				if(Mathf.Abs(deltaAngle) > Mathf.Abs(wheelAngle)){
					wheelAngle = 0;	
				}else if(wheelAngle > 0){
					wheelAngle -= deltaAngle;
				}else{
					wheelAngle += deltaAngle;
				}	
			}
		}
	}
	
	void OnGUI() {
		if(multitouch.controls.activeInHierarchy) {
	     Matrix4x4 matrixBackup = GUI.matrix;		
			// Rotating by the negative angle turns the drawn wheel clockwise as dragging on the
			// right lowers wheelAngle; the saved matrix is restored afterwards so that later GUI
			// draws are not rotated.
			GUIUtility.RotateAroundPivot(-wheelAngle, wheelPosition.center+deltaPivot);
			
			GUI.DrawTexture(wheelPosition,wheelTexture);
	
			GUI.matrix = matrixBackup;
		}
		
	}
}
