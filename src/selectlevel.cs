/*
 * Runs the level-select scene. Start slides a home button and a title in from the left, and
 * checklocks reads the saved unlock count to dim locked levels and hide their lock icons. While
 * the mouse is held, Update hands each position to MovementControl, which raycasts for a level
 * object and passes any permitted level to loadGame. loadGame publishes the choice through static
 * fields before loading the Loading scene. OnGUI pages a row of bikes left and right.
 */
using UnityEngine;

public class selectlevel : MonoBehaviour {
	
	/// <summary>
	/// These are viewport positions. Each element starts left of the visible area (negative x) and
	/// eases to its end point in Start.
	/// </summary>
	private Vector3 _inithomepos = new Vector3 (-2f, 0.05f, 1);
	private Vector3 _homepos = new Vector3 (-0.01f, 0.05f, 1);
	private Vector3 _inittitlepos = new Vector3 (-1.5f, 0.75f, 0);
	private Vector3 _titlepos = new Vector3 (0.28f, 0.72f, 0);
	
	private float zval;
	private float xval;
	private float xdashval;
	private float ydashval;
	float buttonwidth;
	float buttonheight;
	float pageres;
	float minscreen;	
	
	public GameObject Bikes;

	/// <summary>
	/// clickCount is the bike carousel's page, from 0 to totalBikes-1. increase is the x distance
	/// the Bikes row moves per page.
	/// </summary>
	int clickCount, increase = 30;
	
	RaycastHit hit = new RaycastHit();
	Ray ray = new Ray();
	int totalBikes = 4;
	float[] num = new float[5];
	public static string kklevelname;
	int[]numbers = new int[]{1000 ,2000 ,3000 ,4000 ,5000 ,6000 ,7000 ,8000 ,9000 ,10000 ,12000 ,15000 ,20000};
    int Currentlevel=1;
	GUITexture home;
	GUITexture title;
	public string selectedCar;
	public Color selectedOverColor;
	private Color newColor;
	
	public GUIStyle prev,next;	
	
		#region MyRegion
		void xfun(float buttonwidth, float buttonheight)
		{
			xval=buttonwidth/buttonheight;
		}
		
		void xdashfun(float buttonwidth, float pageres, float minscreen)
		{
			xdashval=(buttonwidth*minscreen)/pageres;
		}	
		
		void ydashfun(float minscreen, float xdashval )
		{
			ydashval=(minscreen/xdashval);
		}
		
		void zfun()
		{
			zval=xval*(ydashval);
		}
		
		/// <summary>
		/// xval = w/h, xdashval = w*minscreen/pageres, ydashval = pageres/w and zval = pageres/h,
		/// so minscreen cancels out. The steps must run in this order because each one reads the
		/// field the previous one set. Start divides Screen.width by ydashval and zval, which
		/// scales the inset by Screen.width/pageres and keeps its shape. Example: a 200x100 inset
		/// with pageres 1280 on a 640-wide screen gives ydashval 6.4 and zval 12.8, so the inset
		/// becomes 100x50.
		/// </summary>
		void buttoncalculations(float buttonwidth, float buttonheight ,float pageres , float minscreen)
        {
            xfun(buttonwidth, buttonheight);
            xdashfun(buttonwidth, pageres, minscreen);
            ydashfun(minscreen, xdashval);
            zfun();
        }
		#endregion
    void Start ()
	{
	
		 home = GameObject.Find("home").guiTexture;						
		 home.transform.position = _inithomepos;
		 buttoncalculations(home.gameObject.guiTexture.pixelInset.width,home.gameObject.guiTexture.pixelInset.height,1280,480);					
		 home.pixelInset = new Rect(0,0,Screen.width/ydashval,Screen.width/zval);
		iTween.MoveTo( home.gameObject, iTween.Hash("z", _homepos.z, "x", _homepos.x, "y", _homepos.y, "time", 0.5, "delay", 1, "easetype", iTween.EaseType.easeOutQuint) );	
		
		
		// This repeats the home steps on its own, because every buttoncalculations call overwrites
		// ydashval and zval.
		title = GameObject.Find("title").guiTexture;						
		 title.transform.position = _inittitlepos;
		 buttoncalculations(title.gameObject.guiTexture.pixelInset.width,title.gameObject.guiTexture.pixelInset.height,1280,480);					
		 title.pixelInset = new Rect(0,0,Screen.width/ydashval,Screen.width/zval);
		iTween.MoveTo( title.gameObject, iTween.Hash("z", _titlepos.z, "x", _titlepos.x, "y", _titlepos.y, "time", 0.5, "delay", 1, "easetype", iTween.EaseType.easeOutQuint) );	
		
	checklocks();
     }
    
	void Update ()
	{
		if(Input.GetMouseButton(0))
		{
				MovementControl(Input.mousePosition);  
		}	
	}
	
	/// <summary>
	/// The caller must set Currentlevel to 1–10 first, since kkmaxtimearr is read at
	/// Currentlevel-1; level 3 gets 45. The level scene is not loaded here. Loading is sent to
	/// TruckSelection, and the level name is kept in kklevelname.
	/// </summary>
	void loadGame(string levelName)
	{				
		goodscount = 4;
		kklevelname = levelName;
		kkmaxtime = kkmaxtimearr[Currentlevel-1];
		JControlledCar.currentlevel = Currentlevel;
		print(kkmaxtime + "::=maxtome");
		Loading.levelName = "TruckSelection";
		Application.LoadLevel("Loading");
	}
	public static int goodscount = 4;
		void MovementControl(Vector2 position)
		{		
			ray =Camera.main.ScreenPointToRay (Input.mousePosition);
			
			if(home.GetScreenRect().Contains(position))
			{		
				Application.LoadLevel("menu");
			}	
			// Only the first collider hit counts. Level n is accepted once LevelsUnlocked is at
			// least n, and level1 needs no unlock. PlayerPrefs.GetInt returns 0 for a missing key,
			// so with nothing saved only level1 responds.
			if(Physics.Raycast(ray, out hit))
			{
			if(hit.transform.name == "level1")
			{ 		
            Currentlevel=1;
			loadGame("level1");
			}
			if(hit.transform.name == "level2" && PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) >=2)
			{		
            Currentlevel=2;
			loadGame("level2");
			}			
			if(hit.transform.name == "level3" && PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) >=3)
			{		
            Currentlevel=3;
			loadGame("level3");
			}
			
			if(hit.transform.name == "level4" && PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) >=4)
			{		
            Currentlevel=4;
			loadGame("level4");
			}
			if(hit.transform.name == "level5" && PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) >=5)
			{		
			Currentlevel=5;
			loadGame("level5");
			}
			if(hit.transform.name == "level6" && PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) >=6)
			{		
			Currentlevel=6;
			loadGame("level6");
			}
			
			
			if(hit.transform.name == "level7" && PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) >=7)
			{		
            Currentlevel=7;
			loadGame("level7");
			}
			
			if(hit.transform.name == "level8" && PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) >=8)
			{		
            Currentlevel=8;
			loadGame("level8");
			}
			if(hit.transform.name == "level9" && PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) >=9)
			{		
			Currentlevel=9;
			loadGame("level9");
			}
			if(hit.transform.name == "level10" && PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) >=10)
			{		
			Currentlevel=10;
			loadGame("level10");
			}
			}
		}	
		
		public static int[] kkmaxtimearr = new int[] {40,50,45,60,55,60,55,60,55,60};
		public static int kkmaxtime  = 0;
		
		/// <summary>
		/// Needs active objects level2 to level10 with renderers. Each keeps its RGB, with alpha 1
		/// if unlocked and 0.5 if locked.
		/// </summary>
		void setalpha()
		{		
			for(int i = 2;i<=10;i++)
			{
					GameObject g1 = GameObject.Find("level"+i);
					Color tmpColor = g1.renderer.material.color;
				
					if( i <= PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) )
					{
						newColor = new Color (tmpColor.r, tmpColor.g,tmpColor.b,1);
					}
					else
					{
						newColor = new Color (tmpColor.r, tmpColor.g,tmpColor.b,0.5f);
					}				
					g1.renderer.material.SetColor ("_Color",newColor);
			}			
		}	
		
		void checklocks()
		{	
			// The locks are found by name while still active, since GameObject.Find skips inactive
			// objects. Lock n is hidden once LevelsUnlocked reaches n, so a saved 4 hides lock2 to
			// lock4.
			GameObject g2 = GameObject.Find("lock2");
			GameObject g3 = GameObject.Find("lock3");
			GameObject g4 = GameObject.Find("lock4");
			GameObject g5 = GameObject.Find("lock5");
			GameObject g6 = GameObject.Find("lock6");
			GameObject g7 = GameObject.Find("lock7");
			GameObject g8 = GameObject.Find("lock8");
			GameObject g9 = GameObject.Find("lock9");
			GameObject g10 = GameObject.Find("lock10");
			setalpha();
			if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) >= 2)
			{
				print("unlock....level2");
				
				g2.gameObject.SetActive(false);
			}
			if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) >= 3)
			{
				g3.gameObject.SetActive(false);
			}
			if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) >= 4)
			{
				g4.gameObject.SetActive(false);
			}
			if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) >= 5)
			{
				g5.gameObject.SetActive(false);
			}
			if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) >= 6)
			{
				g6.gameObject.SetActive(false);
			}
			if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) >= 7)
			{
				g7.gameObject.SetActive(false);
			}
			if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) >= 8)
			{
				g8.gameObject.SetActive(false);
			}
			if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) >= 9)
			{
				g9.gameObject.SetActive(false);
			}
			if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) >= 10)
			{
				g10.gameObject.SetActive(false);
			}
			
		}	
	
	void OnGUI () {
	
		Rect invalue = new Rect(Screen.width/16f,Screen.height/1.85f,Screen.width/15,Screen.width/15);
		Rect invalue1 = new Rect(Screen.width/1.13f,Screen.height/1.85f,Screen.width/15,Screen.width/15);
		
		
		// Next is drawn only below the last page (3 with four bikes). If the row still sits at x
		// 0, a click jumps to page 1. The row then tweens to clickCount * -increase, so page 2
		// moves it to -60.
		if(clickCount < (totalBikes-1))
		{	
			if(GUI.Button(invalue1,string.Empty,next))
			{	
				clickCount++;			
				if(Bikes.transform.position.x == 0)
				{
				clickCount =1;	
				}			
                if(Bikes.transform.position.x != -300)
                {
                iTween.MoveTo(Bikes, iTween.Hash("x", clickCount*-increase, "time",0.5f));
                }
			}			
		}
		
		// Previous does nothing while the row is at x 0. Page 0 tweens back to 0, and other pages
		// to clickCount * -increase.
		if(clickCount > 0)
		{	
			if(GUI.Button(invalue,"\t",prev))	
			{
				if(Bikes.transform.position.x != 0)
                {
				clickCount --;
				
				if(clickCount < 1)
				{
				iTween.MoveTo(Bikes, iTween.Hash("x",clickCount*increase, "time",0.5));
				}
				else
				{
				iTween.MoveTo(Bikes, iTween.Hash("x",clickCount*-increase, "time",0.5f));
				}				
				}
			}		
		}		
	}	
	
		
}
