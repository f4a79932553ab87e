using System;
using UnityEngine;

[Serializable]
public class anticaduta : MonoBehaviour
{
	private int caso;

	public virtual void Start()
	{
		caso = UnityEngine.Random.Range(0, 8);
		// caso is 0..7, and the object is kept only when caso <= level.number. At level 1 that is 2 in
		// 8.
		if (caso > level.number)
		{
			UnityEngine.Object.Destroy(base.gameObject);
		}
	}

	public virtual void Update()
	{
		if (!(base.transform.position.y >= -1f))
		{
			UnityEngine.Object.Destroy(base.gameObject);
		}
	}
}
