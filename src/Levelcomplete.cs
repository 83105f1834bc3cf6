/*
 * Runs the level-complete screen: on start it rates the finish time, adds the earned points to
 * saved totals, raises the saved unlock level, sizes the GUITexture buttons to the screen and
 * slides them in with iTween. showRating must run before the score is saved, because it sets
 * levelscore and timebonus. After that, Update sends each mouse press to MovementControl, which
 * picks the scene to load. OnGUI draws the time labels once a 2-second coroutine sets dispscore.
 */
using System;
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

public class Levelcomplete : MonoBehaviour
{
//---guitexture declaration--
	private GUITexture background;
	private GUITexture lboard;
	private GUITexture achiev;
	private GUITexture home;
	private GUITexture retry;
	private GUITexture next;
	private GUITexture title;
	private GUITexture mgames;
	private GUITexture fb;
	private GUITexture lvltext;
	private GUITexture star1;
	private GUITexture star2;
	private GUITexture star3;
	private GUITexture notSignedIn;
	public Texture2D GsignedIn;
	//----------------------------

//--other declaration--
	int nextlevel;
	private float zval;
	private float xval;
	private float xdashval;
	private float ydashval;

	private float buttonwidth;
	private float buttonheight;

	private float pageres;
	private float minscreen;

	private bool rateUsclicked;
	private bool mgamesclicked;
//--pos vector,bool declaration--	
	
	private Vector3 _backgroundpos=new Vector3 (-0.03f, 0, 0f);
	private Vector3 _titlePos = new Vector3 (0.12f, 0.79f, 1f);
	private Vector3 _lvlconboxpos = new Vector3 (0.01f, 0.079f, 1f);
	private Vector3 _nextpos=new Vector3 (0.76f, 0.68f, 1f);
	private Vector3 _homepos=new Vector3 (0.76f, 0.32f, 1f);
	private Vector3 _mgamespos=new Vector3 (0.75f, 0.15f, 1f);
	private Vector3 _retrypos=new Vector3 (0.76f, 0.5f, 1f);
	private Vector3 _fbpos=new Vector3 (0.31f, 0.09f, 1f);
	private Vector3 _lvltxtpos=new Vector3 (0.21f, 0.8f, 1f);
	private Vector3 _lboardpos=new Vector3 (0.019f, 0.025f, 1f);
	private Vector3 _achpos=new Vector3 (0.14f, 0.026f, 1f);
	private Vector3 _ratepos=new Vector3 (0.2f, 0.5f, 1f);
	private Vector3 _1starpos=new Vector3 (0.31f, 0.33f, 1f);
	private Vector3 _2starpos=new Vector3 (0.392f, 0.35f, 1f);
	private Vector3 _3starpos=new Vector3 (0.47f, 0.33f, 1f);
	private bool draw1Stars; 
	GUIStyle textStyle = new GUIStyle();
	private string targetTime = "40";

	/// <summary>
	/// xfun, xdashfun, ydashfun and zfun run in order through buttoncalculations and share results
	/// through the xval, xdashval and ydashval fields.
	/// </summary>
	private void xfun(float buttonwidth, float buttonheight){
		xval=buttonwidth/buttonheight;
		
	}
	private void xdashfun(float buttonwidth, float pageres, float minscreen){
		xdashval=buttonwidth*minscreen/pageres;
		
	}
	private void ydashfun(float minscreen, float xdashval){
		ydashval=minscreen/xdashval;
		
	}
	private void zfun(){
		zval=xval*ydashval;
	}

	/// <summary>
	/// Gives ydashval = 1280/w and zval = 1280/h, so minscreen cancels out. Start then sets size =
	/// Screen.width/ydashval by Screen.width/zval, which scales the authored inset by
	/// Screen.width/1280 and keeps its aspect. Example: w=200, h=100 on a 1920-pixel screen gives
	/// xval 2, xdashval 75, ydashval 6.4 and zval 12.8, so the size is 300 by 150. An inset of zero
	/// width or height gives infinite or NaN values.
	/// </summary>
	private void buttoncalculations(float buttonwidth, float buttonheight, float pageres, float minscreen){
		xfun(buttonwidth, buttonheight);
		xdashfun(buttonwidth, pageres, minscreen);
		ydashfun(minscreen, xdashval);
		zfun();
	}
	bool draw2Stars;
	bool draw3Stars;
	private float _totalSecs;
	private int Score;
	public static int levelscore;
	private int timebonus;

	public string medalname;

	public static bool levelcomplete;


	/// <summary>
	/// Order matters here: showRating sets levelscore and timebonus before the Score addition
	/// below. If the time is NaN, no rating branch runs, so timebonus stays 0 and the static
	/// levelscore keeps its old value.
	/// </summary>
	void Start ()
	{
		levelcomplete=true;
		print (JControlledCar.currentlevel+"====curr");
		nextlevel=JControlledCar.currentlevel;

		// Example: finishing level 5 gives unlocklevel 6. If the saved LevelsUnlocked is 4, it
		// becomes 6; if it is already 7, it is left alone.
		unlocklevel=nextlevel;
		unlocklevel++;
		print ("=unlockk==="+unlocklevel);
		showRating();
		PlayerPrefs.SetInt(gameEnum.Score,PlayerPrefs.GetInt(gameEnum.Score)+levelscore+timebonus);

		if(unlocklevel > PlayerPrefs.GetInt(gameEnum.LevelsUnlocked))
		{
			PlayerPrefs.SetInt(gameEnum.LevelsUnlocked,unlocklevel);
		}

		// The background is stretched to the full screen, so the sizes computed on the line after
		// it are not used.
		background=GameObject.Find("BG").guiTexture;
		buttoncalculations (background.gameObject.guiTexture.pixelInset.width,background.gameObject.guiTexture.pixelInset.height, 1280f, 480f);
		background.pixelInset=new Rect(0,0,Screen.width,Screen.height);


	
		// Every button repeats the same lookup-scale-resize step, because ydashval and zval are
		// overwritten on each call and have to be used right away.
		next=GameObject.Find("nextlevel").guiTexture;
		buttoncalculations (next.gameObject.guiTexture.pixelInset.width, next.gameObject.guiTexture.pixelInset.height, 1280f, 480f);
		next.pixelInset = new Rect (0,0, Screen.width/ydashval, Screen.width/zval);
	
		home=GameObject.Find("home").guiTexture;
		buttoncalculations (home.gameObject.guiTexture.pixelInset.width, home.gameObject.guiTexture.pixelInset.height, 1280f, 480f);
		home.pixelInset = new Rect (0,0, Screen.width/ydashval, Screen.width/zval);
	
		mgames=GameObject.Find("mgames").guiTexture;
		buttoncalculations (mgames.gameObject.guiTexture.pixelInset.width, mgames.gameObject.guiTexture.pixelInset.height, 1280f, 480f);
		mgames.pixelInset = new Rect (0, 0, Screen.width/ydashval, Screen.width/zval);
	
		retry=GameObject.Find("retry").guiTexture;
		buttoncalculations (retry.gameObject.guiTexture.pixelInset.width,retry.gameObject.guiTexture.pixelInset.height, 1280f, 480f);
		retry.pixelInset = new Rect (0,0, Screen.width/ydashval, Screen.width/zval);
	
		fb=GameObject.Find("fb").guiTexture;
		buttoncalculations (fb.gameObject.guiTexture.pixelInset.width,fb.gameObject.guiTexture.pixelInset.height, 1280f, 480f);
		fb.pixelInset = new Rect (0,0, Screen.width/ydashval, Screen.width/zval);
	
		lvltext =GameObject.Find("lvltext").guiTexture;
		buttoncalculations(lvltext.gameObject.guiTexture.pixelInset.width,lvltext.gameObject.guiTexture.pixelInset.height, 1280f, 480f);
		lvltext.pixelInset = new Rect (0,0, Screen.width/ydashval, Screen.width/zval);

		lboard=GameObject.Find("lBorad").guiTexture;
		buttoncalculations (lboard.gameObject.guiTexture.pixelInset.width,lboard.gameObject.guiTexture.pixelInset.height, 1280f, 480f);
		lboard.pixelInset = new Rect(0,0, Screen.width/ydashval, Screen.width/zval);
	
		achiev=GameObject.Find("Achievements").guiTexture;
		buttoncalculations (achiev.gameObject.guiTexture.pixelInset.width, achiev.gameObject.guiTexture.pixelInset.height, 1280f, 480f);
		achiev.pixelInset = new Rect (0, 0, Screen.width/ydashval, Screen.width/zval);

		star1 = GameObject.Find("1star").guiTexture;
		buttoncalculations (star1.gameObject.guiTexture.pixelInset.width,star1.gameObject.guiTexture.pixelInset.height, 1280f, 480f);
		star1.pixelInset = new Rect (0, 0, Screen.width/ydashval, Screen.width/zval);

		star2 = GameObject.Find("2star").guiTexture;
		buttoncalculations (star2.gameObject.guiTexture.pixelInset.width,star2.gameObject.guiTexture.pixelInset.height, 1280f, 480f);
		star2.pixelInset = new Rect (0, 0, Screen.width/ydashval, Screen.width/zval);

		star3 = GameObject.Find("3star").guiTexture;
		buttoncalculations (star3.gameObject.guiTexture.pixelInset.width,star3.gameObject.guiTexture.pixelInset.height, 1280f, 480f);
		star3.pixelInset = new Rect (0, 0, Screen.width/ydashval, Screen.width/zval);
	
//-----tweening called here-- its also can be done in Update function--
			
			iTween.MoveTo(home.gameObject,iTween.Hash("z",_homepos.z,"x",_homepos.x,"y",_homepos.y,"time",0.5,"delay",1,"easetype","easeOutQuint"));
			iTween.MoveTo(retry.gameObject,iTween.Hash("z",_retrypos.z,"x",_retrypos.x,"y",_retrypos.y,"time",0.75,"delay",1,"easetype","easeOutQuint"));
			iTween.MoveTo(mgames.gameObject,iTween.Hash("z",_mgamespos.z,"x",_mgamespos.x,"y",_mgamespos.y,"time",1,"delay",1,"easetype","easeOutQuint"));
		iTween.MoveTo(next.gameObject,iTween.Hash("z",_nextpos.z,"x",_nextpos.x,"y",_nextpos.y,"time",1,"delay",1,"easetype","easeOutQuint"));
			iTween.MoveTo(fb.gameObject,iTween.Hash("x",_fbpos.x,"y",_fbpos.y,"time",0.5,"delay",1,"easetype","easeOutQuint"));
			iTween.MoveTo(lvltext.gameObject,iTween.Hash("x",_lvltxtpos.x,"y",_lvltxtpos.y,"z",_lvltxtpos.z,"time",0.5,"delay",1,"easetype","easeOutQuint"));

			iTween.MoveTo(lboard.gameObject,iTween.Hash("z",_lboardpos.z,"x",_lboardpos.x,"y",_lboardpos.y,"time",0.5,"delay",2,"easetype","easeOutQuint"));
			iTween.MoveTo(achiev.gameObject,iTween.Hash("z",_achpos.z,"x",_achpos.x,"y",_achpos.y,"time",0.5,"delay",2.2,"easetype","easeOutQuint","onComplete","loadadd","onCompleteTarget",gameObject));

			// draw1Stars is the fastest rating and animates all three stars with staggered delays
			// for +3000 TotalScore. draw2Stars moves two stars for +2000, and draw3Stars moves one
			// star for +1000.
			if(draw1Stars)
			{
				iTween.FadeTo(star1.gameObject,iTween.Hash("alpha",1,"time",0.3,"delay",0,"easetype","easeincubic"));
				iTween.ScaleTo(star1.gameObject,iTween.Hash("x",0,"y",0,"time",0.5,"delay",0,"easetype","easeIn"));
				iTween.MoveTo(star1.gameObject,iTween.Hash("x",_1starpos.x,"y",_1starpos.y,"z",_1starpos.z,"time",1,"delay",0));

				iTween.FadeTo(star2.gameObject,iTween.Hash("alpha",1,"time",0.3,"delay",0,"easetype","easeincubic"));
				iTween.ScaleTo(star2.gameObject,iTween.Hash("x",0,"y",0,"time",0.5,"delay",0.3,"easetype","easeIn"));
				iTween.MoveTo(star2.gameObject,iTween.Hash("x",_2starpos.x,"y",_2starpos.y,"z",_2starpos.z,"time",1,"delay",0.3));
				
				iTween.FadeTo(star3.gameObject,iTween.Hash("alpha",1,"time",0.3,"delay",0,"easetype","easeincubic"));
				iTween.ScaleTo(star3.gameObject,iTween.Hash("x",0,"y",0,"time",0.5,"delay",0.6,"easetype","easeIn"));
				iTween.MoveTo(star3.gameObject,iTween.Hash("x",_3starpos.x,"y",_3starpos.y,"z",_3starpos.z,"time",1,"delay",0.5));
				PlayerPrefs.SetInt("TotalScore",PlayerPrefs.GetInt("TotalScore")+3000);
			}else if(draw2Stars){
				
				iTween.MoveTo(star1.gameObject,iTween.Hash("x",_1starpos.x,"y",_1starpos.y,"z",_1starpos.z,"time",0.5,"delay",0.5,"easetype","easeOutQuint"));
				iTween.MoveTo(star2.gameObject,iTween.Hash("x",_2starpos.x,"y",_2starpos.y,"z",_2starpos.z,"time",0.5,"delay",0.7,"easetype","easeOutQuint"));
				PlayerPrefs.SetInt("TotalScore",PlayerPrefs.GetInt("TotalScore")+2000);
			}else if(draw3Stars){
				
				iTween.MoveTo(star1.gameObject,iTween.Hash("x",_1starpos.x,"y",_1starpos.y,"z",_1starpos.z,"time",0.5,"delay",0.5,"easetype","easeOutQuint"));
				PlayerPrefs.SetInt("TotalScore",PlayerPrefs.GetInt("TotalScore")+1000);
			}

		if(unlocklevel == 4)
		{
			}
		
		if(unlocklevel == 6)
		{
			}
	}

	void loadadd()
	{
		
	}
	void OnDisable()
	{
		
	}
	
	void Update ()
	{
		//---mouse button touch here function MovementControl called---
				
		if (Input.GetMouseButtonDown(0))
		{
			MovementControl (Input.mousePosition);
		}



		// Counts down from 2 and resets, so scoreDelay is set true about every 2 seconds.
		m_second-= Time.deltaTime;
		
		if(m_second <= 0)
		{
			scoreDelay =true;
			m_second = 2;
		}
		
	}
	
	/// <summary>
	/// Bands use the absolute time: below 30 s gives Gold (500 plus 500), 30 to 120 s inclusive
	/// gives Silver (200 plus 200), and above 120 s gives Bronze (100 plus 100). Example: 45 s
	/// gives Silver and adds 400 to Score.
	/// </summary>
	void showRating ()
	{	
		print ("On ShowRating Fun");
		_totalSecs =System.Math.Abs(JControlledCar.timeseconds);
		print ("time"+_totalSecs);
		if(_totalSecs>=30f && _totalSecs<=120f)
		{
			draw2Stars=true;
			levelscore = 200;
			timebonus =200;
			medalname = "Silver";
		}
		else if(_totalSecs>120f)
		{
			draw3Stars=true;
			medalname = "Bronze";
			levelscore = 100;
			timebonus =100;
		}
		else if(_totalSecs < 30f)
		{
			print("GREAT.....SHOW 5 STARS");
			draw1Stars=true;
			medalname = "Gold";
			levelscore = 500;
			timebonus =500;
		}		
		
		float timesecs=newsmoothfollow.initTime;
		// The int cast binds to timesecs before the division. Example: 125.7 becomes 125, which
		// gives 2 minutes and 5 seconds, so "02:05".
		totalsecstr=String.Format("{0:00}:{1:00}",(int)timesecs/60,(int)timesecs%60);
		// Stored as the plain float text of the absolute finish time, not in minutes:seconds form.
		remaingtim=_totalSecs.ToString();
	}
	
	string timeconverting (float tottim)
	{
		print ("=vachindi="+tottim);
		tottim=0;
		float secs=System.Math.Abs(tottim%60);
		print (secs+":::secssecs");
		float min=System.Math.Abs(tottim/60);
		print (min+":::MINNNN");
		string timestr=string.Format("{0:00}:{1:00}",min,secs);
		
		return timestr;
	}
	
	/// <summary>
	/// Sets dispscore 2 seconds after it is started, which delays the labels drawn in OnGUI.
	/// </summary>
	IEnumerator delayforscoredisplay()
	{
		yield return new WaitForSeconds(2);
		dispscore=true;
	}
	
	string totalsecstr="";
	string remaingtim="";
	bool scoreDelay=false;
	float m_second = 2;
	bool dispscore=false;
	public Font scoreFont;
	
	void OnGUI()
	{
		// Integer division: a 720-pixel-high screen gives font size 28.
		textStyle.fontSize = Screen.height/25;
		textStyle.normal.textColor = Color.cyan;
		textStyle.font = scoreFont;
		// A new coroutine starts on every OnGUI call, so the first one to finish, about 2 seconds
		// after the first GUI pass, reveals the labels.
		StartCoroutine("delayforscoredisplay");
		
		if(dispscore){
		// Both labels start at mid-width; the finish time sits at height/2.35 and the raw seconds
		// a bit higher at height/2.85, in GUI coordinates measured from the top.
		GUI.Label(new Rect(Screen.width/2f,Screen.height/2.35f,200,100),totalsecstr,textStyle);
		GUI.Label(new Rect(Screen.width/2f,Screen.height/2.85f,200,100),remaingtim,textStyle);
		}
	}
			
	private void authenticationSucceededEvent (string param)
	{
		Debug.Log ("authenticationSucceededEvent: " + param);
	}
	
	/// <summary>
	/// The position comes from Input.mousePosition in screen pixels, the same space as
	/// GetScreenRect. The checks are separate ifs, so overlapping rectangles could all respond to
	/// one press.
	/// </summary>
	void MovementControl (Vector2 position)
	{
		//check which button is touched
		if(home.GetScreenRect().Contains(position) )
		{	Loading.levelName="menu";
			Application.LoadLevel("Loading");
		}
		
		
		if(retry.GetScreenRect().Contains(position) )	
		{	Loading.levelName="Level"+JControlledCar.currentlevel;
			Application.LoadLevel("Loading");

		}
		
		if(next.GetScreenRect().Contains(position) )	 
		{
			// nextlevel still equals currentlevel from Start, so this targets the following level.
			// Example: after level 3, the name is "Level4".
			nextlevel++;
			Loading.levelName="Level"+nextlevel;
		
			selectlevel.kklevelname=Loading.levelName;
			// kkmaxtimearr is zero-based, so level 1 reads index 0; past level 10 the last limit stays.
			selectlevel.kkmaxtime=selectlevel.kkmaxtimearr[System.Math.Min(nextlevel,selectlevel.kkmaxtimearr.Length)-1];

			// Next skips the Loading scene and opens level selection with kklevelname and
			// kkmaxtime already set.
			Application.LoadLevel("levelselectionpage");
		}
	
		
		if(mgames.GetScreenRect().Contains(position) )
		{	
		}
		
		if(fb.GetScreenRect().Contains(position) )
		{
		}
	}

	/// <summary>
	/// Holds currentlevel + 1 as set in Start.
	/// </summary>
	public static int unlocklevel;
	public static int maxunlocked;
}
