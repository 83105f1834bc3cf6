/*
 * Drives a truck selection scene. Start finds scene objects, sizes the share button, turns the
 * unlocked level count into per-truck "true" flags in PlayerPrefs, then calls checkBikesLockStatus
 * to hide lock overlays for trucks already unlocked. Each left click casts a ray from the main
 * camera, and a hit on an unlocked truck stores its name in the static selectedbike before
 * goToOtherLevel runs. Start must write the flags before checkBikesLockStatus reads them.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class selectedBikeData : MonoBehaviour {
	
	/// <summary>
	/// Holds the chosen truck's object name, such as "truck3", for other scripts to read.
	/// </summary>
	public static string selectedbike;

	GameObject basecircle2;
	
	GUITexture flightdetails;
	 
	/// <summary>
	/// Set to the running instance in Start.
	/// </summary>
	public static selectedBikeData mee;
	RaycastHit hit = new RaycastHit();
	
	Ray ray = new Ray();
	
	static GUITexture fbShareButton;
	
	GUITexture lockTex2;
	
	GameObject fiveUnlock;
	GameObject sevenUnlock;
	GameObject eightUnlock;
	GameObject nineUnlock;
	int bikesUnlocked;
	
	/// <summary>
	/// When true, the next selection clears this flag and stays in this scene instead of loading a
	/// level.
	/// </summary>
	public static bool cameFromLevelCompeter;
	
	// Use this for initialization
	void Start () {
		
		SelectCar.clickCount=0;
        
		mee = this;
	  basecircle2 = GameObject.Find ("basecircle");
		
		fiveUnlock = GameObject.Find("5Unlock");
		sevenUnlock = GameObject.Find("7Unlock");
		eightUnlock = GameObject.Find("8Unlock");
		nineUnlock = GameObject.Find ("9Unlock");
		fbShareButton = GameObject.Find("fbshare").guiTexture;
		fbShareButton.pixelInset = new Rect(0,0,Screen.width/3.17f,Screen.width/10.54f);
		
		// Thresholds are strict, so a LevelsUnlocked value of 6 unlocks trucks 3 and 4, while
		// truck 5 needs at least 8.
		if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>3)
		{
			PlayerPrefs.SetString(gameEnum.Truck3UnLocked,"true");
		}
		if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>5)
		{
			PlayerPrefs.SetString(gameEnum.Truck4UnLocked,"true");
		}
		if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>7)
		{
			PlayerPrefs.SetString(gameEnum.Truck5UnLocked,"true");
		}
		checkBikesLockStatus();
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown(0)) {
			ray = Camera.main.ScreenPointToRay(Input.mousePosition);
					
					// Only colliders within 20 units are hit. truck1 needs no flag, while the
					// other trucks also need their stored flag to equal "true".
					if (Physics.Raycast(ray, out hit, 20)) {
						print(hit.transform.name);
						if(hit.transform.name=="truck1")
						{
						selectedbike="truck1";
						goToOtherLevel();
						}
						
						if(hit.transform.name=="truck2" && PlayerPrefs.GetString(gameEnum.Truck2UnLocked)=="true")
						{
						selectedbike="truck2";
						goToOtherLevel();
						}
						
						if(hit.transform.name=="truck3" && PlayerPrefs.GetString(gameEnum.Truck3UnLocked)=="true")
						{
						selectedbike="truck3";
						goToOtherLevel();
						}
						
						if(hit.transform.name=="truck4" && PlayerPrefs.GetString(gameEnum.Truck4UnLocked)=="true")
						{
						selectedbike="truck4";
						goToOtherLevel();
						}
						
						if(hit.transform.name=="truck5" && PlayerPrefs.GetString(gameEnum.Truck5UnLocked)=="true")
						{
						selectedbike="truck5";
						goToOtherLevel();
						}
						
						print(hit.transform.name+"hit.transform.name");
							
						// This test runs on every click that hits any collider, whatever object
						// was hit.
						if(lockTex2.guiTexture.HitTest (Input.mousePosition)){
							print ("now Share on FB");
						}
		}
	}
		
	}
	
	
	/// <summary>
	/// A set cameFromLevelCompeter flag cancels exactly one scene load.
	/// </summary>
	void goToOtherLevel()
	{
	if(cameFromLevelCompeter){
	cameFromLevelCompeter = false;
	}else{
		// The level name is passed to the Loading scene through a static field, since that scene
		// replaces this one.
		Loading.levelName=selectlevel.kklevelname;
		Application.LoadLevel("Loading");
		}
	}

	public void checkBikesLockStatus()
	{
		lockTex2 = GameObject.Find("fbshare").guiTexture;

		GameObject truck3lock = GameObject.Find("truck3lock");
		// The width and height come from Screen.width divided by the values this call leaves in
		// ydashval and zval, so lock sizes follow the screen width.
		guiControl.buttoncalculations(truck3lock.gameObject.guiTexture.pixelInset.width,truck3lock.gameObject.guiTexture.pixelInset.height,1280f,480f);
		truck3lock.guiTexture.pixelInset = new Rect(0,0,Screen.width/guiControl.ydashval,Screen.width/guiControl.zval);

		GameObject truck4lock = GameObject.Find("truck4lock");
		guiControl.buttoncalculations(truck4lock.gameObject.guiTexture.pixelInset.width,truck4lock.gameObject.guiTexture.pixelInset.height,1280f,480f);
		truck4lock.guiTexture.pixelInset = new Rect(0,0,Screen.width/guiControl.ydashval,Screen.width/guiControl.zval);

		GameObject truck5lock = GameObject.Find("truck5lock");
		guiControl.buttoncalculations(truck5lock.gameObject.guiTexture.pixelInset.width,truck5lock.gameObject.guiTexture.pixelInset.height,1280f,480f);
		truck5lock.guiTexture.pixelInset = new Rect(0,0,Screen.width/guiControl.ydashval,Screen.width/guiControl.zval);

		GameObject levelnolock3 = GameObject.Find("L3");

		GameObject levelnolock4 = GameObject.Find("L4");

		GameObject levelnolock5 = GameObject.Find("L5");

		// The coroutine's effect comes three seconds later, so the Truck2 check below still sees
		// the earlier flag value.
		StartCoroutine(waitforgplusclicked());
		if(PlayerPrefs.GetString(gameEnum.Truck2UnLocked)=="true" && lockTex2.gameObject.activeInHierarchy)
		{
			lockTex2.gameObject.SetActive(false);
		}

		// Each lock and its matching level label are hidden together, and only while they are
		// still active.
		if(PlayerPrefs.GetString(gameEnum.Truck3UnLocked)=="true" && truck3lock.gameObject.activeInHierarchy)
		{
			truck3lock.SetActive(false);
			levelnolock3.SetActive(false);
		}

		if(PlayerPrefs.GetString(gameEnum.Truck4UnLocked)=="true" && truck4lock.gameObject.activeInHierarchy)
		{
			truck4lock.SetActive(false);
			levelnolock4.SetActive(false);
		}
		
		if(PlayerPrefs.GetString(gameEnum.Truck5UnLocked)=="true" && truck5lock.gameObject.activeInHierarchy)
		{
			truck5lock.SetActive(false);
			levelnolock5.SetActive(false);
		}
		
		print ("Status"+ gameEnum.Truck2UnLocked + gameEnum.Truck3UnLocked+ gameEnum.Truck3UnLocked+ gameEnum.Truck4UnLocked);
		
	}
	void movementcontrol(Vector2 position)
	{
		if(fbShareButton.GetScreenRect().Contains(position) && fbShareButton.gameObject.activeInHierarchy)
		{
		}
	}
	
	/// <summary>
	/// After three seconds it stores Truck2 as unlocked and hides the share button.
	/// </summary>
	IEnumerator waitforgplusclicked()
	{
		yield return new WaitForSeconds(3f);
		PlayerPrefs.SetString(gameEnum.Truck2UnLocked,"true");
		fbShareButton.gameObject.SetActive(false);
	}
	/// <summary>
	/// Static so callers need no instance. It works only after Start has assigned fbShareButton.
	/// </summary>
	public static void unlockShareBike()
	{
		print ("unity google fbcliked before");
		fbShareButton.gameObject.SetActive(false);
		print("unity google fbclicked after");
	}
}
