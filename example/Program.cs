// The start: does the engine's part for the game's scripts on the Unity stand-in. It builds the main
// menu and the first mission level from the real classes, wired as the inspector would, then plays
// through them as a player would.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
	/// <summary>
	/// Set by the scene builders while Host.Load runs them, then read by Main to press the menu,
	/// watch the loading bar, walk the waypoints and print the shown objectives.
	/// </summary>
	static noveHlavniMenu menu;
	static UISprite loadingBar;
	static GameObject player;
	static Waypoint[] waypoints;
	static UILabel[] labels;

	/// <summary>
	/// The constructor adds the object to the engine's list. Inside a scene build, Awake is held
	/// back until the whole scene exists. An object made inactive gets no Awake until it is
	/// activated.
	/// </summary>
	static GameObject Make(string name, bool active = true, string tag = "Untagged")
	{
		GameObject g = new GameObject(name) { tag = tag };
		g.SetActive(active);
		return g;
	}

	/// <summary>
	/// Engine.Load calls this after the previous scene's objects are gone. Only the first window
	/// starts shown, and the bar starts at 0 instead of UISprite's default of 1.
	/// </summary>
	static void BuildMenu()
	{
		GameObject root = Make("Menu");
		menu = root.AddComponent<noveHlavniMenu>();
		menu.okna = new[] { Make("hlavni menu"), Make("vyber planety", false), Make("reset", false) };
		menu.zamky = Enumerable.Range(1, 28).Select(i => Make("zamek " + i)).ToArray();
		menu.butony = Enumerable.Range(1, 28).Select(i => Make("level " + i).AddComponent<Button>()).ToArray();
		foreach (Button b in menu.butony) b.enabled = false;
		menu.source = root.AddComponent<AudioSource>();
		menu.klipy = new[] { new AudioClip { name = "menu music", length = 90 } };
		menu.RateOkno = Make("rate okno", false);
		menu.exitokno = Make("exit okno", false);
		menu.loadingSkript = Make("Loading").AddComponent<Loading>();
		menu.loadingSkript.UI = Make("loading UI", false);
		menu.loadingSkript.loadingUI = loadingBar = menu.loadingSkript.UI.AddComponent<UISprite>();
		loadingBar.fillAmount = 0;
		Make("Reklamy").AddComponent<Reklamy>();
	}

	/// <summary>
	/// Registered second, this scene is index 1 in OnLevelWasLoaded; of the three waypoints, only
	/// 1_Way 2 starts active.
	/// </summary>
	static void BuildMission()
	{
		GameObject root = Make("Mise", tag: "missions");
		missions mise = root.AddComponent<missions>();
		root.AddComponent<AudioSource>();
		mise.zvukMise = new AudioClip { name = "mission", length = 1 };
		mise.ObjectivesButtonAnim = root.AddComponent<Animation>();
		mise.labely = labels = Enumerable.Range(1, 3).Select(i => Make("label " + i).AddComponent<UILabel>()).ToArray();
		mise.ikony = Enumerable.Range(1, 3).Select(i => Make("ikona " + i)).ToArray();
		// Each stage is walked from its last element down, so the walk goes 1_Way 2, 1_Way 1, 2_Way 1.
		waypoints = new[] { Waypoint("1_Way 2", "Waypoint_1", true), Waypoint("1_Way 1", "Waypoint_1", false), Waypoint("2_Way 1", "Waypoint_2", false) };
		mise.waypointy1 = new[] { waypoints[1], waypoints[0] };
		mise.waypointy2 = new[] { waypoints[2] };
		mise.waypointy3 = new Waypoint[0];
		player = Make("Player", tag: "Team2");
		player.AddComponent<MissionTrigger>();
	}

	/// <summary>
	/// Main later takes this BoxCollider back and hands it to the player as the trigger's other
	/// collider.
	/// </summary>
	static Waypoint Waypoint(string name, string tag, bool shown)
	{
		GameObject g = Make(name, shown, tag);
		g.AddComponent<BoxCollider>();
		return g.AddComponent<Waypoint>();
	}

	static void Say(string line) => Console.WriteLine("> " + line);

	static void Main()
	{
		// Empties PlayerPrefs and all engine state, so the menu sees a first launch.
		Host.Reset();
		Host.Register("NovyMenu", BuildMenu);
		Host.Register("2_houby1", BuildMission);

		Say("loading NovyMenu");
		Host.Load("NovyMenu");
		// Load only calls Awake and OnLevelWasLoaded; Start and then Update first run in this
		// frame.
		Host.Frame();
		Say($"first launch saved: LookSensitivity {PlayerPrefs.GetFloat("LookSensitivity")}, MusicVolume {PlayerPrefs.GetFloat("MusicVolume")}, zivoty {PlayerPrefs.GetFloat("zivoty")}, posledniLevel {PlayerPrefs.GetInt("posledniLevel")}, naboje2Left {string.Join(" ", PlayerPrefsX.GetIntArray("naboje2Left"))}");
		Say("rate window open: " + menu.RateOkno.activeSelf);
		Say("click Play");
		menu.Play();
		Say("windows shown: " + string.Join(", ", menu.okna.Where(o => o.activeSelf).Select(o => o.name)));
		Say("click level2");
		menu.level2();
		// An asynchronous request spends three frames raising progress from 0 to 0.9 in steps of
		// 0.3 and loads on the fourth; a plain request loads on the next frame.
		while (Application.loadedLevelName != "2_houby1")
		{
			Host.Frame();
			Say(Application.loadedLevelName == "2_houby1" ? "2_houby1 loaded" : "loading bar " + loadingBar.fillAmount);
		}
		// One game second at the default 1/32 s step is 32 frames.
		Host.Run(1);
		foreach (Waypoint w in waypoints)
		{
			Say("player walks into " + w.gameObject.name);
			// Calls OnTriggerEnter on each script of the player that has it; nothing checks that
			// the waypoint is active or in reach.
			player.SendMessage("OnTriggerEnter", w.GetComponent<BoxCollider>());
			Host.Run(1);
			Say("objectives: " + string.Join(" | ", labels.Where(l => l.gameObject.activeSelf).Select(l => l.text)));
			// Log.Contains matches whole lines, so only a printed line that is exactly konec ends
			// the walk early.
			if (Host.Log.Contains("konec")) break;
		}
	}
}
