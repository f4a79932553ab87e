/*
 * While a collide-tagged collider stays in this trigger after the level is entombed, each physics
 * step adds sostegno of upward velocity to both arm bodies.
 */
using System;
using UnityEngine;

[Serializable]
public class ballettofinale : MonoBehaviour
{
	public int sostegno = 33;

	public Rigidbody braccio1;

	public Rigidbody braccio2;

	public virtual void OnTriggerStay(Collider other)
	{
		if (other.gameObject.tag == "collide" && level.entombed)
		{
			braccio1.velocity = braccio1.velocity + new Vector3(0f, sostegno, 0f);
			braccio2.velocity = braccio2.velocity + new Vector3(0f, sostegno, 0f);
		}
	}
}
