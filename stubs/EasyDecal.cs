// Stand-in for Easy Decal (namespace ch.sycoforge.Decal): projecting places a copy of the decal. A plain stand-in.
using UnityEngine;

namespace ch.sycoforge.Decal
{
	public class EasyDecal : MonoBehaviour
	{
		public static EasyDecal Project(GameObject decal, Vector3 position, Quaternion rotation)
		{
			GameObject copy = (GameObject)Instantiate(decal, position, rotation);
			Host.Say("decal " + decal.name + " placed at " + position);
			return copy.GetComponent<EasyDecal>();
		}

		/// <summary>The copy's up side faces along the surface normal.</summary>
		public static EasyDecal Project(GameObject decal, Vector3 point, Vector3 normal) => Project(decal, point, Quaternion.FromToRotation(Vector3.up, normal));
	}
}
