/*
 * Runs a level scene. Start resets the per-run state, lays out the track pieces and moves the end
 * marker. Update handles restart and the Escape menu, and the trigger at the end closes the run.
 * Exit goes back to scene 0 with the points and level reset, restartLevel reloads scene 1, and
 * nextLevel raises the number before reloading it.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

[Serializable]
public class level : MonoBehaviour
{
	/// <summary>
	/// These statics survive scene reloads. Start resets bodyPart and entombed, but only Exit
	/// resets punti and number.
	/// </summary>
	[NonSerialized]
	public static int punti;

	[NonSerialized]
	public static int number = 1;

	[NonSerialized]
	public static int bodyPart = 100;

	[NonSerialized]
	public static bool entombed;

	[NonSerialized]
	public static int difficolta;

	private Canvas canvas;

	public Text uicomment;

	public Text uitesto;

	public Text uipunti;

	public Text uiFinale;

	public GameObject buttone;

	public Canvas menu;

	public Camera camera1;

	public Camera camera2;

	public GameObject[] tracks;

	public string[] testo = new string[1] { "Endtombed" };

	public virtual void Start()
	{
		entombed = false;
		menu.enabled = false;
		Cursor.visible = false;
		camera2.enabled = false;
		camera1.enabled = true;
		uicomment.text = string.Empty;
		buttone.SetActive(false);
		bodyPart = 100;
		zomby.urla = false;
		// difficolta is just the count of track prefabs, so each piece is picked uniformly from
		// all of them.
		difficolta = tracks.Length;
		// Level n is n pieces of 100 units each. At level 3 the pieces sit at z 0, 100 and 200,
		// and the end sits at z 300.
		Vector3 endPosition = GameObject.Find("TrackEnd").transform.position;
		endPosition.z = number * 100;
		GameObject.Find("TrackEnd").transform.position = endPosition;
		for (int i = 0; i < number; i++)
		{
			UnityEngine.Object.Instantiate(tracks[UnityEngine.Random.Range(0, difficolta)], new Vector3(0f, 0f, i * 100), Quaternion.identity);
		}
	}

	public virtual void Update()
	{
		// Restart is blocked once entombed, so the end screen stays up until a menu choice is
		// made.
		if (Input.GetKeyDown("space") && !entombed)
		{
			restartLevel();
		}
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			menu.enabled = !menu.enabled;
			Cursor.visible = !Cursor.visible;
		}
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		// The entombed check makes the ending run once. Setting it also enables the arm lift in
		// ballettofinale and stops body-part damage in the collide scripts.
		if (other.CompareTag("Player") && !entombed)
		{
			entombed = true;
			camera1.enabled = false;
			camera2.enabled = true;
			uitesto.text = testo[UnityEngine.Random.Range(0, testo.Length)];
			uiFinale.text = "Points : " + punti + "   Body parts : " + bodyPart + " %";
			uipunti.enabled = false;
			uicomment.text = string.Empty;
			GetComponent<AudioSource>().Play();
			// Removes the object named Moto so the ride stops at the tomb.
			UnityEngine.Object.Destroy(GameObject.Find("Moto"));
			UnityEngine.Object.Instantiate(Resources.Load("ParticleEntomb"), transform.position, transform.rotation);
			menu.GetComponent<Canvas>().enabled = true;
			Cursor.visible = true;
			buttone.SetActive(true);
		}
	}

	public virtual void Exit()
	{
		punti = 0;
		number = 1;
		SceneManager.LoadScene(0);
	}

	public virtual void restartLevel()
	{
		SceneManager.LoadScene(1);
	}

	public virtual void nextLevel()
	{
		number++;
		SceneManager.LoadScene(1);
	}
}
