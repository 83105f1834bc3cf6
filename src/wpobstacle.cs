/*
 * Moves this object toward its current waypoint every frame and advances to the next one within
 * waypointRadius. Only certain names may advance: UpgCamera always can, and the obstacle names
 * only while JControlledCar.carhit is false and their own moveCarNow flag is set. Any other name
 * stays at waypoint 0. The static tyrestop reports whether the object is heading for waypoint 1.
 */
using System.Collections;
using UnityEngine;
public class wpobstacle : MonoBehaviour
{
	
    public Transform[] waypoints;
	public float waypointRadius = 1f;
	public float speed = 2f;	
	public bool loop;
	Vector3 currentHeading;
	Vector3 targetHeading;
	int targetwaypoint;
	Transform _transform;	
	bool isstart;
	public static bool tyrestop;

 
 
    /// <summary>
    /// StartCoroutine runs wait up to its yield right away, so isstart = false below cannot undo
    /// it. isstart becomes true on a later frame.
    /// </summary>
    void Start()
    {    
		StartCoroutine(wait());	
		_transform= transform;	
		targetwaypoint = 0;	
		tyrestop = false;	
		isstart = false;		
    }
   
    void Update ()
    {
		// Every block wraps the index to 0 after the last waypoint, and disables the component if
		// loop is off. The rest of this Update still runs once, stepping toward waypoint 0.
		if(isstart && gameObject.transform.name == "UpgCamera" && Vector3.Distance(_transform.position, waypoints[targetwaypoint].position) <= waypointRadius)
       	{
			targetwaypoint ++;
			if (targetwaypoint >= waypoints.Length)
			{
				targetwaypoint = 0;
				if(!loop)
				{
					enabled = false;
				}
			}
        }
		
		if(isstart && !JControlledCar.carhit && moveCarNow.startnow1 && gameObject.transform.name == "obstacle" && Vector3.Distance(_transform.position, waypoints[targetwaypoint].position) <= waypointRadius)
       	{				
			targetwaypoint ++;
			if (targetwaypoint >= waypoints.Length)
			{								
				targetwaypoint = 0;
				if(!loop)
				{
					enabled = false;
				}
			}
        }
		if(isstart && !JControlledCar.carhit && moveCarNow.startnow2 && gameObject.transform.name == "obstacle1" && Vector3.Distance(_transform.position, waypoints[targetwaypoint].position) <= waypointRadius)
       	{
			targetwaypoint ++;
			if (targetwaypoint >= waypoints.Length)
			{
								
				targetwaypoint = 0;
				if(!loop)
				{
					enabled = false;
				}
			}
        }	
		if(isstart && !JControlledCar.carhit && moveCarNow.startnow6 && gameObject.transform.name == "obstacle7" && Vector3.Distance(_transform.position, waypoints[targetwaypoint].position) <= waypointRadius)
       	{
			targetwaypoint ++;
			if (targetwaypoint >= waypoints.Length)
			{										
				targetwaypoint = 0;
				if(!loop)
				{
					enabled = false;
				}
			}
        }	
		
		if(isstart && !JControlledCar.carhit && moveCarNow.startnow3 && gameObject.transform.name == "obstacle2" && Vector3.Distance(_transform.position, waypoints[targetwaypoint].position) <= waypointRadius)
       	{
			targetwaypoint ++;
			if (targetwaypoint >= waypoints.Length)
			{				
				targetwaypoint = 0;
				if(!loop)
				{
					enabled = false;
				}
			}
        }			
		if(isstart && !JControlledCar.carhit && moveCarNow.startnow4 && gameObject.transform.name == "obstacle5" && Vector3.Distance(_transform.position, waypoints[targetwaypoint].position) <= waypointRadius)
       	{
			targetwaypoint ++;
			if (targetwaypoint >= waypoints.Length)
			{								
				targetwaypoint = 0;
				if(!loop)
				{
					enabled = false;
				}
			}
        }
         if(isstart && !JControlledCar.carhit && moveCarNow.startnow5 && gameObject.transform.name == "obstacle6" && Vector3.Distance(_transform.position, waypoints[targetwaypoint].position) <= waypointRadius)
       	{
			targetwaypoint ++;
			if (targetwaypoint >= waypoints.Length)
			{								
				targetwaypoint = 0;
				if(!loop)
				{
					enabled = false;
				}
			}
        
        }	
		
		// This runs regardless of isstart or the flags. waypoints needs at least one entry. With
		// speed 2 at 60 fps, each step is about 0.033 units.
		_transform.position = Vector3.MoveTowards(_transform.position, waypoints[targetwaypoint].position, Time.deltaTime * speed);
       	if (_transform.position == waypoints[waypoints.Length - 1].position)
			//destination reached 
		{
			print("destination");
		}
		
		// tyrestop is static, so with several instances it holds whichever value was written last.
		if(targetwaypoint == 1)
		{			
			
			tyrestop = true;		
		}
		else
		{
			tyrestop = false;
		}
}
	
	    /// <summary>
	    /// Draws a translucent sphere at each waypoint and lines between consecutive ones, with no
	    /// closing line.
	    /// </summary>
	    void OnDrawGizmos()
    {
        if (waypoints == null)
            return;
 
        for (int i = 0; i < waypoints.Length; i++ )
        {
            Gizmos.color = new Color(.9f, 0, 0, .3f);
            Gizmos.DrawSphere(waypoints[i].position, waypointRadius);
            
            Gizmos.color = Color.red;
            Vector3 pos = waypoints[i].position;
            if (i > 0)
            {
                Vector3 prev = waypoints[i - 1].position;
                Gizmos.DrawLine(prev, pos);
            }
        }
    }

	IEnumerator wait()
	{

		yield return new WaitForSeconds(0);
		isstart = true;
	}
}
