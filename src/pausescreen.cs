/*
 * Runs the pause menu. Start finds the board and four button textures by name, scales them from a
 * 1280x800 layout to the current screen and places them in viewport coordinates. Update hit-tests
 * each left click against the buttons: retry reloads the current scene, close resumes play and
 * hides the menu, the store button opens a store search, and home loads the Loading1 scene aimed
 * at the menu. The retry, close and home paths reset the global time scale to 1 and set the audio
 * volume from mute.mute1.
 */
using UnityEngine;

public class pausescreen : MonoBehaviour {


	GUITexture menuBg;
	GUITexture audioBtn;
	GUITexture resetBtn;
	GUITexture homeBtn;
	GUITexture mGamesBtn;
	GUITexture closeBtn;
	
	float zval;
	float xval;
	float xdashval;
	float ydashval;
	float buttonwidth;
	float buttonheight;
	float pageres;
	float minscreen;
	
	float buildTextureWidth = 1280;
	float buildTextureHeight = 800;
	
	
	public string levelName;
	private bool mgamesclicked;
	
	
	public Color selectedOverColor;
	void Start () {
		// Stored so that retry can reload whichever scene holds this menu.
		levelName = Application.loadedLevelName;
		
		menuBg = GameObject.Find ("Board1").guiTexture;
		
		GuiTextureResizer (menuBg, 625.8f, 379.6f);
		
		menuBg.transform.position = new Vector3 (0.25f, 0.3f, 1f);
		
		resetBtn = GameObject.Find ("Retry1").guiTexture;
		GuiTextureResizer (resetBtn, 100.8f, 100.8f);
		// A larger z draws above the board, which sits at z 1.
		resetBtn.transform.position = new Vector3(0.46f,0.47f,3f);
		
		mGamesBtn = GameObject.Find ("moregame1").guiTexture;
		GuiTextureResizer (mGamesBtn, 100.8f, 100.8f);
		mGamesBtn.transform.position = new Vector3(0.59f,0.47f,3f);
		
		homeBtn = GameObject.Find ("home1").guiTexture;
		GuiTextureResizer (homeBtn, 100.8f, 100.8f);
		homeBtn.transform.position = new Vector3(0.33f,0.47f,3f);
		
		closeBtn = GameObject.Find ("Close").guiTexture;
		GuiTextureResizer (closeBtn, 67.200005f, 67.200005f);
		closeBtn.transform.position = new Vector3(0.7f,0.69f,3f);
		
	}
	
	void Update () {
		if (Input.GetMouseButtonDown (0)) {
			MovementControl (Input.mousePosition);
		}
		
	}
	
	void MovementControl (Vector2 position)
	{
		
		
		if (resetBtn.GetScreenRect ().Contains (position)) {
			Sounds_Script.myScript.Sound_Button.audio.Play();

			// The load completes later in the frame, so the resets below still run; time scale and
			// listener volume are global and carry into the reloaded scene.
			Application.LoadLevel (levelName);	
			
			Time.timeScale = 1;
			if(!mute.mute1){
				AudioListener.volume = 1;
			}
			else{
				AudioListener.volume = 0;
			}
			JControlledCar.ispaused = false;	
			
		}
		
		if (closeBtn.GetScreenRect ().Contains (position)) {
			
			JControlledCar.gamepause = false;
			JControlledCar.pausesymbol.gameObject.SetActive (true);
			JControlledCar.camsymbol.gameObject.SetActive (true); 

			JControlledCar.healthBar.SetActive(true);
			JControlledCar.disableLoadDrag = true;
			Time.timeScale = 1;
			// Deactivating this object stops its Update, so no further clicks are read until the
			// menu is shown again.
			this.gameObject.SetActive (false);	
			if(!mute.mute1){
				AudioListener.volume = 1;
			}
			else{
				AudioListener.volume = 0;
			}
			JControlledCar.ispaused = false;
			multitouch.controls.SetActive(true);
			print ("CloseButtonPressed");
		}
		
		
		if (mGamesBtn.GetScreenRect ().Contains (position)) {
			print("mGamesBtn");
			Application.OpenURL("market://search?q=pub:Sample Studio");
			Sounds_Script.myScript.Sound_Button.audio.Play();
			
			JControlledCar.gamepause = false;
			mgamesclicked = true;
		}
		
		if (homeBtn.GetScreenRect ().Contains (position)) {
			
			Sounds_Script.myScript.Sound_Button.audio.Play();
			MenuManager.disableClick = false;
			MenuManager.level = 0;
			
			Time.timeScale = 1;
			// Set before the load so that it is in place when the Loading1 scene starts.
			Loading1.levelName = "MenuManager";
			Application.LoadLevel("Loading1");
			
			if(!mute.mute1){
				AudioListener.volume = 1;
			}
			else{
				AudioListener.volume = 0;
			}
			JControlledCar.ispaused = false;
			
		}
	}
	
	/// <summary>
	/// Scales a size given for the 1280x800 layout to the screen on each axis separately: 100.8 on
	/// a 1920x1080 screen gives 151.2 by 136.08.
	/// </summary>
	void GuiTextureResizer (GUITexture guiTextureName, float textureWidth, float textureHeight)
	{
		
		guiTextureName.pixelInset = new Rect (0, 0, Screen.width*(textureWidth/buildTextureWidth), Screen.height*(textureHeight/buildTextureHeight));
		
	}
	
}
