// Stand-in for the Unity engine (UnityEngine): the player loop, scene loading and the host side.
// A plain stand-in that lets the game's scripts run without the engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	internal static class Engine
	{
		internal sealed class Timer
		{
			public MonoBehaviour owner;
			public string method;
			public float at, rate;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Timer> timers = new List<Timer>();
		internal static readonly List<(float at, Object obj)> destroys = new List<(float, Object)>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static readonly List<string> sceneNames = new List<string>();
		internal static int frame;
		static bool loading;
		static string pendingScene;
		static AsyncOperation pendingOperation;

		// Calls a script's method by name, as the engine's messages do; a missing method is skipped.
		internal static object Call(Object target, string method, object arg)
		{
			MethodInfo m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try
			{
				return m?.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { arg });
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				throw;
			}
		}

		// Awake for every script on an active object that has not had it; held back while a scene is built.
		internal static void AwakeAll()
		{
			if (loading) return;
			foreach (MonoBehaviour b in Behaviours())
				if (!b.awoken && !b.destroyed && b.gameObject.activeInHierarchy)
				{
					b.awoken = true;
					Call(b, "Awake", null);
				}
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			obj.destroyed = true;
			if (obj is GameObject g)
			{
				objects.Remove(g);
				g.components.ForEach(c => c.destroyed = true);
				g.transform.children.ToList().ForEach(c => DestroyNow(c.gameObject));
				g.transform.parent = null;
			}
			else if (obj is Component c) c.gameObject.components.Remove(c);
		}

		internal static AsyncOperation Request(string scene, AsyncOperation operation)
		{
			pendingScene = scene;
			pendingOperation = operation;
			return operation;
		}

		internal static void Load(string scene)
		{
			pendingScene = null;
			foreach (GameObject g in objects.ToArray())
				if (!g.transform.root.gameObject.kept) DestroyNow(g);
			Application.loadedLevelName = scene;
			loading = true;
			try
			{
				if (scenes.TryGetValue(scene, out Action build)) build();
			}
			finally
			{
				loading = false;
			}
			AwakeAll();
			foreach (GameObject g in objects.Where(g => g.activeInHierarchy).ToArray()) g.SendMessage("OnLevelWasLoaded", sceneNames.IndexOf(scene));
		}

		// A snapshot, since scripts add and remove objects while they run.
		static MonoBehaviour[] Behaviours() => objects.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToArray();
		static bool Runs(MonoBehaviour b) => !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;

		static void SendToRunning(string message)
		{
			foreach (MonoBehaviour b in Behaviours()) if (Runs(b)) Call(b, message, null);
		}

		internal static void Frame(float deltaTime)
		{
			// A requested load happens at the next frame; an asynchronous one first rises to 0.9 over a few frames.
			if (pendingScene != null)
			{
				AsyncOperation operation = pendingOperation;
				if (operation != null && operation.progress < 0.9f) operation.progress = Mathf.Min(0.9f, operation.progress + 0.3f);
				else
				{
					Load(pendingScene);
					if (operation != null) operation.progress = 1;
				}
			}
			frame++;
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			foreach (MonoBehaviour b in Behaviours())
				if (!b.started && Runs(b))
				{
					b.started = true;
					if (Call(b, "Start", null) is IEnumerator routine) b.StartCoroutine(routine);
				}
			SendToRunning("Update");
			foreach (Timer t in timers.ToArray())
				if (t.at <= Time.time && timers.Contains(t))
				{
					if (t.rate > 0 && !t.owner.destroyed) t.at += t.rate;
					else timers.Remove(t);
					if (!t.owner.destroyed) Call(t.owner, t.method, null);
				}
			foreach ((float at, Object obj) d in destroys.ToArray())
				if (d.at <= Time.time)
				{
					destroys.Remove(d);
					DestroyNow(d.obj);
				}
			// Coroutines end with their object's destruction or deactivation.
			foreach (Coroutine c in coroutines.ToArray())
				if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) coroutines.Remove(c);
				else if (c.due) c.Step();
			SendToRunning("LateUpdate");
			Input.down.Clear();
		}

		internal static void Reset()
		{
			objects.ToList().ForEach(DestroyNow);
			timers.Clear();
			destroys.Clear();
			coroutines.Clear();
			scenes.Clear();
			sceneNames.Clear();
			frame = 0;
			pendingScene = null;
		}
	}

	/// <summary>
	/// The host's side of the engine: what the player program does around the scripts.
	/// </summary>
	public static class Host
	{
		/// <summary>Every line the stand-ins printed since the last reset.</summary>
		public static readonly List<string> Log = new List<string>();
		public const float FrameTime = 1 / 32f;

		public static void Register(string scene, Action build)
		{
			Engine.scenes[scene] = build;
			if (!Engine.sceneNames.Contains(scene)) Engine.sceneNames.Add(scene);
		}

		public static void Load(string scene) => Engine.Load(scene);
		public static void Frame(float deltaTime = FrameTime) => Engine.Frame(deltaTime);

		public static void Run(float seconds, float deltaTime = FrameTime)
		{
			for (float end = Time.time + seconds; Time.time < end;) Frame(deltaTime);
		}

		/// <summary>The key goes down during the next frame.</summary>
		public static void Press(KeyCode key) => Input.down.Add(key);

		public static void Hold(KeyCode key, bool held)
		{
			if (held) Input.held.Add(key);
			else Input.held.Remove(key);
		}

		public static SystemLanguage Language { set => Application.systemLanguage = value; }
		public static string Identifier { set => Application.identifier = value; }
		public static int MemorySize { set => SystemInfo.systemMemorySize = value; }

		public static void Reset()
		{
			Engine.Reset();
			Log.Clear();
			Time.time = Time.deltaTime = 0;
			PlayerPrefs.DeleteAll();
			Input.held.Clear();
			Input.down.Clear();
			Application.loadedLevelName = Application.identifier = "";
			Application.systemLanguage = SystemLanguage.English;
			SystemInfo.systemMemorySize = 2048;
			QualitySettings.masterTextureLimit = 0;
			QualitySettings.SetQualityLevel(0, true);
			Cursor.lockState = CursorLockMode.None;
			Cursor.visible = true;
			Random.InitState(0);
			Advertisements.Advertisement.initialized = false;
			ETCInput.Reset();
		}

		internal static void Say(string line)
		{
			Console.WriteLine(line);
			Log.Add(line);
		}
	}
}
