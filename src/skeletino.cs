/*
 * Each step in contact with a collide-tagged object, the head gets 4.5 upward velocity and a
 * forward push.
 */
using System;
using UnityEngine;

[Serializable]
public class skeletino : MonoBehaviour
{
	public Rigidbody testa;

	public virtual void OnCollisionStay(Collision collision)
	{
		if (collision.gameObject.tag == "collide")
		{
			testa.velocity = new Vector3(0f, 4.5f, 0f);
			testa.AddRelativeForce(0f, 0f, 999f);
		}
	}
}
