/*
 * Sends trigger hits on waypoint-tagged colliders to the scene's missions component: the hit
 * waypoint's box collider and marker are switched off, the matching stage method is called, and
 * further waypoint hits are ignored for one second.
 */
using UnityEngine;

public class MissionTrigger : MonoBehaviour {
	
	private bool done;
	public missions Missions;

	void Awake()
	{

		GameObject MissionManager = GameObject.FindGameObjectWithTag ("missions");
		Missions = MissionManager.GetComponent <missions> ();

	}

	
	void OnTriggerEnter (Collider other)
	{
		// Action sets done before the stage call, so at most one of these three branches runs per
		// contact.
		if (other.tag == "Waypoint_1" && !done) 
		{
			Action(other);
			Missions.Waypoint_1();
		}
		if (other.tag == "Waypoint_2" && !done) 
		{
			Action(other);
			Missions.Waypoint_2();
		}
		if (other.tag == "Waypoint_3" && !done) 
		{
			Action(other);
			Missions.Waypoint_3();
		}
	} 	
	
	void Action (Collider waypoint)
	{
			
		waypoint.GetComponent<BoxCollider>().enabled = false;
		waypoint.GetComponent<Waypoint>().DisplayStyle = Waypoint.Display.Off;
		done = true;
		Invoke ("zmenDone", 1f);
	}

	void zmenDone ()
	{
		done = false;
	}




}
