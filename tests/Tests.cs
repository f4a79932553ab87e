/*
 * Checks the game's scripts on the stub engine with xUnit. The constructor queues scene 0 through
 * a builder that only records the index, so its frame destroys whatever the last test left. It
 * also resets input and the static fields of level and zomby, and leaves loaded at -1, meaning no
 * scene has been requested. Tests build the whole scene with Program.Build, or single objects with
 * the helpers, then run frames and check positions, texts, counts and loaded. Parallel runs are
 * off because all tests share the engine's static scene and input.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Tests
{
	private int loaded;

	public Tests()
	{
		Input.held.Clear();
		Input.axes.Clear();
		SceneManager.builder = index => loaded = index;
		SceneManager.LoadScene(0);
		// The queued load runs at the end of this frame, destroying every object before the
		// builder sets loaded to 0.
		Engine.Frame();
		loaded = -1;
		level.number = 1;
		level.punti = 0;
		level.bodyPart = 100;
		level.entombed = false;
		zomby.urla = false;
	}

	private static GameObject Make(string name, string tag, float z, bool body = false, bool trigger = false)
	{
		GameObject g = new GameObject(name);
		g.tag = tag;
		g.transform.position = new Vector3(0f, 0f, z);
		g.AddComponent<Collider>().isTrigger = trigger;
		if (body)
		{
			g.AddComponent<Rigidbody>();
		}
		return g;
	}

	private static T Add<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();

	/// <summary>
	/// An inactive object handed to scripts as an effect; copies made from it start active, so
	/// Count counts only them.
	/// </summary>
	private static Transform Prefab(string name)
	{
		GameObject g = new GameObject(name);
		g.SetActive(false);
		return g.transform;
	}

	private static int Count(string name) => GameObject.scene.Count(g => g.activeSelf && g.name == name);

	private static void Frames(int n, string key = "")
	{
		Input.held.Add(key);
		for (int i = 0; i < n; i++)
		{
			Engine.Frame();
		}
		Input.held.Clear();
	}

	/// <summary>
	/// Calls Build directly, not through LoadScene, so loaded stays -1 until a script requests a
	/// scene.
	/// </summary>
	private static level Scene()
	{
		Program.Build(1);
		return GameObject.Find("TrackEnd").GetComponent<level>();
	}

	[Fact]
	public void LevelStartLaysTheTrackAndMovesTheTomb()
	{
		// Level 3 should lay tracks at z 0, 100 and 200 and move the tomb to 300; bodyPart 50 and
		// the disabled camera1 show that Start resets them.
		level.number = 3;
		level.bodyPart = 50;
		level l = Scene();
		l.camera1.enabled = false;
		Engine.Frame();
		Assert.Equal(new float[] { 0f, 100f, 200f }, GameObject.scene.Where(g => g.activeSelf && g.name == "track").Select(g => g.transform.position.z));
		Assert.Equal(300f, l.transform.position.z);
		Assert.True(level.bodyPart == 100 && !l.menu.enabled && l.camera1.enabled && !l.camera2.enabled);
	}

	[Fact]
	public void LevelKeysRestartOnlyBeforeTheTombAndToggleTheMenu()
	{
		level l = Scene();
		Engine.Frame();
		level.entombed = true;
		// Space while entombed must not reload. Escape counts on release, so the frame after
		// Frames, with nothing held, is the one that turns the menu on.
		Frames(1, "space");
		Frames(1, "escape");
		Engine.Frame();
		Assert.True(loaded == -1 && l.menu.enabled && Cursor.visible);
		Frames(1, "escape");
		Engine.Frame();
		Assert.False(l.menu.enabled || Cursor.visible);
		level.entombed = false;
		Frames(1, "space");
		Assert.Equal(1, loaded);
	}

	[Fact]
	public void ReachingTheTombEndsTheLevelOnce()
	{
		level.punti = 7;
		level l = Scene();
		Engine.Frame();
		GameObject moto = GameObject.Find("Moto");
		moto.transform.position = l.transform.position;
		Engine.Frame();
		Assert.True(level.entombed && l.camera2.enabled && !l.camera1.enabled && !moto);
		Assert.True(l.buttone.activeSelf && l.menu.enabled && l.GetComponent<AudioSource>().isPlaying);
		Assert.Equal("Points : 7   Body parts : 100 %", l.uiFinale.text);
		level.punti = 99;
		l.OnTriggerEnter(Make("Moto", "Player", 100f, true).GetComponent<Collider>());
		Assert.Equal("Points : 7   Body parts : 100 %", l.uiFinale.text);
	}

	[Fact]
	public void ButtonsGoToTheNextLevelOrBackToTheMenu()
	{
		level l = Scene();
		level.number = 2;
		level.punti = 5;
		l.nextLevel();
		Engine.Frame();
		Assert.True(level.number == 3 && level.punti == 5 && loaded == 1);
		l.Exit();
		Engine.Frame();
		Assert.True(level.number == 1 && level.punti == 0 && loaded == 0);
	}

	[Fact]
	public void BikeSpeedsUpAndTurnsOnlyWhenSlow()
	{
		GameObject moto = Make("Moto", "Player", 0f, true);
		moto.AddComponent<bikesburlo>();
		Rigidbody body = moto.GetComponent<Rigidbody>();
		Frames(1, "w");
		Assert.Equal(111.1f, body.velocity.z, 1);
		body.velocity = new Vector3();
		Frames(1, "a");
		// At rest, one frame of a changes the yaw by -66 * 0.02 = -1.32 degrees, read back as
		// 358.68; at speed 5, d leaves it there.
		Assert.Equal(360f - 66f * 0.02f, moto.transform.eulerAngles.y, 2);
		body.velocity = Vector3.forward * 5f;
		Frames(1, "d");
		Assert.Equal(360f - 66f * 0.02f, moto.transform.eulerAngles.y, 2);
	}

	[Fact]
	public void RiderScoresWhenFastAndLosesHalfWhenFalling()
	{
		zomby rider = Make("Moto", "Player", 0f, true).AddComponent<zomby>();
		rider.comment = Add<Text>("points");
		rider.partRide = Prefab("ride");
		rider.GetComponent<Rigidbody>().velocity = Vector3.forward * 10f;
		// At speed 10, each of the two frames scores a point, while only one ride effect is made.
		Frames(2);
		Assert.True(level.punti == 2 && rider.comment.text == "2" && Count("ride") == 1);
		rider.GetComponent<Rigidbody>().velocity = new Vector3();
		rider.transform.position = new Vector3(0f, -3f, 0f);
		Engine.Frame();
		Assert.True(level.punti == 1 && loaded == 1);
	}

	[Fact]
	public void CameraOrbitsBehindItsTarget()
	{
		// ClampAngle wraps by 360 before clamping: 370 gives 10, -370 gives -10, and 100 is held
		// to the upper limit 80.
		Assert.Equal(new float[] { 10f, -10f, 80f }, new float[] { MouseOrbit.ClampAngle(370f, -360f, 360f), MouseOrbit.ClampAngle(-370f, -360f, 360f), MouseOrbit.ClampAngle(100f, -20f, 80f) });
		MouseOrbit orbit = Add<MouseOrbit>("camera1");
		orbit.target = Make("Moto", "Player", 5f).transform;
		MouseOrbit turned = Add<MouseOrbit>("camera2");
		turned.target = orbit.target;
		turned.transform.rotation = Quaternion.Euler(350f, 270f, 0f);
		Input.axes["Mouse X"] = 18f;
		Engine.Frame();
		Assert.Equal(-10f, orbit.transform.position.x, 3);
		Assert.Equal(5f, orbit.transform.position.z, 3);
		Assert.Equal(-4.848f, turned.transform.position.z, 3);
	}

	[Fact]
	public void HeadHitOnceThenLostWhenItsJointBreaks()
	{
		GameObject head = Make("testa", "zomb", 0f, true);
		head.AddComponent<FixedJoint>().breakForce = 100f;
		collideJoint part = head.AddComponent<collideJoint>();
		part.partBotta = Prefab("botta");
		part.partBroken = Prefab("broken");
		part.UIpoint = Add<Text>("comment");
		GameObject block = Make("block", "collide", 0.5f);
		Engine.Frame();
		// The first frame already sent OnCollisionEnter, since head and block are 0.5 apart with
		// radii 0.5; this second one must not add a hit effect.
		head.SendMessage("OnCollisionEnter", new Collision { gameObject = block });
		Assert.True(Count("botta") == 1 && part.UIpoint.text == "SPACE to restart");
		// 500 exceeds the break force of 100, so the next step breaks the joint: the head is lost,
		// bodyPart falls from 100 to 92, and one broken effect appears.
		head.GetComponent<Rigidbody>().AddRelativeForce(0f, 0f, 500f);
		Engine.Frame();
		Assert.True(level.bodyPart == 92 && !head && Count("broken") == 1);
	}

	[Fact]
	public void ArmLostOnACollideObjectButNotOnceEntombed()
	{
		collideTrigger arm = Make("arm", "zomb", 0f, true, true).AddComponent<collideTrigger>();
		arm.partBotta = Prefab("botta");
		arm.partBroken = Prefab("broken");
		arm.ghost = Prefab("ghost");
		GameObject block = Make("block", "collide", 0.5f);
		level.entombed = true;
		Engine.Frame();
		Assert.True(arm && level.bodyPart == 100);
		level.entombed = false;
		arm.OnTriggerEnter(block.GetComponent<Collider>());
		Assert.True(!arm && level.bodyPart == 92 && zomby.urla);
		Assert.Equal(2, Count("botta") + Count("broken") + Count("ghost"));
	}

	[Fact]
	public void GhostsRiseFaceTheHeadAndBlowUpOnThePlayer()
	{
		new GameObject("testa");
		GameObject ghost = Make("ghost", "Untagged", 10f, false, true);
		ghost.AddComponent<ghosto>().boom = Prefab("boom");
		// Two frames lift the ghost to a y between 11 and 20 and carry it from z 10 to 32, pitched
		// toward testa at the origin.
		Frames(2);
		Vector3 p = ghost.transform.position;
		Assert.InRange(p.y, 11f, 20f);
		Assert.Equal(32f, p.z);
		Assert.Equal(-p.y / p.magnitude, (ghost.transform.rotation * Vector3.forward).y, 3);
		Rigidbody moto = Make("Moto", "Player", 31f, true).GetComponent<Rigidbody>();
		// The bike is 1 unit from the ghost, just as other is from still, so both blasts act at
		// equal range, and other ends 1.5 times as fast.
		moto.transform.position = new Vector3(0f, p.y, 31f);
		GameObject still = Make("still", "Untagged", 100f, false, true);
		still.AddComponent<gostoStatico>().boom = Prefab("boom");
		Rigidbody other = Make("Moto", "Player", 99f, true).GetComponent<Rigidbody>();
		Engine.Frame();
		Assert.True(!ghost && !still && Count("boom") == 2);
		Assert.Equal(1.5f, other.velocity.magnitude / moto.velocity.magnitude, 3);
	}

	[Fact]
	public void CarsRespawnOrCrashAndFallingBlocksGo()
	{
		level.number = 8;
		Scene();
		Engine.Frame();
		GameObject car = GameObject.Find("car");
		GameObject rock = GameObject.Find("rock");
		Assert.True(car && rock);
		// Below ground the car returns to its start at x -15 and the rock is destroyed.
		car.transform.position = rock.transform.position = new Vector3(0f, -2f, 70f);
		Engine.Frame();
		Assert.True(car.transform.position.x == -15f && !rock);
		Frames(200);
		Assert.True(!car && Count("Crash") == 1);
	}

	[Fact]
	public void TutorialShowsOnLevelOneWhileThePlayerStays()
	{
		level l = Scene();
		l.uipunti.text = "5";
		Transform moto = GameObject.Find("Moto").transform;
		// z 5 lies inside the sign's trigger, radius 3 plus 0.5; staying there shows the title and
		// hint and blanks the points text.
		moto.position = new Vector3(0f, 0f, 5f);
		Frames(2);
		Assert.Equal("Demo Level 1|ride to the Tomb|", l.uitesto.text + "|" + l.uicomment.text + "|" + l.uipunti.text);
		moto.position = new Vector3(0f, 0f, 20f);
		Engine.Frame();
		Assert.Equal(string.Empty, l.uitesto.text + l.uicomment.text);
		level.number = 2;
		GameObject later = Add<tutorial>("sign").gameObject;
		Engine.Frame();
		Assert.False(later);
	}

	[Fact]
	public void SkeletonsHoldOnPushTheHeadAndDanceOnlyWhenEntombed()
	{
		Scene();
		Engine.Frame();
		// At z 30 the bike, and the head held above it, touch the skeleton at z 30.8; the skeleton
		// then holds the head and pushes it up and forward.
		GameObject.Find("Moto").transform.position = new Vector3(0f, 0.5f, 30f);
		Engine.Frame();
		Rigidbody head = GameObject.Find("testa").GetComponent<Rigidbody>();
		FixedJoint joint = GameObject.Find("skeleton").GetComponent<FixedJoint>();
		Assert.True(joint.connectedBody == head && joint.breakForce == 9999f && head.velocity.y == 4.5f && head.velocity.z > 0f);
		Rigidbody arm = GameObject.Find("arm1").GetComponent<Rigidbody>();
		Assert.Equal(0f, arm.velocity.y);
		level.entombed = true;
		Engine.Frame();
		Assert.True(arm.velocity.y > 0f);
	}

	[Fact]
	public void EffectPlaysAClipAndGoesWithItsParticles()
	{
		AudioSource source = Add<AudioSource>("effect");
		source.gameObject.AddComponent<ParticleSystem>();
		suonoRandom sound = source.gameObject.AddComponent<suonoRandom>();
		sound.clippe = new AudioClip[] { new AudioClip(), new AudioClip() };
		zomby.urla = true;
		Engine.Frame();
		Assert.True(source.isPlaying && source && zomby.urla && sound.clippe.Contains(source.clip));
		// particleCount is 10 only while frames * 0.02 < 1, the first 50 frames; once it drops to
		// 0, the effect is gone and urla is cleared.
		Frames(60);
		Assert.False(source || zomby.urla);
	}

	[Fact]
	public void LookersTurnTowardTheirTarget()
	{
		Transform head = Make("testa", "zomb", 0f).transform;
		head.position = new Vector3(10f, 0f, 0f);
		lookatTesta camera = Add<lookatTesta>("camera2");
		Add<lookat>("skull").target = head;
		lookat idle = Add<lookat>("idle");
		// idle, with no target, keeps its 30 degree yaw, while the head at x 10 turns both lookers
		// to yaw 90.
		idle.transform.rotation = Quaternion.Euler(0f, 30f, 0f);
		Engine.Frame();
		Assert.Equal(90f, camera.transform.eulerAngles.y, 3);
		Assert.Equal(90f, GameObject.Find("skull").transform.eulerAngles.y, 3);
		Assert.Equal(30f, idle.transform.eulerAngles.y, 3);
	}
}
