/*
 * Builds the world-selection screen. Start sizes each named GUITexture from the screen size, fades
 * in the background and title, tweens the elements to their target heights, then hides locks for
 * worlds already earned. While the mouse is held, Update passes its position to MovementControl,
 * which loads the scene for the button under it or opens the more-games link. world2 and world3
 * need LevelsUnlocked values of 6 and 11, both for hiding their locks and for accepting a press.
 */
using UnityEngine;

public class worldselection : MonoBehaviour {
	/// <summary>
	/// Only each vector's y is passed to MoveTo, so each element's x and z stay as placed in the
	/// scene.
	/// </summary>
	Vector3 _titlePos = new Vector3 (0.12f, 0.79f, 1);	
	Vector3 _lvlconboxpos = new Vector3 (0.01f, 0.079f, 1);
	Vector3 _homepos = new Vector3 (0.3f, 0.06f, 1);
	Vector3 _mgamespos = new Vector3 (0.37f, 0.06f, 1);
	Vector3 _nextpos = new Vector3 (0.44f, 0.075f, 1);
	Vector3 _fbpos = new Vector3 (0.15f, 0.06f, 1);
	Vector3 _lvlcomtxtpos = new Vector3 (0.15f, 0.67f, 1);
	Vector3 _lvltxtpos = new Vector3 (0.06f, 0.83f, 1);
	Vector3 _lboardpos = new Vector3 (0.01f, 0.0f, 1);
	Vector3 _googlepos = new Vector3 (0.632f, 0.09f, 1);
	Vector3 _achpos = new Vector3 (0.1f, 0.0f, 1);
	Vector3 _brshpos = new Vector3 (0.2f, 0.2f, 1);
	Vector3 _world1pos = new Vector3 (0.23f, 0.38f, 1);
	Vector3 _world2pos = new Vector3 (0.23f, 0.1f, 1);
	Vector3 _world3pos = new Vector3 (0.23f, 0.38f, 1);
	Vector3 _lock2pos = new Vector3 (0.23f, 0.25f, 1);
	Vector3 _lock3pos = new Vector3 (0.23f, 0.5f, 1);
	GUITexture background;
	GUITexture brsh;
	GUITexture lboard;
	GUITexture google;
	GUITexture achiev;
	GUITexture home;
	GUITexture lvlcomtext;
	GUITexture lvlcombox;
	GUITexture next;
	GUITexture title;
	GUITexture mgames;
	GUITexture fb;
	GUITexture lvltext;
	GUITexture world1;
	GUITexture world3;
	GUITexture world2;
	GUITexture lock2;
	GUITexture lock3;
	int nextlevel;
	/// <summary>
	/// Set when the link opens and cleared by Update once the mouse button is released.
	/// </summary>
	bool mgamesclicked;
	
	void Start () {
		
		// Each Find needs an active object of that name with a GUITexture. The insets start at
		// 0,0, so the transform position alone places each element.
		background = GameObject.Find("BG").guiTexture;					
		background.pixelInset = new Rect(0, 0, Screen.width, Screen.height);
		
		brsh = GameObject.Find("completetext").guiTexture;
		brsh.pixelInset = new Rect(0, 0,(Screen.width/1.75f) , Screen.height/2);
		
		title = GameObject.Find("title").guiTexture;
		title.pixelInset = new Rect(0, 0,( Screen.width/4 ), Screen.height/10);
		
		home = GameObject.Find("home").guiTexture;
		// home and mgames are sized from the width alone, so they stay square on any aspect ratio;
		// on a 1280-wide screen each is 106 px.
		home.pixelInset = new Rect(0, 0, Screen.width/12, Screen.width/12);
			
		mgames = GameObject.Find("mgames").guiTexture;
		mgames.pixelInset = new Rect(0, 0, Screen.width/12, Screen.width/12);	
		
		fb = GameObject.Find("facebook").guiTexture;
		fb.pixelInset = new Rect(0, 0, Screen.width/5, Screen.height/8);
		
		lvlcombox = GameObject.Find("innerbox").guiTexture;
		lvlcombox.pixelInset = new Rect(0, 0,( Screen.width/1.35f ),( Screen.height/1.1f ));	
		
		lvlcomtext = GameObject.Find("lvltext").guiTexture;
		lvlcomtext.pixelInset = new Rect(0, 0,( Screen.width/2.5f ),( Screen.width/6 ));
		
		lvltext = GameObject.Find("leveltext").guiTexture;
		lvltext.pixelInset = new Rect(0, 0,( Screen.width/2.9f ), Screen.height/5.5f);
		
		lboard = GameObject.Find("lBorad").guiTexture;
		lboard.pixelInset = new Rect(0, 0, (Screen.width/13) ,(Screen.width /7.5f) );	
		
		google = GameObject.Find("google").guiTexture;
		google.pixelInset = new Rect(0, 0, Screen.width/5,( Screen.width/12 ));	
		
		achiev = GameObject.Find("Achievements").guiTexture;
		achiev.pixelInset = new Rect(0, 0, (Screen.width /13) ,(Screen.width /7.5f) );	
		
		world1 = GameObject.Find("world1").guiTexture;
		world1.pixelInset = new Rect(0, 0, (Screen.width/3) ,(Screen.width /3.75f) );
		
		world2 = GameObject.Find("world2").guiTexture;
		world2.pixelInset = new Rect(0, 0, (Screen.width/3) ,(Screen.width /4) );
		
		world3 = GameObject.Find("world3").guiTexture;
		world3.pixelInset = new Rect(0, 0, (Screen.width/3) ,(Screen.width /4) );
		
		lock2 = GameObject.Find("lock2").guiTexture;
		lock2.pixelInset = new Rect(0, 0, (Screen.width/10) ,(Screen.width /10) );
		
		lock3 = GameObject.Find("lock3").guiTexture;
		lock3.pixelInset = new Rect(0, 0, (Screen.width/10) ,(Screen.width /10) );
		
		// Most elements wait 1 s, which lets the title's 1 s elastic scale and drop finish first.
		// The worlds and locks then take 0.75 s and mgames 1 s.
		iTween.FadeTo( background.gameObject ,iTween.Hash( "alpha",1 , "time",0.5,"delay",0,"easetype","easeincubic") );		
		iTween.FadeTo( title.gameObject ,iTween.Hash( "alpha",1 , "time",1,"delay",0.2,"easetype", "easeincubic") );
			
		iTween.ScaleTo(title.gameObject, iTween.Hash( "x", 0.1, "y",0.1 , "time",1,"delay",0 ,"easetype", iTween.EaseType.easeOutElastic)); 				
		iTween.MoveTo( title.gameObject, iTween.Hash( "y", _titlePos.y,"time",1,"delay",0,"easetype",iTween.EaseType.easeOutElastic ) );
		iTween.MoveTo( lvlcombox.gameObject, iTween.Hash( "y", _lvlconboxpos.y,"time",0.5,"delay",1,"easetype",iTween.EaseType.easeOutQuint ) );		
		iTween.MoveTo( home.gameObject, iTween.Hash( "y", _homepos.y,"time",0.5,"delay",1,"easetype",iTween.EaseType.easeOutQuint ) );						
		iTween.MoveTo( mgames.gameObject, iTween.Hash( "y", _mgamespos.y,"time",1,"delay",1,"easetype",iTween.EaseType.easeOutQuint ) );
		iTween.MoveTo( fb.gameObject, iTween.Hash( "y", _fbpos.y,"time",0.5,"delay",1,"easetype",iTween.EaseType.easeOutQuint ) );
		iTween.MoveTo( lvlcomtext.gameObject, iTween.Hash( "y",_lvlcomtxtpos.y,"time",0.5,"delay",1,"easetype",iTween.EaseType.easeOutQuint ) );		
		iTween.MoveTo( lvltext.gameObject, iTween.Hash( "y",_lvltxtpos.y,"time",0.5,"delay",1,"easetype",iTween.EaseType.easeOutQuint ) );

		iTween.MoveTo( lboard.gameObject, iTween.Hash( "y",_lboardpos.y,"time",0.5,"delay",1,"easetype",iTween.EaseType.easeOutQuint ) );
		iTween.MoveTo( google.gameObject, iTween.Hash( "y",_googlepos.y,"time",0.5,"delay",1,"easetype",iTween.EaseType.easeOutQuint ) );
		iTween.MoveTo( achiev.gameObject, iTween.Hash( "y", _achpos.y,"time",0.5,"delay",1,"easetype",iTween.EaseType.easeOutQuint ) );
		iTween.MoveTo( brsh.gameObject, iTween.Hash( "y",_brshpos.y,"time",0.5,"delay",1,"easetype",iTween.EaseType.easeOutQuint ) );
		
		iTween.MoveTo( world1.gameObject, iTween.Hash( "y", _world1pos.y,"time",0.75,"delay",1,"easetype",iTween.EaseType.easeOutQuint ) );
		iTween.MoveTo( world2.gameObject, iTween.Hash( "y",_world2pos.y,"time",0.75,"delay",1,"easetype",iTween.EaseType.easeOutQuint ) );
		iTween.MoveTo( world3.gameObject, iTween.Hash( "y",_world3pos.y,"time",0.75,"delay",1,"easetype",iTween.EaseType.easeOutQuint ) );
		iTween.MoveTo( lock2.gameObject, iTween.Hash( "y",_lock2pos.y,"time",0.75,"delay",1,"easetype",iTween.EaseType.easeOutQuint ) );
		iTween.MoveTo( lock3.gameObject, iTween.Hash( "y",_lock3pos.y,"time",0.75,"delay",1,"easetype",iTween.EaseType.easeOutQuint ) );
		checkLocks();
		}
	
	void Update ()
	{
		// Runs on every frame the button is held, not only on the first press, so a held finger on
		// a button loads its scene; more games opens once a press.
		if(Input.GetMouseButton(0))
		{
			MovementControl(Input.mousePosition);  
		}	
		else mgamesclicked = false;
	}
	
	void OnGUI () {
			
	}	
		
	/// <summary>
	/// Each rectangle is tested in turn with no early return. world1 needs no unlock, and GetInt
	/// returns 0 for an unsaved key, so a fresh install can enter only world1.
	/// </summary>
	void MovementControl(Vector2 position)
	{					
		if(home.GetScreenRect().Contains(position))
		{		
			Application.LoadLevel("controlspage");
		}
		if(world1.GetScreenRect().Contains(position))
		{		
			
			Application.LoadLevel("world1");
		}
		if(world2.GetScreenRect().Contains(position) && PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) >= 6)
		{		
			Application.LoadLevel("world2");
		}
		if(world3.GetScreenRect().Contains(position) && PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) >= 11)
		{		
			Application.LoadLevel("world3");
		}		
		if(mgames.GetScreenRect().Contains(position)&& !mgamesclicked)
		{						
			Application.OpenURL("http://moregames.example/mg/indexunity.php");
			mgamesclicked = true;
		}		
	}	
	/// <summary>
	/// Uses the same thresholds as MovementControl: a saved 7 hides lock2 but not lock3. Locks that
	/// are already inactive are skipped.
	/// </summary>
	void checkLocks()
	{			
		
		if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) >= 6 && lock2.gameObject.activeInHierarchy)
		{		 
			lock2.gameObject.SetActive(false);
		}
		if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) >= 11 && lock3.gameObject.activeInHierarchy)
		{		 
			lock3.gameObject.SetActive(false);
		}		
	}
	
	
	
}
