/*
 * Moves a car forward at a random speed and keeps it only when a roll of 0..7 is at most
 * level.number. A car that falls below y -1 goes back to carStart, and hitting a Finish object
 * destroys it.
 */
using System;
using UnityEngine;

[Serializable]
public class carra : MonoBehaviour
{
	private int caso;

	private float speed = 11f;

	public Transform carStart;

	public virtual void Start()
	{
		caso = UnityEngine.Random.Range(0, 8);
		// Same roll as anticaduta: the car is kept only when caso (0..7) <= level.number.
		if (caso > level.number)
		{
			UnityEngine.Object.Destroy(base.gameObject);
		}
		// The int overload of Random.Range excludes the max, so speed is a whole number from 9 to
		// 21.
		speed = UnityEngine.Random.Range(9, 22);
	}

	public virtual void Update()
	{
		transform.Translate(Vector3.forward * speed * Time.deltaTime);
		if (!(transform.position.y >= -1f))
		{
			transform.position = carStart.transform.position;
			transform.rotation = carStart.transform.rotation;
		}
	}

	public virtual void OnCollisionEnter(Collision collision)
	{
		if (collision.gameObject.tag == "zomb")
		{
			UnityEngine.Object.Instantiate(Resources.Load("Crash"), transform.position, transform.rotation);
		}
		if (collision.gameObject.tag == "Finish")
		{
			UnityEngine.Object.Instantiate(Resources.Load("Crash"), transform.position, transform.rotation);
			UnityEngine.Object.Destroy(base.gameObject);
		}
	}
}
