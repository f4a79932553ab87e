/*
 * Reacts to hits on a jointed body part. A collide-tagged hit before entombing shows the impact
 * effect only while zomby.urla is clear. A broken joint spawns debris, costs 8 body-part points
 * and removes the part.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class collideJoint : MonoBehaviour
{
	public Transform partBotta;

	public Transform partBroken;

	public Text UIpoint;

	public virtual void OnCollisionEnter(Collision collision)
	{
		if (collision.gameObject.tag == "collide" && !level.entombed && !zomby.urla)
		{
			UnityEngine.Object.Instantiate(partBotta, transform.position, transform.rotation);
			UIpoint.text = "SPACE to restart";
			zomby.urla = true;
		}
	}

	public virtual void OnJointBreak(float breakForce)
	{
		UnityEngine.Object.Instantiate(partBroken, transform.position, transform.rotation);
		level.bodyPart -= 8;
		UIpoint.text = "SPACE to restart";
		UnityEngine.Object.Destroy(base.gameObject);
	}
}
