/*
 * Runs a vehicle-selection screen. Start finds scene objects, rescales the home, store and title
 * GUITextures from their own pixel insets with buttoncalculations, and tweens them into place with
 * iTween. Update raycasts on each mouse press for objects named "nxt" or "prev" to step the static
 * clickCount, and while the button is held it loads another scene if the pointer is over the store
 * or home texture. OnGUI draws the next and prev buttons, which slide basecircle along x by 60
 * units and also change clickCount. Update and OnGUI both read Bikes' x position to decide how
 * clickCount moves.
 */
using UnityEngine;

public class SelectCar : MonoBehaviour {
	private GUITexture homebtn;
	private GUITexture mGames;
	private GUITexture title;
	private GameObject basecircle;
	private float zval,xval,xdashval,ydashval,buttonwidth,buttonheight,pageres,minscreen;
	private Vector3 _inittitlepos = new Vector3(-1f, 0.7f, 0.0f);
	private Vector3 _titlepos = new Vector3(0f, 0.8f, 0.0f);
	private Vector3 _inithomepos=new Vector3(-1,0.07f,1f);
	private Vector3 _homepos=new Vector3(0.76f,0.07f,1f);
	private Vector3 _storepos=new Vector3(0.78f,0.2f,1f);
	private int increase = 73;
	private GameObject mycamera;
	private GameObject car1, car2, car3,car4,car5;
	private RaycastHit hit = new RaycastHit();
	private Ray ray = new Ray();
	private GUITexture storebtn;
	public static int clickCount = 0;
	public GameObject Bikes;        //所有自行车的父物体
	private float increment;    //基础转动圆盘转动的度数
    private int totalBikes = 5; //总的自行车的数量
	private float[] num = new float[4];
	private int[] numbers = new int[]{1000, 2000, 3000, 4000, 5000, 6000, 7000, 8000, 9000, 10000, 12000, 15000, 20000};
	public string selectedCar;

	public Color selectedOverColor;
	public GUIStyle prev,next;

	void xfun(float buttonwidth, float buttonheight)
	{
		xval=buttonwidth / buttonheight;
	}

	void xdashfun(float buttonwidth,float pageres,float minscreen)
	{
		xdashval=(buttonwidth*minscreen)/pageres;
	}

	void ydashfun(float minscreen, float xdashval)
	{
		ydashval=(minscreen/xdashval);
	}
	void zfun()
	{
		zval=(xval*ydashval);
	}

	/// <summary>
	/// The helpers must run in this order, because each one reads fields set by the one before it.
	/// The result works out to ydashval = pageres / width and zval = pageres / height. For example,
	/// a 100x50 inset gives xval 2, xdashval 37.5, ydashval 12.8 and zval 25.6.
	/// </summary>
	void buttoncalculations(float buttonwidth, float buttonheight,float pageres, float minscreen)
	{
		xfun(buttonwidth, buttonheight);
	    xdashfun(buttonwidth,pageres, minscreen);
		ydashfun(minscreen, xdashval);
		zfun();
	}

	void Start () {
		storebtn = GameObject.Find ("storebtn").guiTexture;
		
		car1 = GameObject.Find ("truck1kk");
		car2 = GameObject.Find ("truck2kk");
		car3 = GameObject.Find ("truck3kk");
		car4 = GameObject.Find ("truck4kk");
		car5 = GameObject.Find ("truck5kk");
		
		mycamera = GameObject.Find("Main Camera");
		
		//Home Button
		homebtn = GameObject.Find ("home").guiTexture;
		// The texture's current inset is taken as its size at a 1280-pixel reference width. The
		// 480 cancels out of the final sizes.
		buttoncalculations (homebtn.gameObject.guiTexture.pixelInset.width, homebtn.gameObject.guiTexture.pixelInset.height,1280, 480);
		// The new size is the original size times Screen.width / 1280, so the aspect ratio is
		// kept. For example, a 100x50 inset on a 1920-wide screen becomes 150x75.
		homebtn.pixelInset = new Rect(0,0,(Screen.width/ydashval), (Screen.width/zval));
		iTween.MoveTo (homebtn.gameObject, iTween.Hash ("z", _homepos.z, "x", _homepos.x, "y", _homepos.y, "time", .6, "delay", .6, "easetype", "easeOutQuint"));
		
		//Store Button
		
		buttoncalculations (storebtn.gameObject.guiTexture.pixelInset.width, storebtn.gameObject.guiTexture.pixelInset.height,1280,480);
		storebtn.pixelInset = new Rect(0,0,(Screen.width/ydashval), (Screen.width/zval));
		iTween.MoveTo (storebtn.gameObject, iTween.Hash ("z", _storepos.z, "x", _storepos.x, "y", _storepos.y, "time", 0.5, "delay", 0.5, "easetype", "easeOutQuint"));
		
		basecircle = GameObject.Find ("basecircle");
		
		
		//MGames Button
		mGames = GameObject.Find ("mgames").guiTexture;
		// Unlike the other textures, this one is a fixed square one ninth of the screen width
		// wide.
		mGames.pixelInset = new Rect (0, 0, Screen.width/9, Screen.width/9);
		//Title UI.........................................................................................
		title = GameObject.Find ("title").guiTexture;
		title = GameObject.Find ("title").guiTexture;
		// The title starts at x = -1 and is then tweened to _titlepos.
		title.transform.position =_inittitlepos;
		buttoncalculations (title.gameObject.guiTexture.pixelInset.width, title.gameObject.guiTexture.pixelInset.height,1280,480);
		title.pixelInset = new Rect(0,0,(Screen.width/ydashval), (Screen.width/zval));
		iTween.MoveTo (title.gameObject, iTween.Hash ("z", _titlepos.z, "x", _titlepos.x, "y", _titlepos.y, "time", .5, "delay", .5, "easetype", "easeOutQuint"));
	}





	void Update ()
    {
		if(Input.GetMouseButtonDown(0))
	    {
			
                ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                // Only colliders within 5 units of the camera can be hit.
                if (Physics.Raycast(ray, out hit, 5))
                {

                    if (hit.transform.name == "nxt")
                    {
                        // The count stops at totalBikes - 1, which is 4.
                        if (clickCount < (totalBikes-1))
                        {
                            clickCount++;
							if(Bikes.transform.position.x==0) //if it's the last item
								clickCount = 1;
					     }

                    }

                    if (hit.transform.name == "prev")
                    {
                        if (Bikes.transform.position.x != 0)
                        {
                            clickCount--;
                        }
                    }
				}

		}

		// GetMouseButton stays true on every frame the button is held, so MovementControl is
		// called repeatedly.
		if(Input.GetMouseButton(0))
		{
			MovementControl(Input.mousePosition);
	    }
    }
	
	
	void MovementControl(Vector2 position)
	{
		// The store is tested before home, so the store scene wins if both rects contain the
		// point.
		if(storebtn.GetScreenRect().Contains(position))
		{
		   Application.LoadLevel("store");
		}

		if (homebtn.GetScreenRect().Contains(position))
		{
			Application.LoadLevel("menu");
		}
		
		if(mGames.GetScreenRect().Contains(position))
		{
		}

	}






    void OnGUI()
    {

        // The next button is drawn only while clickCount is below 4.
        if (clickCount < (totalBikes-1))
        {
            if (GUI.Button(new Rect(Screen.width / 1.15f, Screen.height / 1.85f, (Screen.width / 15), (Screen.width / 15)), string.Empty, next))
            {
				// The decrement happens inside the hash, so the tween targets the new value. On
				// the sixth press the target is -360, and increment is then reset, so the seventh
				// press targets -60.
				iTween.MoveTo(basecircle.gameObject, iTween.Hash("x", increment -= 60, "time", 1));
				if(increment <= -360)
					increment = 0f;

                clickCount++;
                print(clickCount + "..clickCount++");
                if (Bikes.transform.position.x == 0)
                    clickCount = 1;
            }
        }
        if (clickCount > 0)
        {
			
            // This mirrors the next button, moving the other way and resetting at +360.
            if (GUI.Button(new Rect(Screen.width / 9.2f,Screen.height / 1.85f, (Screen.width / 15), (Screen.width / 15)),"\t", prev))
            {
				iTween.MoveTo(basecircle.gameObject, iTween.Hash("x", increment += 60,"time", 1));
				if(increment >= 360)
					increment = 0f;

                if (Bikes.transform.position.x != 0)
                {
                    clickCount--;
                    print(clickCount + "..clickCount--");
                }
            }

        }


    }



}
