/*
 * Sticks to any zomb-tagged body it hits with a fixed joint that breaks above a force of 9999.
 */
using System;
using UnityEngine;

[Serializable]
public class skeletAttacca : MonoBehaviour
{
	public virtual void OnCollisionEnter(Collision collision)
	{
		if (collision.gameObject.tag == "zomb")
		{
			FixedJoint joint = gameObject.AddComponent<FixedJoint>();
			joint.connectedBody = collision.gameObject.GetComponent<Rigidbody>();
			joint.breakForce = 9999f;
		}
	}
}
