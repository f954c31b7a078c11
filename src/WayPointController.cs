using UnityEngine;

public class WayPointController : MonoBehaviour
{
	public Transform[] waypoints;      //set from the editor
	public float speed = 2.0f;
	public Vector3[] CarRotation;
	public bool loop;     //If true, makes the platform loop, otherwise stays after 1 lap

	private float radiusWP = 5f;  //radius for checking the distance between a waypoint and the end of the run
	private int targetWP;         //target waypoint
	private Transform _transform; //cached transform

	void Start()
	{
		_transform = this.transform;
		targetWP = 0;
	}

	/// <summary>
	/// Movement ignores the waypoint's height: the target y is replaced by the current y.
	/// </summary>
	void Update()
	{
		//if we're close enough to the target waypoint (currently 5 meters), set the next target.
		if (Vector3.Distance(_transform.position, waypoints[targetWP].position) <= radiusWP)
		{
			//using Distance() saves a bit for performance, but also allows to easily set a
			//different radius.
			
			//set next target
			Debug.Log("targetWP");
			targetWP++;
			// CarRotation is indexed by the waypoint just reached, so it needs at least as many
			// entries as waypoints.
			_transform.eulerAngles = CarRotation[targetWP-1];

			if (targetWP >= waypoints.Length)
			{
				// Wrapping to 0 before disabling keeps targetWP a valid index for the move below
				// in this same frame.
				targetWP = 0;

				//reached the end of the lap, so stop. 
				//to make it loop, set the loop variable to true in the Inspector.
				if (!loop) this.enabled = false;
			}
		}

		//make the platform move
		_transform.position = Vector3.MoveTowards(_transform.position, new Vector3(waypoints[targetWP].position.x,_transform.position.y,waypoints[targetWP].position.z), Time.deltaTime * speed);
	}

	void OnDrawGizmos()
	{
		if (waypoints == null || waypoints.Length == 0)
		{
			return;
		}


		for (int i = 0; i < waypoints.Length; i++)
		{
            //draw a waypoint (red, 30% transparent sphere) with the defined radius in Update() (default 5)
			Gizmos.color = (new Color(0.9f, 0f, 0f, 0.3f));
			Gizmos.DrawSphere(waypoints[i].position, radiusWP);

			//draw a line between each waypoint to better see the movement
			Gizmos.color = Color.red;
			Vector3 to = waypoints[i].position;
            
			// Only consecutive waypoints are joined; no line closes last back to first, even when
			// loop is set.
			if (i > 0)
			{
				Vector3 from = waypoints[i - 1].position;
				Gizmos.DrawLine(from, to);
			}
		}
	}
}
