/*
 * Moves a gear texture between offset positions by reading drags on this object. OnMouseDown
 * stores the press point, OnMouseUp the release point, and Update turns their difference into a
 * new pixelInset.
 */
using UnityEngine;

public class swipe : MonoBehaviour {
	
	
	public GUITexture gear;
	bool isclicked;
	private Vector2 pos1;
	private Vector2 pos2;
	bool isdown;
	bool isright;
	bool isup;	
		
		void Awake()
		{
			gear.pixelInset = new Rect(0, -gear.pixelInset.height+0.1f, Screen.width/10, Screen.width/10);
		}
		void Update()
		{
			// A drag counts past 80 pixels. pos1 and pos2 persist after release, so the layout is
			// reapplied every frame until the next press zeroes the difference. isup blocks
			// sideways moves and isright blocks vertical ones.
			if (pos1.x - pos2.x > 80 && !isup)
			{
				print("left swipe");
				gear.pixelInset = new Rect(-gear.pixelInset.height/18, -gear.pixelInset.height/1.5f, Screen.width/10, Screen.width/10);
				isright = false;
			}
			
			if(pos1.x - pos2.x < -80 && !isup)
			{
				print("right");
				gear.pixelInset = new Rect(gear.pixelInset.height/1, -gear.pixelInset.height/1.5f, Screen.width/10, Screen.width/10);
				isright = true;
			}
			if (pos1.y - pos2.y > 80 && !isright)
			{
				print("down swipe");
				gear.pixelInset = new Rect(0, -gear.pixelInset.height/1.5f, Screen.width/10, Screen.width/10);
				isdown = true;
				isup = false;
			}
			if (pos1.y - pos2.y < -80 && !isright)
			{
				print("up");
				gear.pixelInset = new Rect(0, gear.pixelInset.height/1, Screen.width/10, Screen.width/10);
				isup = true;
				isdown = false;
			}
			print(" isdown "+  isdown + " isup " + isup + " isright " + isright);
		}
		void OnMouseDown()
		{
			isclicked = true;			
			pos1 = Input.mousePosition;
			pos2 = Input.mousePosition;
		}
		void OnMouseUp()
		{
			isclicked = false;
			
			pos2 = Input.mousePosition;
			
			
		}
}
