// Stand-in for the waypoint marker package: a marker shown on screen or off. A plain stand-in.
using UnityEngine;

public class Waypoint : MonoBehaviour
{
	public enum Display { Off, Normal }

	public Display DisplayStyle = Display.Normal;
}
