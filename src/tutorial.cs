/*
 * Keeps the tutorial object only on level 1 and removes it on later levels.
 */
using System;
using UnityEngine;

[Serializable]
public class tutorial : MonoBehaviour
{
	public virtual void Start()
	{
		if (level.number > 1)
		{
			UnityEngine.Object.Destroy(base.gameObject);
		}
	}
}
