/*
 * Checks the rider each frame. Falling below -2.5 halves the points and reloads scene 1, and
 * rising above 31 reloads without a penalty. Each frame above speed 9 adds a point and spawns
 * partRide once, until urla is cleared.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

[Serializable]
public class zomby : MonoBehaviour
{
	public Text comment;

	public Transform moto;

	public Transform partRide;

	[NonSerialized]
	public static bool urla;

	private float dist;

	public virtual void Update()
	{
		if (!(transform.position.y >= -2.5f))
		{
			level.punti /= 2;
			SceneManager.LoadScene(1);
		}
		if (!(transform.position.y <= 31f))
		{
			SceneManager.LoadScene(1);
		}
		if (!(GetComponent<Rigidbody>().velocity.magnitude <= 9f))
		{
			level.punti++;
			comment.text = string.Empty + level.punti;
			if (!urla)
			{
				UnityEngine.Object.Instantiate(partRide, transform.position, transform.rotation);
				urla = true;
			}
		}
	}
}
