using System;
using System.Collections.Generic;
using System.Linq;
using ch.sycoforge.Decal;
using UnityEngine;
using Xunit;

public class EffectTests : EngineTest
{
	[Fact]
	public void OneAdInstanceShowsAnAdAfterLevelLoadsAtMostOncePer30Seconds()
	{
		// The menu is loaded twice, so this list ends with two copies; built[1] is the second one.
		List<Reklamy> built = new List<Reklamy>();
		Load("NovyMenu", () => built.Add(Make("ads").AddComponent<Reklamy>()));
		Host.Run(1);
		Host.Load("level");
		// The ad comes between 0.4 and 0.6 seconds after the level load.
		Host.Run(0.4f);
		Assert.DoesNotContain("ad shown", Host.Log);
		Host.Run(0.2f);
		Assert.Single(Host.Log, "ad shown");
		Assert.Same(built[0], Reklamy.Instance);

		Host.Load("NovyMenu");
		// The second copy is destroyed on load while Reklamy.Instance stays set to the first.
		Assert.True(built[1] == null);
		Assert.True(Reklamy.Instance != null);
		// About 6 seconds after the first ad a level load shows nothing; about 37 seconds after it
		// the next load shows the second ad.
		Host.Run(5);
		Host.Load("level");
		Host.Run(1);
		Assert.Single(Host.Log, "ad shown");
		Host.Run(30);
		Host.Load("level");
		Host.Run(1);
		Assert.Equal(2, Host.Log.Count(l => l == "ad shown"));

		// A load while no ad is ready leaves no early end to the next ad's cooldown.
		Host.Run(30);
		UnityEngine.Advertisements.Advertisement.initialized = false;
		Host.Load("level");
		Host.Run(1);
		UnityEngine.Advertisements.Advertisement.initialized = true;
		Host.Run(10);
		Host.Load("level");
		Host.Run(1);
		Assert.Equal(3, Host.Log.Count(l => l == "ad shown"));
		Host.Run(20);
		Host.Load("level");
		Host.Run(1);
		Assert.Equal(3, Host.Log.Count(l => l == "ad shown"));
	}

	static int TextureLimit(int memory)
	{
		Host.Reset();
		Host.MemorySize = memory;
		Make("memory").AddComponent<GetMemory>();
		Host.Frame();
		Assert.Equal(memory, PlayerPrefs.GetInt("ram"));
		return QualitySettings.masterTextureLimit;
	}

	[Fact]
	public void MemoryBetween400And650MBHalvesTheTextures() => Assert.Equal(1, TextureLimit(500));

	[Fact]
	public void MemoryBelow400MBQuartersTheTexturesAndFrom650OrAt400KeepsThem()
	{
		// Traced: 399 quarters (limit 2), 400 and 650 keep full size (0) and 500 halves (1), so
		// exactly 400 lies outside the halving band.
		Assert.Equal(2, TextureLimit(399));
		Assert.Equal(0, TextureLimit(400));
		Assert.Equal(0, TextureLimit(650));
	}

	static void Box(float x, float y, float z, float size)
	{
		BoxCollider box = Make("box").AddComponent<BoxCollider>();
		box.transform.position = new Vector3(x, y, z);
		box.size = new Vector3(size, size, size);
	}

	/// <summary>
	/// A 10-unit cube centred 5 below the origin, so its top face is the ground at y = 0.
	/// </summary>
	static void Floor() => Box(0, -5, 0, 10);

	/// <summary>A CreateDecal 0.05 above the ground; returns the decal it placed, or null.</summary>
	static GameObject PlaceDecal(Action scene, bool getHit = true, bool nahoda = false, int seed = 0)
	{
		Host.Reset();
		UnityEngine.Random.InitState(seed);
		Load("level", () =>
		{
			// The prefab sits under an inactive parent so the tag search at the end can only find
			// a placed copy.
			EasyDecal decal = Make("blood", tag: "Decal").AddComponent<EasyDecal>();
			decal.transform.parent = Make("prefabs", false).transform;
			scene?.Invoke();
			CreateDecal creator = Make("decal").AddComponent<CreateDecal>();
			creator.DecalPrefab = new[] { decal };
			creator.getHit = getHit;
			creator.nahoda = nahoda;
			creator.transform.position = new Vector3(0, 0.05f, 0);
		});
		Host.Frame();
		return GameObject.FindGameObjectWithTag("Decal");
	}

	[Fact]
	public void ADecalLiftsItselfAndLandsOnTheFirstHit()
	{
		Transform placed = PlaceDecal(Floor).transform;
		Assert.Equal(Vector3.zero, placed.position);
		Assert.Equal(Vector3.up, placed.rotation * Vector3.up);
	}

	[Fact]
	public void DecalRaysGoInOrderAndWithoutGetHitTheDecalKeepsItsOwnPose()
	{
		// A wall 0.25 to the right is in reach of the 0.3 ray, but the 0.2 ray down comes first.
		Assert.Equal(Vector3.zero, PlaceDecal(() => { Floor(); Box(5.25f, 0, 0, 10); }).transform.position);
		// A wall 0.01 ahead is hit by the short forward ray before the ray down reaches the floor.
		Transform onWall = PlaceDecal(() => { Floor(); Box(0, 0, 5.01f, 10); }).transform;
		// Traced: the decal is lifted from 0.05 to 0.15, where the 0.2 ray down still reaches the
		// floor at 0, but the forward ray meets the wall face at 5.01 - 5 = 0.01 first, so it
		// lands at (0, 0.15, 0.01) with its up axis turned out of the wall along -z.
		Assert.Equal(new Vector3(0, 0.15f, 0.01f), onWall.position);
		Assert.Equal(-Vector3.forward, onWall.rotation * Vector3.up);
		// With no collider nothing is hit and no decal is left; with getHit off the decal stays at
		// the lifted height.
		Assert.Null(PlaceDecal(null));
		Assert.Equal(new Vector3(0, 0.15f, 0), PlaceDecal(null, getHit: false).transform.position);

		int placed = 0;
		for (int seed = 0; seed < 20; seed++)
			if (PlaceDecal(Floor, nahoda: true, seed: seed) != null) placed++;
		// nahoda skips about half.
		Assert.InRange(placed, 4, 16);
	}

	[Fact]
	public void TimedRemovalsTakeTheirObjectsAtTheirTimes()
	{
		// Windows traced from the checks below: arc, shrapnel and the Blood-tagged object go
		// between 0.5 and 1.25 seconds, plain (waitTime 2) between 1.25 and 2.25, and the grenade
		// itself between 2.25 and 5.25.
		GameObject plain = null, grenade = null, shrapnel = null, arc = null, trigger = null;
		Load("level", () =>
		{
			plain = Make("plain");
			plain.AddComponent<waitAndDestroy>().waitTime = 2;
			grenade = Make("grenade");
			shrapnel = Make("shrapnel");
			shrapnel.transform.parent = grenade.transform;
			grenade.AddComponent<waitAndDestroy_grenade>().podObjekty = shrapnel;
			arc = Make("arc");
			arc.AddComponent<ArcReactor_EmitterDestructor>();
			trigger = Make("trigger");
			trigger.AddComponent<destroyTrigger>();
		});
		GameObject blood = Make("blood", tag: "Blood"), rock = Make("rock");
		// Only the Blood-tagged object sent to destroyTrigger is removed; the untagged rock stays.
		trigger.SendMessage("OnTriggerEnter", blood.AddComponent<BoxCollider>());
		trigger.SendMessage("OnTriggerEnter", rock.AddComponent<BoxCollider>());
		Host.Run(0.5f);
		Assert.True(shrapnel != null && arc != null && blood != null);
		Host.Run(0.75f);
		Assert.True(shrapnel == null && arc == null && blood == null);
		Assert.True(rock != null && plain != null && grenade != null);
		Host.Run(1);
		Assert.True(plain == null && grenade != null);
		Host.Run(3);
		Assert.True(grenade == null);
	}

	[Fact]
	public void ParticlesStopLoopingAfterFiveSeconds()
	{
		GameObject fx = Make("fx");
		fx.AddComponent<pauseParticle>();
		ParticleSystem own = fx.AddComponent<ParticleSystem>();
		GameObject spark = Make("spark");
		spark.transform.parent = fx.transform;
		ParticleSystem child = spark.AddComponent<ParticleSystem>();
		// The object's own system and the child's both still loop at 4.9 seconds and are stopped
		// by 5.1.
		Host.Run(4.9f);
		Assert.True(own.loop && child.loop);
		Host.Run(0.2f);
		Assert.False(own.loop || child.loop);
	}

	[Fact]
	public void TheRadarConeSpinsEachFrame()
	{
		RadarConeTest cone = Make("cone").AddComponent<RadarConeTest>();
		cone.speed = 45;
		// Two frames at speed 45 add up to a quarter turn that carries local right onto world up.
		Host.Frame();
		Host.Frame();
		Assert.Equal(Vector3.up, cone.transform.rotation * Vector3.right);
	}

	[Fact]
	public void RegainingFocusLocksAndHidesTheCursor()
	{
		GameObject g = Make("mouse");
		g.AddComponent<MouseLock>();
		g.SendMessage("OnApplicationFocus", false);
		Assert.Equal(CursorLockMode.None, Cursor.lockState);
		g.SendMessage("OnApplicationFocus", true);
		Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
		Assert.False(Cursor.visible);
	}

	[Fact]
	public void DemoLoadSceneLoadsByNameAndIgnoresAnEmptyName()
	{
		DemoLoadScene loader = Make("loader").AddComponent<DemoLoadScene>();
		loader.LoadScene();
		Host.Frame();
		Assert.Equal("", Application.loadedLevelName);
		loader.sceneName = "demo";
		loader.LoadScene();
		Host.Frame();
		Assert.Equal("demo", Application.loadedLevelName);
	}

	[Fact]
	public void TheStepBarStepsDownAndUpAgainAndWithoutABarTheDemoTurnsOff()
	{
		SpaceD_StepBar bar = Make("bar").AddComponent<SpaceD_StepBar>();
		bar.gameObject.AddComponent<StepBarTest>();
		StepBarTest lone = Make("lone").AddComponent<StepBarTest>();
		List<int> steps = new List<int>();
		// Samples start 0.25 seconds in and follow every 0.5 seconds, and each differs from the
		// one before by exactly one step.
		Host.Run(0.25f);
		for (int i = 0; i < 11; i++)
		{
			steps.Add(bar.step);
			Host.Run(0.5f);
		}
		Assert.Equal(new[] { 5, 4, 3, 2, 1, 0, 1, 2, 3, 4, 5 }, steps);
		Assert.False(lone.enabled);
	}

	[Fact]
	public void ExampleWeaponsAreAddedTheArrowsWrapAndTheTipFades()
	{
		SpaceD_WeaponSwitch weapons = Make("switch").AddComponent<SpaceD_WeaponSwitch>();
		UIPanel panel = weapons.gameObject.AddComponent<UIPanel>();
		panel.alpha = 0;
		UILabel tip = Make("tip").AddComponent<UILabel>();
		tip.alpha = 0;
		AddExampleWeapons demo = Make("demo").AddComponent<AddExampleWeapons>();
		Set(demo, "weaponSwitch", weapons);
		Set(demo, "exampleWeapons", new[] { Make("gun"), Make("rifle"), Make("cannon") });
		Set(demo, "tip", tip);
		Make("no switch").AddComponent<AddExampleWeapons>();
		Host.Run(1);
		// Three example weapons give lastIndex 2, and the tip has faded in within the first
		// second.
		Assert.Equal(2, weapons.lastIndex);
		Assert.True(tip.alpha > 0.9f);

		// From index 0 the left arrow wraps to 2 and the switch shows the panel at full alpha; the
		// two right arrows then wrap 2 to 0 and go on to 1.
		Host.Press(KeyCode.LeftArrow);
		Host.Frame();
		Assert.Equal(2, weapons.currentIndex);
		Assert.Equal(1, panel.alpha);
		Host.Press(KeyCode.RightArrow);
		Host.Frame();
		Assert.Equal(0, weapons.currentIndex);
		Host.Press(KeyCode.RightArrow);
		Host.Frame();
		Assert.Equal(1, weapons.currentIndex);
		Host.Run(1);
		Assert.True(tip.alpha < 0.1f);
	}

	[Fact]
	public void SpellsComeByIndexAndTheirFlagsCombine()
	{
		SpaceD_Spells book = ScriptableObject.CreateInstance<SpaceD_Spells>();
		book.spells = new[] { new SpellInfo { Name = "Shield", Flags = SpellInfo_Flags.IsDefence }, new SpellInfo { Name = "Blast", Flags = SpellInfo_Flags.IsAttack.Add(SpellInfo_Flags.PressOnly) } };
		// IsAttack with PressOnly gives 24; adding a flag already set changes nothing, Has(None)
		// is true, Has of several flags needs all of them, Is needs an exact match and Remove
		// leaves only IsAttack.
		SpellInfo blast = book.Get(1);
		Assert.Equal("Blast", blast.Name);
		Assert.Equal(24, (int)blast.Flags);
		Assert.Equal(blast.Flags, blast.Flags.Add(SpellInfo_Flags.IsAttack));
		Assert.True(blast.Flags.Has(SpellInfo_Flags.PressOnly));
		Assert.True(blast.Flags.Has(SpellInfo_Flags.None));
		Assert.False(blast.Flags.Has(SpellInfo_Flags.PressOnly | SpellInfo_Flags.IsDefence));
		Assert.False(blast.Flags.Is(SpellInfo_Flags.IsAttack));
		Assert.True(blast.Flags.Remove(SpellInfo_Flags.PressOnly).Is(SpellInfo_Flags.IsAttack));
		// Index 2 is past the two spells and throws IndexOutOfRangeException.
		Assert.Throws<IndexOutOfRangeException>(() => book.Get(2));
	}
}
