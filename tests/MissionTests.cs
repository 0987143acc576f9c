/*
 * Checks the missions script as the player reaches waypoints or destroys eggs: the counted labels,
 * the stage icons, which waypoint is shown next and the end of the mission, logged as "konec".
 * Level loads the language first so the labels get their texts. It then registers and loads a
 * scene holding the missions object with three labels and three icons, the waypoints of three
 * stages and a Team2 player with a MissionTrigger, and runs one frame.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using Display = Waypoint.Display;

public class MissionTests : EngineTest
{
	missions mise;
	UILabel[] labels;
	GameObject[] icons;
	GameObject player;
	Waypoint[][] stages;

	/// <summary>A level with the missions object, its waypoints (each stage's last one shown) and the player.</summary>
	void Level(string name, int[] waypoints, Action more = null)
	{
		LocalizationManager.Instance.LoadSystemLanguage();
		Load(name, () =>
		{
			GameObject root = Make("missions", tag: "missions");
			mise = root.AddComponent<missions>();
			root.AddComponent<AudioSource>();
			mise.zvukMise = new AudioClip { name = "mission" };
			mise.ObjectivesButtonAnim = root.AddComponent<Animation>();
			mise.labely = labels = new[] { Make().AddComponent<UILabel>(), Make().AddComponent<UILabel>(), Make().AddComponent<UILabel>() };
			mise.ikony = icons = new[] { Make(), Make(), Make() };
			// waypoints gives the count per stage; only the last waypoint of stage 1 starts active
			// and shown, and each is tagged Waypoint_ plus its stage number. For { 2, 1, 0 },
			// stage 1 has 1_Way 0 and 1_Way 1 with the latter shown, stage 2 has one waypoint and
			// stage 3 none.
			stages = Enumerable.Range(1, 3).Select(s => Enumerable.Range(0, waypoints[s - 1]).Select(i =>
			{
				bool shown = s == 1 && i == waypoints[0] - 1;
				GameObject g = Make(s + "_Way " + i, shown, "Waypoint_" + s);
				g.AddComponent<BoxCollider>();
				Waypoint w = g.AddComponent<Waypoint>();
				w.DisplayStyle = shown ? Display.Normal : Display.Off;
				return w;
			}).ToArray()).ToArray();
			mise.waypointy1 = stages[0];
			mise.waypointy2 = stages[1];
			mise.waypointy3 = stages[2];
			player = Make("player", tag: "Team2");
			player.AddComponent<MissionTrigger>();
			more?.Invoke();
		});
		Host.Frame();
	}

	/// <summary>
	/// Sends the trigger message from the player with the waypoint's collider, as an entry into it
	/// would.
	/// </summary>
	void Reach(Waypoint w) => player.SendMessage("OnTriggerEnter", w.GetComponent<BoxCollider>());

	[Fact]
	public void ReachingWaypointsAdvancesTheStageAndOpensTheNextOne()
	{
		Level("2_houby1", new[] { 2, 1, 0 });
		Assert.Equal(new[] { true, false, false }, icons.Select(i => i.activeSelf));
		Assert.Equal("Reach the waypoints (2)", labels[0].text);
		Assert.False(labels[1].gameObject.activeSelf);

		// Stage 1 counts down from its last waypoint: reaching 1_Way 1 hides and disables it and
		// shows 1_Way 0.
		Reach(stages[0][1]);
		Assert.Equal("Reach the waypoints (1)", labels[0].text);
		Assert.False(stages[0][1].gameObject.activeSelf);
		Assert.False(stages[0][1].GetComponent<BoxCollider>().enabled);
		Assert.Equal(Display.Off, stages[0][1].DisplayStyle);
		Assert.True(stages[0][0].gameObject.activeSelf);
		Assert.Equal(Display.Normal, stages[0][0].DisplayStyle);
		Assert.Contains("sound mission", Host.Log);
		Assert.Contains("animation on missions", Host.Log);

		// One entry advances one stage a second.
		Host.Run(0.5f);
		Reach(stages[0][0]);
		Assert.Equal("Reach the waypoints (1)", labels[0].text);
		Host.Run(0.5f);
		Reach(stages[0][0]);
		Assert.Equal(new[] { false, true, false }, icons.Select(i => i.activeSelf));
		Assert.True(labels[1].gameObject.activeSelf);
		Assert.Equal("Return to the shuttle", labels[1].text);
		Assert.False(stages[0][0].gameObject.activeSelf);
		Assert.True(stages[1][0].gameObject.activeSelf);
		Assert.Equal(Display.Normal, stages[1][0].DisplayStyle);

		Host.Run(1);
		Reach(stages[1][0]);
		Assert.Contains("konec", Host.Log);
	}

	[Fact]
	public void StageTwoHandsOverToStageThreeWhichWalksDownToItsEnd()
	{
		Level("3_houby2", new[] { 1, 2, 2 });
		Assert.Equal(new[] { "Find the lost patrol", "Clear the mushroom forest", "Return to the shuttle" }, labels.Select(l => l.text));
		// Called directly, the Waypoint_ methods advance on each call with no time between them,
		// unlike the trigger path, which waits a second.
		mise.Waypoint_1();
		mise.Waypoint_2();
		Assert.False(stages[1][1].gameObject.activeSelf);
		Assert.True(stages[1][0].gameObject.activeSelf);
		mise.Waypoint_2();
		Assert.Equal(new[] { false, false, true }, icons.Select(i => i.activeSelf));
		Assert.True(labels[2].gameObject.activeSelf);
		Assert.False(stages[1][0].gameObject.activeSelf);
		// Stage 3 starts at its last waypoint, index 1, and counts down to index 0 before the end.
		Assert.True(stages[2][1].gameObject.activeSelf);
		Assert.Equal(Display.Normal, stages[2][1].DisplayStyle);
		mise.Waypoint_3();
		Assert.False(stages[2][1].gameObject.activeSelf);
		Assert.True(stages[2][0].gameObject.activeSelf);
		Assert.DoesNotContain("konec", Host.Log);
		mise.Waypoint_3();
		Assert.Contains("konec", Host.Log);
	}

	[Fact]
	public void AnEggDiesOnItsFourthHitReportsOnceAndLeavesAnEffectFor10Seconds()
	{
		vejce egg = null;
		Level("12_houby5,1", new[] { 5, 1, 0 }, () =>
		{
			// The effect prefab lies under an inactive object, out of the scene, as a prefab does.
			GameObject effect = Make("effect", tag: "Effect");
			effect.transform.parent = Make("prefabs", false).transform;
			egg = Make("egg").AddComponent<vejce>();
			// The egg's marker is the shown last waypoint of stage 1, so its death counts as one
			// waypoint: 5 becomes 4.
			egg.WaypointDestroy = stages[0][4].gameObject;
			egg.EfektPrefab = effect;
		});
		Assert.Equal("Destroy the alien eggs (5)", labels[0].text);
		for (int i = 0; i < 3; i++) egg.ApplyDamage(1);
		Assert.True(egg != null);
		egg.ApplyDamage(1);
		Assert.True(egg == null);
		Assert.Equal("Destroy the alien eggs (4)", labels[0].text);
		GameObject marker = stages[0][4].gameObject;
		Assert.False(marker.activeSelf);
		Assert.False(marker.GetComponent<BoxCollider>().enabled);
		Assert.Equal(Display.Off, marker.GetComponent<Waypoint>().DisplayStyle);
		Assert.Single(Host.Log, "sound mission");
		Assert.NotNull(GameObject.FindGameObjectWithTag("Effect"));

		// Hitting the destroyed egg again changes no count and plays no second sound; the effect
		// copy is gone 10 seconds later.
		egg.ApplyDamage(1);
		Assert.Equal("Destroy the alien eggs (4)", labels[0].text);
		Assert.Single(Host.Log, "sound mission");
		Host.Run(10);
		Assert.Null(GameObject.FindGameObjectWithTag("Effect"));
	}

	[Fact]
	public void OnlyTheNearestLiveEggShowsItsMarker()
	{
		vejce[] eggs = null;
		Level("12_houby5,1", new[] { 3, 0, 0 }, () =>
		{
			Make("camera", tag: "MainCamera").AddComponent<Camera>();
			// Eggs at x = 5, 2 and 8 use markers 0, 1 and 2, so the egg at 2 is nearest the
			// origin; once it is destroyed the egg at 5 takes over and the one at 8 stays hidden.
			eggs = new[] { 5f, 2f, 8f }.Select((distance, i) =>
			{
				vejce e = Make("egg").AddComponent<vejce>();
				e.transform.position = new Vector3(distance, 0, 0);
				e.WaypointDestroy = stages[0][i].gameObject;
				return e;
			}).ToArray();
			Make("check").AddComponent<CheckEgg>().Vejce = eggs.Select(e => e.gameObject).ToArray();
		});
		Host.Run(1.5f);
		Assert.Equal(new[] { Display.Off, Display.Normal, Display.Off }, stages[0].Select(w => w.DisplayStyle));
		UnityEngine.Object.Destroy(eggs[1].gameObject);
		Host.Run(2);
		Assert.Equal(Display.Normal, stages[0][0].DisplayStyle);
		Assert.Equal(Display.Off, stages[0][2].DisplayStyle);
	}
}
