/*
 * Drives the bike from the keyboard. Up or W pushes it forward with a relative force, and steering
 * at 66 degrees per second works only below speed 3.
 */
using System;
using UnityEngine;

[Serializable]
public class bikesburlo : MonoBehaviour
{
	public virtual void Update()
	{
		if (Input.GetKey("up") || Input.GetKey("w"))
		{
			GetComponent<Rigidbody>().AddRelativeForce(Vector3.forward * 5555f);
		}
		if (!(GetComponent<Rigidbody>().velocity.magnitude >= 3f))
		{
			if (Input.GetKey("left") || Input.GetKey("a"))
			{
				transform.Rotate(Vector3.up * -66f * Time.deltaTime);
			}
			if (Input.GetKey("right") || Input.GetKey("d"))
			{
				transform.Rotate(Vector3.up * 66f * Time.deltaTime);
			}
		}
	}
}
