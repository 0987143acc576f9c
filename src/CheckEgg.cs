/*
 * Once a second, starting one second after Start, measures each Vejce object's distance to the
 * main camera. It then turns on the waypoint of the nearest one and switches every other waypoint
 * off. Missing entries get a distance of 10000 and are skipped when waypoints are set.
 */
using UnityEngine;

public class CheckEgg : MonoBehaviour {
	float[] distance;
	float minDistance;
	public GameObject[] Vejce;
	private Camera Cam;
	// Use this for initialization
	void Start () {
		Cam = Camera.main;
		distance = new float[Vejce.Length];
		InvokeRepeating("Updates", 1 , 1);
	}
	
	void Updates () {
		// Every distance is refreshed before the nearest is judged.
		for(int a = 0; a < Vejce.Length; a++){
			if(Vejce[a] != null){
				distance[a] = Vector3.Distance(Vejce[a].transform.position, Cam.transform.position);
			}else{
				distance[a] = 10000;
			}
		}
		minDistance = Mathf.Min(distance);
		for(int a = 0; a < Vejce.Length; a++){
			if(Vejce[a] != null){
				// Distances are compared exactly, so two objects at the same distance would both
				// get a visible waypoint.
				if(minDistance == distance[a]){
					Vejce[a].GetComponent<vejce>().WaypointDestroy.GetComponent<Waypoint>().DisplayStyle = Waypoint.Display.Normal;
				}
				if(minDistance != distance[a]){
					Vejce[a].GetComponent<vejce>().WaypointDestroy.GetComponent<Waypoint>().DisplayStyle = Waypoint.Display.Off;
				}
			}
		}	
	}
}
