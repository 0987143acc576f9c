/*
 * Destructible egg: damage lowers zivoty, and once it drops below zero the egg reports to
 * missions, hides its linked waypoint, spawns an effect removed after ten seconds and destroys
 * itself.
 */
using UnityEngine;

public class vejce : MonoBehaviour {

	public int zivoty = 3;

	private missions mise;
	public GameObject WaypointDestroy;
	public GameObject EfektPrefab;
	private bool dead;
	public static float distancePlayer;

	// Use this for initialization
	void Start ()
	{
		mise = GameObject.FindGameObjectWithTag ("missions").GetComponent <missions>();
	}

	public void ApplyDamage (int poskozeni)
	{
		zivoty = zivoty - poskozeni;
		// Strictly below zero, so from 3, four hits of 1 are needed; dead stops a second report.
		if (zivoty < 0 && !dead) 
		{
			dead = true;
			
			mise.ZnicVejce(WaypointDestroy);
			WaypointDestroy.GetComponent<BoxCollider>().enabled = false;
			WaypointDestroy.GetComponent<Waypoint>().DisplayStyle = Waypoint.Display.Off;
			WaypointDestroy.SetActive (false);
			GameObject particle = Instantiate (EfektPrefab, transform.position + new Vector3 (0f, 0.2f, 0f), transform.localRotation) as GameObject;
			Destroy (particle, 10f);
			Destroy (gameObject);
		}
	}
}
