/*
 * A ghost starts 11 to 20 units up and 22 units ahead, and it faces the object named testa every
 * frame. When it touches the player it bursts, pushes nearby rigidbodies and removes itself.
 */
using System;
using UnityEngine;

[Serializable]
public class ghosto : MonoBehaviour
{
	public Transform boom;

	private Transform target;

	public virtual void Start()
	{
		target = GameObject.Find("testa").transform;
		Vector3 position = transform.position;
		position.y = 10 + UnityEngine.Random.Range(1, 11);
		position.z += 22f;
		transform.position = position;
	}

	public virtual void Update()
	{
		transform.LookAt(target);
		if (!(transform.position.y >= -6f))
		{
			UnityEngine.Object.Destroy(base.gameObject);
		}
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.CompareTag("Player"))
		{
			UnityEngine.Object.Instantiate(boom, transform.position, transform.rotation);
			Vector3 position = transform.position;
			// Only bodies within 3 units get the force, which still falls off over an 11 unit
			// radius with an upward lift of 3.
			Collider[] hits = Physics.OverlapSphere(position, 3f);
			foreach (Collider hit in hits)
			{
				if (hit != null && hit.GetComponent<Rigidbody>())
				{
					hit.GetComponent<Rigidbody>().AddExplosionForce(6666f, position, 11f, 3f);
				}
			}
			UnityEngine.Object.Destroy(base.gameObject);
		}
	}
}
