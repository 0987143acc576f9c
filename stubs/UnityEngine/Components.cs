// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.Advertisements): sound,
// animation, cameras, colliders with ray casts, the UI button and the ad service. A plain stand-in
// that lets the game's scripts run without the engine; it never serves a real ad.
using System;
using System.Linq;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		/// <summary>Seconds.</summary>
		public float length;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float spatialBlend;
		float playingUntil;

		public bool isPlaying => Time.time < playingUntil;

		public void Play()
		{
			playingUntil = Time.time + (clip == null ? 0 : clip.length);
			Host.Say("sound " + clip?.name);
		}

		public void PlayOneShot(AudioClip clip) => Host.Say("sound " + clip?.name);
	}

	public class Animation : Behaviour
	{
		public bool Play()
		{
			Host.Say("animation on " + gameObject.name);
			return true;
		}
	}

	public class Animator : Behaviour { }

	public class ParticleSystem : Component
	{
		public bool loop = true;
	}

	public class Texture : Object { }

	public class Camera : Behaviour
	{
		/// <summary>The camera tagged MainCamera.</summary>
		public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	/// <summary>An axis-aligned box around the object's position.</summary>
	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = new Vector3(1, 1, 1);
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public Vector3 normal;
	}

	public static class Physics
	{
		/// <summary>The nearest hit on the enabled box colliders of active objects; a ray starting inside a box misses it.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = default;
			direction = direction / direction.magnitude;
			float best = maxDistance;
			bool found = false;
			foreach (BoxCollider box in Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<BoxCollider>()).Where(b => b.enabled))
			{
				Vector3 centre = box.transform.position + box.center;
				float near = float.NegativeInfinity, far = float.PositiveInfinity;
				int side = 0;
				for (int i = 0; i < 3; i++)
				{
					float o = origin[i] - centre[i], d = direction[i], half = box.size[i] / 2;
					if (d == 0)
					{
						if (Math.Abs(o) > half) far = -1;
						continue;
					}
					float t1 = Math.Min((-half - o) / d, (half - o) / d), t2 = Math.Max((-half - o) / d, (half - o) / d);
					if (t1 > near)
					{
						near = t1;
						side = i;
					}
					far = Math.Min(far, t2);
				}
				if (near >= 0 && near <= far && near <= best)
				{
					best = near;
					found = true;
					Vector3 normal = Vector3.zero;
					normal[side] = -Math.Sign(direction[side]);
					hitInfo = new RaycastHit { point = origin + direction * near, normal = normal };
				}
			}
			return found;
		}
	}
}

namespace UnityEngine.UI
{
	public class Button : MonoBehaviour { }
}

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		internal static bool initialized;
		public static bool isSupported => true;
		public static void Initialize(string gameId, bool testMode) => initialized = true;
		/// <summary>Ready once initialized.</summary>
		public static bool IsReady() => initialized;
		public static void Show() => Host.Say("ad shown");
	}
}
