using System;
using UnityEngine;

[Serializable]
public class collideTrigger : MonoBehaviour
{
	public Transform partBotta;

	public Transform partBroken;

	public Transform ghost;

	public int caso;

	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.CompareTag("collide") && !level.entombed)
		{
			UnityEngine.Object.Instantiate(partBotta, transform.position, transform.rotation);
			UnityEngine.Object.Instantiate(partBroken, transform.position, transform.rotation);
			zomby.urla = true;
			// caso is 1..8, and a ghost spawns when caso < level.number. That means never at level 1
			// and 7 in 8 at level 8.
			caso = UnityEngine.Random.Range(1, 9);
			if (caso < level.number)
			{
				UnityEngine.Object.Instantiate(ghost, transform.position, transform.rotation);
			}
			// Same 8-percent body-part cost as a broken joint.
			level.bodyPart -= 8;
			UnityEngine.Object.Destroy(base.gameObject);
		}
	}
}
