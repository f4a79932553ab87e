/*
 * A fixed ghost. When the player enters its trigger, it spawns the boom effect, applies a 9999
 * explosion force to rigidbodies within 3 units and destroys itself.
 */
using System;
using UnityEngine;

[Serializable]
public class gostoStatico : MonoBehaviour
{
	public Transform boom;

	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.CompareTag("Player"))
		{
			UnityEngine.Object.Instantiate(boom, transform.position, transform.rotation);
			Vector3 position = transform.position;
			Collider[] hits = Physics.OverlapSphere(position, 3f);
			foreach (Collider hit in hits)
			{
				if (hit != null && hit.GetComponent<Rigidbody>())
				{
					hit.GetComponent<Rigidbody>().AddExplosionForce(9999f, position, 11f, 3f);
				}
			}
			UnityEngine.Object.Destroy(base.gameObject);
		}
	}
}
