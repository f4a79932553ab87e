/*
 * Caches the object named testa at Start and turns to face it every frame.
 */
using System;
using UnityEngine;

[Serializable]
public class lookatTesta : MonoBehaviour
{
	private Transform target;

	public virtual void Start()
	{
		target = GameObject.Find("testa").transform;
	}

	public virtual void Update()
	{
		transform.LookAt(target);
	}
}
