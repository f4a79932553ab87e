/*
 * Turns this object to face the target each frame, if one is set.
 */
using System;
using UnityEngine;

[Serializable]
public class lookat : MonoBehaviour
{
	public Transform target;

	public virtual void Update()
	{
		if (target)
		{
			transform.LookAt(target);
		}
	}
}
