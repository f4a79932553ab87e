/*
 * Plays scene 1 as a console session on the stub engine. Main installs Build as the scene builder,
 * queues scene 1 and runs one frame, whose end builds it. Each typed line then goes to Play, which
 * sets mouse axes, presses a menu button on the level component, or holds the words as keys, and
 * then runs frames. Build keeps the loaded index in scene and the new level component in tomb. The
 * session ends at end of input or once scene is no longer 1.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Does the engine's part: builds scene 1 in code and plays it from typed lines.
/// </summary>
public class Program
{
	/// <summary>
	/// Index from the last Build call; any value but 1 ends both Main's loop and Play's frame loop.
	/// </summary>
	private static int scene;

	private static level tomb;

	public static void Main()
	{
		SceneManager.builder = Build;
		SceneManager.LoadScene(1);
		// LoadScene only queues the index; this frame builds scene 1 at its end, so tomb is set
		// before the loop reads it.
		Engine.Frame();
		string line;
		while (scene == 1 && (line = Console.ReadLine()) != null)
		{
			Play(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
			Console.WriteLine(scene == 1 ? Status() : "scene 0: the main menu, which holds none of these scripts; the end");
		}
	}

	private static void Play(string[] words)
	{
		// Stays 1 for a one-word line; when the last of several words is an integer, it becomes
		// the count and is dropped, so 'w 30' holds w for 30 frames.
		int frames = 1;
		if (words.Length > 1 && int.TryParse(words[words.Length - 1], out frames))
		{
			words = words.Take(words.Length - 1).ToArray();
		}
		string word = words.Length > 0 ? words[0] : string.Empty;
		if (word == "mouse")
		{
			Input.axes["Mouse X"] = float.Parse(words[1]);
			Input.axes["Mouse Y"] = float.Parse(words[2]);
		}
		else if (word == "next" && tomb.buttone.activeSelf)
		{
			tomb.nextLevel();
		}
		else if (word == "restart" && tomb.menu.enabled)
		{
			tomb.restartLevel();
		}
		else if (word == "exit" && tomb.menu.enabled)
		{
			tomb.Exit();
		}
		else
		{
			// Button words whose button or menu is not showing also end up here and are held as
			// keys; all words of a line are held together, so 'w a 10' presses w and a at once.
			Input.held.UnionWith(words);
		}
		for (int i = 0; i < frames && scene == 1; i++)
		{
			Engine.Frame();
		}
		// Releasing input and running one more frame lets key-up checks see the release and
		// empties the previous-keys set, so the next line's keys count as newly pressed.
		Input.held.Clear();
		Input.axes.Clear();
		Engine.Frame();
	}

	private static string Status()
	{
		// Find skips destroyed and inactive objects, so a destroyed bike reads as gone.
		GameObject moto = GameObject.Find("Moto");
		string bike = moto ? "bike z " + moto.transform.position.z.ToString("0.0") + " speed " + moto.GetComponent<Rigidbody>().velocity.magnitude.ToString("0.0") : "bike gone";
		string texts = string.Concat(new Text[] { tomb.uitesto, tomb.uicomment, tomb.uipunti, tomb.uiFinale }.Where(t => t.enabled && t.text != string.Empty).Select(t => " | " + t.gameObject.name + ": " + t.text));
		return "scene 1, level " + level.number + ", tomb z " + tomb.transform.position.z + ", " + bike + ", points " + level.punti + ", body parts " + level.bodyPart + " %, " + (tomb.camera1.enabled ? "camera1" : "camera2") + ", menu " + (tomb.menu.enabled ? "on" : "off") + ", cursor " + (Cursor.visible ? "on" : "off") + texts;
	}

	private static GameObject Place(string name, float x, float y, float z, string tag = "Untagged")
	{
		GameObject g = new GameObject(name);
		g.tag = tag;
		g.transform.position = new Vector3(x, y, z);
		return g;
	}

	private static T Add<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();

	private static Rigidbody Body(GameObject g, bool trigger = false, float radius = 0.5f)
	{
		Collider collider = g.AddComponent<Collider>();
		collider.isTrigger = trigger;
		collider.radius = radius;
		return g.AddComponent<Rigidbody>();
	}

	/// <summary>
	/// The engine runs this at the end of any frame that loads a scene; indexes other than 1 only
	/// record the index.
	/// </summary>
	public static void Build(int index)
	{
		scene = index;
		if (index != 1)
		{
			return;
		}
		Text title = Add<Text>("title");
		Text comment = Add<Text>("comment");
		Text points = Add<Text>("points");
		Text final = Add<Text>("final");
		// Left inactive, so it gets no Start, Update or contacts and Find skips it; its transform
		// is the one effect handed below to the scripts that take an effect.
		GameObject effect = new GameObject("effect");
		effect.AddComponent<AudioSource>();
		effect.AddComponent<ParticleSystem>();
		effect.AddComponent<suonoRandom>().clippe = new AudioClip[] { new AudioClip { name = "scream" }, new AudioClip { name = "crash" } };
		effect.SetActive(false);
		Transform boom = effect.transform;
		GameObject track = new GameObject("track");
		track.SetActive(false);
		GameObject ghost = new GameObject("ghost");
		ghost.SetActive(false);
		Body(ghost, true, 1f);
		ghost.AddComponent<ghosto>().boom = boom;
		Rigidbody bike = Body(Place("Moto", 0f, 0.5f, 0f, "Player"));
		bike.mass = 1000f;
		bike.gameObject.AddComponent<bikesburlo>();
		zomby rider = bike.gameObject.AddComponent<zomby>();
		rider.comment = points;
		rider.moto = bike.transform;
		rider.partRide = boom;
		Rigidbody head = Body(Place("testa", 0f, 1.5f, 0f, "zomb"));
		// The joint takes its offset on the first physics step, which keeps the head one unit
		// above the bike until a frame's accumulated force on the head exceeds 3000.
		head.gameObject.AddComponent<FixedJoint>().connectedBody = bike;
		head.GetComponent<FixedJoint>().breakForce = 3000f;
		collideJoint hit = head.gameObject.AddComponent<collideJoint>();
		hit.partBotta = boom;
		hit.partBroken = boom;
		hit.UIpoint = comment;
		Rigidbody arm = Body(Place("arm", 0.5f, 1f, 0f, "zomb"), true);
		arm.gameObject.AddComponent<FixedJoint>().connectedBody = bike;
		collideTrigger broken = arm.gameObject.AddComponent<collideTrigger>();
		broken.partBotta = boom;
		broken.partBroken = boom;
		broken.ghost = ghost.transform;
		GameObject sign = Place("sign", 0f, 1f, 5f);
		Body(sign, true, 3f);
		sign.AddComponent<tutorial>();
		commento words = sign.AddComponent<commento>();
		words.uitesto = title;
		words.comment = comment;
		words.punti = points;
		Place("block", 0f, 1f, 30f, "collide").AddComponent<Collider>();
		Rigidbody skeleton = Body(Place("skeleton", 0f, 1.5f, 30.8f));
		skeleton.gameObject.AddComponent<skeletAttacca>();
		skeleton.gameObject.AddComponent<skeletino>().testa = head;
		skeleton.gameObject.AddComponent<lookat>().target = bike.transform;
		Body(Place("phantom", 0f, 1f, 50f), true, 1f).gameObject.AddComponent<gostoStatico>().boom = boom;
		Transform start = Place("carStart", -15f, 0.5f, 70f).transform;
		start.rotation = Quaternion.Euler(0f, 90f, 0f);
		Rigidbody car = Body(Place("car", -15f, 0.5f, 70f), false, 1f);
		car.transform.rotation = start.rotation;
		car.gameObject.AddComponent<carra>().carStart = start;
		Place("Finish", 15f, 0.5f, 70f, "Finish").AddComponent<Collider>();
		Place("rock", 3f, 0.5f, 80f).AddComponent<anticaduta>();
		Canvas menu = Add<Canvas>("menu");
		GameObject next = new GameObject("Next");
		Camera camera1 = Place("camera1", 0f, 3f, -10f).AddComponent<Camera>();
		camera1.gameObject.AddComponent<MouseOrbit>().target = bike.transform;
		Camera camera2 = Place("camera2", 5f, 5f, 0f).AddComponent<Camera>();
		camera2.gameObject.AddComponent<lookatTesta>();
		GameObject end = Place("TrackEnd", 0f, 0.5f, 0f);
		Body(end, true, 2f);
		end.AddComponent<AudioSource>();
		tomb = end.AddComponent<level>();
		tomb.uicomment = comment;
		tomb.uitesto = title;
		tomb.uipunti = points;
		tomb.uiFinale = final;
		tomb.buttone = next;
		tomb.menu = menu;
		tomb.camera1 = camera1;
		tomb.camera2 = camera2;
		tomb.tracks = new GameObject[] { track };
		// Placed at level.number * 100 as read during this build, e.g. 100 on level 1, the z the
		// tests show the tomb moving to.
		GameObject dance = Place("dance", 3f, 0.5f, level.number * 100);
		Body(dance, true, 1f);
		ballettofinale arms = dance.AddComponent<ballettofinale>();
		arms.braccio1 = Body(Place("arm1", 3.5f, 0.5f, level.number * 100, "collide"));
		arms.braccio2 = Body(Place("arm2", 2.5f, 0.5f, level.number * 100, "collide"));
	}
}
