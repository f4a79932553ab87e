/*
 * Plays one random clip from clippe on start. Once an attached particle system has no particles
 * left, it clears zomby.urla and removes itself, so the next effect can play.
 */
using System;
using UnityEngine;

[Serializable]
public class suonoRandom : MonoBehaviour
{
	public AudioClip[] clippe;

	public virtual void Start()
	{
		GetComponent<AudioSource>().clip = clippe[UnityEngine.Random.Range(0, clippe.Length)];
		GetComponent<AudioSource>().Play();
	}

	public virtual void LateUpdate()
	{
		if (GetComponent<ParticleSystem>() != null && GetComponent<ParticleSystem>().particleCount == 0)
		{
			zomby.urla = false;
			UnityEngine.Object.Destroy(base.gameObject);
		}
	}
}
