/*
 * Checks the player's scripts: the suit zone and its use button, first-person input driving the
 * motor, enemy difficulty scaling, a survival wave and a laser zone. SuitZone loads a level with a
 * Team2 player, a Network-tagged object, an inactive use button and a suit zone set for either a
 * camera view or a door unlock, with a hidden suit camera, a shown player camera, an animator and
 * hidden beams under a door. FpsPlayer saves a look sensitivity before loading a player with a
 * motor, an input script and a slider, so the saved value is there at startup.
 */
using System.Linq;
using AIBehavior;
using UnityEngine;
using Xunit;

public class PlayerTests : EngineTest
{
	useButton button;
	cameraOblek zone;
	GameObject player, network, beams;

	void SuitZone(bool door)
	{
		Load("level", () =>
		{
			player = Make("player", tag: "Team2");
			player.AddComponent<PlayerDamageSolo>();
			player.AddComponent<BoxCollider>();
			network = Make("network", tag: "Network");
			button = Make("use", false).AddComponent<useButton>();
			zone = Make("zone").AddComponent<cameraOblek>();
			zone.viewCamera = !door;
			zone.unlockDoor = door;
			zone.gameObject.AddComponent<AudioSource>().clip = new AudioClip { name = "suit", length = 1 };
			zone.UseButton = button;
			zone.kamery = new[] { Make("suit camera", false), Make("player camera") };
			zone.animace = Make("suit").AddComponent<Animator>();
			beams = zone.paprsky = Make("beams", false);
			beams.transform.parent = Make("door").transform;
			// spatialBlend 1 is the 3D setting that the camera view turns to 0 and back.
			beams.AddComponent<AudioSource>().spatialBlend = 1;
		});
		Host.Frame();
	}

	void Enter(Component trigger, Component other, string message = "OnTriggerEnter") => trigger.gameObject.SendMessage(message, other);

	[Fact]
	public void ThePlayerArmsTheUseButtonAndAClickPlaysTheSuitCameraView()
	{
		SuitZone(door: false);
		Collider body = player.GetComponent<BoxCollider>();
		// Entering the zone arms the button for the suit view and leaving disarms it; after
		// re-entering, one frame passes before the click.
		Enter(zone, body);
		Assert.True(button.gameObject.activeSelf && button.viewOblek);
		Enter(zone, body, "OnTriggerExit");
		Assert.False(button.gameObject.activeSelf || button.viewOblek);
		Enter(zone, body);
		Host.Frame();
		button.gameObject.SendMessage("OnClick");
		Assert.False(network.activeSelf || button.gameObject.activeSelf || ETCInput.GetControlVisible("Joystick"));

		// By 1.1 seconds the suit view is running: suit camera and beams on, player camera off,
		// beam sound made 2D and the animator destroyed.
		Host.Run(1.1f);
		Assert.True(zone.kamery[0].activeSelf && beams.activeSelf);
		Assert.False(zone.kamery[1].activeSelf);
		Assert.Equal(0, beams.GetComponent<AudioSource>().spatialBlend);
		Assert.True(zone.animace == null);

		// By 14.1 seconds everything is restored, including the joystick, the network object and
		// the 3D beam sound.
		Host.Run(13);
		Assert.False(zone.kamery[0].activeSelf || beams.activeSelf);
		Assert.True(zone.kamery[1].activeSelf && network.activeSelf && ETCInput.GetControlVisible("Joystick"));
		Assert.Equal(1, beams.GetComponent<AudioSource>().spatialBlend);
	}

	[Fact]
	public void NearAmmoTheClickRefillsOwnedWeaponsElseTheDoorUnlocksTheSuit()
	{
		SuitZone(door: true);
		PlayerPrefsX.SetBoolArray("zbrane2", new[] { true, false });
		PlayerPrefsX.SetIntArray("naboje2Left", new[] { 3, 4 });
		Collider ammo = Make("ammo", tag: "Ammo").AddComponent<BoxCollider>();
		// The ammo collider is sent to the player's own trigger, which puts the player near ammo.
		Enter(player.transform, ammo);
		Enter(zone, player.GetComponent<BoxCollider>());
		Assert.True(button.openEnergyDoor);
		Host.Frame();
		button.gameObject.SendMessage("OnClick");
		// Near ammo the click refills only the owned first weapon, 3 to 90, leaves the unowned one
		// at 4 and keeps the network object on.
		Assert.Equal(new[] { 90, 4 }, PlayerPrefsX.GetIntArray("naboje2Left"));
		Assert.True(network.activeSelf);

		Enter(player.transform, ammo, "OnTriggerExit");
		button.gameObject.SendMessage("OnClick");
		// Away from ammo the click opens the door: still there at 5 seconds, hidden by 7, and
		// maOblek is then set.
		Host.Run(5);
		Assert.True(beams.transform.parent.gameObject.activeSelf);
		Host.Run(2);
		Assert.False(beams.transform.parent.gameObject.activeSelf);
		Assert.True(zone.maOblek);
	}

	FPSinput input;
	FPScontroller motor;

	void FpsPlayer(float savedSensitivity)
	{
		PlayerPrefs.SetFloat("LookSensitivity", savedSensitivity);
		Load("level", () =>
		{
			GameObject p = Make("player");
			motor = p.AddComponent<FPScontroller>();
			motor.lookObj = Make("look");
			input = p.AddComponent<FPSinput>();
			input.SliderLook = Make("slider").AddComponent<UISlider>();
		});
		Host.Frame();
	}

	[Fact]
	public void SensitivityStickRunAndKeysDriveTheMotor()
	{
		FpsPlayer(0.4f);
		// A saved 0.4 is shown on the slider and gives look sensitivity 20 on both axes and in
		// WeaponManager.Look, which is 0.4 × 50; the next test's 0.01 gives 0.5 the same way.
		Assert.Equal(0.4f, input.SliderLook.value);
		Assert.Equal(20f, ETCInput.GetAxisSensitivity("HorizontalLook"));
		Assert.Equal(20f, ETCInput.GetAxisSensitivity("VerticalLook"));
		Assert.Equal(20f, WeaponManager.Look);
		Assert.Equal(0.4f, PlayerPrefs.GetFloat("LookSensitivity"));

		ETCInput.SetAxis("Horizontal", 0.5f);
		Host.Frame();
		// A horizontal axis of 0.5 gives a move of 0.25 along x.
		Assert.Equal(new Vector3(0.25f, 0, 0), motor.inputMoveDirection);
		// behZacatek turns off the joystick and runs forward at full length; behKonec turns the
		// joystick back on.
		input.behZacatek();
		Assert.False(ETCInput.GetControlActivated("Joystick"));
		Host.Frame();
		Assert.Equal(Vector3.forward, motor.inputMoveDirection);
		Assert.True(motor.inputRun);
		input.behKonec();
		Assert.True(ETCInput.GetControlActivated("Joystick"));

		Host.Hold(KeyCode.LeftShift, true);
		Host.Press(KeyCode.Space);
		Host.Press(KeyCode.C);
		Host.Press(KeyCode.LeftControl);
		// Shift is held, so run stays set; the pressed keys set jump, crouch and prone for that
		// frame only and are clear one frame later.
		Host.Frame();
		Assert.True(motor.inputRun && motor.inputJump && motor.inputCrouch && motor.inputProne);
		Host.Frame();
		Assert.False(motor.inputJump || motor.inputCrouch || motor.inputProne);
		// skokZacatek keeps jump set across frames until skokKonec.
		input.skokZacatek();
		Host.Run(0.1f);
		Assert.True(motor.inputJump);
		input.skokKonec();
		Host.Frame();
		Assert.False(motor.inputJump);
	}

	[Fact]
	public void SensitivityStaysAtLeast001AndTheStickMovesRelativeToThePlayerAtMostFullSpeed()
	{
		FpsPlayer(0);
		// A saved 0 is raised to 0.01, and the raised value is written back.
		Assert.Equal(0.01f, input.SliderLook.value);
		Assert.Equal(0.5f, ETCInput.GetAxisSensitivity("HorizontalLook"), 5);
		Assert.Equal(0.01f, PlayerPrefs.GetFloat("LookSensitivity"));

		input.transform.rotation = Quaternion.Euler(0, 90, 0);
		ETCInput.SetAxis("Vertical", 2);
		Host.Frame();
		// With the player turned 90 degrees about y, a vertical axis of 2 moves along world right
		// at length 1, not 2.
		Assert.Equal(Vector3.right, motor.inputMoveDirection);
	}

	static ObtiznostNastaveni Settings(float zivot, float utok, float rychlost)
	{
		ObtiznostNastaveni s = ScriptableObject.CreateInstance<ObtiznostNastaveni>();
		s.Zivot = zivot;
		s.Utok = utok;
		s.Rychlost = rychlost;
		return s;
	}

	[Fact]
	public void DifficultyScalesTheEnemyThenItGoesIdleOrPatrol()
	{
		// level 1 picks the second settings, (2, 4, 3): health 100 × 2 = 200, attack 10 × 4 = 40,
		// seek speed 4 × 3 = 12 and patrol speed 2 × 3 = 6.
		PlayerPrefs.SetInt("level", 1);
		AIBehaviors fsm = null;
		AIAnimationStates animations = null;
		Load("level", () =>
		{
			GameObject enemy = Make("enemy");
			fsm = enemy.AddComponent<AIBehaviors>();
			fsm.health = 100;
			fsm.states = new BaseState[] { new IdleState { name = "Idle" }, new PatrolState { name = "Patrol", movementSpeed = 2 }, new SeekState { name = "Seek", movementSpeed = 4 }, new AttackState { name = "Attack", attackDamage = 10 } };
			animations = enemy.AddComponent<AIAnimationStates>();
			animations.states = new[] { new AIAnimationState(), new AIAnimationState() };
			enemy.AddComponent<Obtiznost>().sco = new[] { Settings(1, 1, 1), Settings(2, 4, 3) };
		});
		Host.Frame();
		Assert.Equal(200, fsm.health);
		Assert.Equal(40, fsm.GetState<AttackState>().attackDamage);
		Assert.Equal(12, fsm.GetState<SeekState>().movementSpeed);
		Assert.Equal(6, fsm.GetState<PatrolState>().movementSpeed);
		Assert.Equal(2, animations.states[1].speed, 5);
		Assert.Equal(1, animations.states[0].speed);
		// No state is chosen on the first frame; by 0.1 seconds the enemy is idle or patrolling.
		Assert.Null(fsm.currentState);
		Host.Run(0.1f);
		Assert.Contains(fsm.currentState.name, new[] { "Idle", "Patrol" });
	}

	[Fact]
	public void ThePlayerEnteringTheWaveActivatesItsEnemiesOneASecondOnce()
	{
		survivalWave wave = null;
		GameObject[] enemies = null;
		Load("level", () =>
		{
			enemies = new[] { Make("enemy 1", false), Make("enemy 2", false), Make("enemy 3", false) };
			wave = Make("wave").AddComponent<survivalWave>();
			wave.nepratele = enemies;
		});
		Collider body = Make("player", tag: "Team2").AddComponent<BoxCollider>();
		// A collider not tagged Team2 starts nothing.
		Enter(wave, Make("rock").AddComponent<BoxCollider>());
		Host.Frame();
		Assert.False(enemies[0].activeSelf);
		Enter(wave, body);
		Host.Frame();
		Assert.Equal(new[] { true, false, false }, enemies.Select(e => e.activeSelf));
		Host.Run(1);
		Assert.Equal(new[] { true, true, false }, enemies.Select(e => e.activeSelf));
		// A second entry neither restarts nor speeds up the wave: enemy 3 is still off right after
		// it and comes on a second later.
		Enter(wave, body);
		Host.Frame();
		Assert.False(enemies[2].activeSelf);
		Host.Run(1);
		Assert.True(enemies[2].activeSelf);
	}

	[Fact]
	public void LaserObjectsShowOnlyWhileThePlayerIsInside()
	{
		LaserOptimalizationScript laser = null;
		Load("level", () =>
		{
			laser = Make("zone").AddComponent<LaserOptimalizationScript>();
			laser.Objects = new[] { Make("laser 1"), Make("laser 2") };
		});
		// The laser objects are switched off when the level loads, before the player ever enters.
		Assert.DoesNotContain(laser.Objects, o => o.activeSelf);
		Collider body = Make("player", tag: "Team2").AddComponent<BoxCollider>();
		Enter(laser, body);
		Assert.True(laser.Objects.All(o => o.activeSelf));
		Enter(laser, body, "OnTriggerExit");
		Assert.DoesNotContain(laser.Objects, o => o.activeSelf);
	}
}
