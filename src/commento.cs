/*
 * While the player stays in the trigger, the UI shows the demo level number and the ride hint and
 * clears the points text. Leaving clears the title and the hint.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class commento : MonoBehaviour
{
	public Text uitesto;

	public Text comment;

	public Text punti;

	public virtual void OnTriggerStay(Collider other)
	{
		if (other.CompareTag("Player"))
		{
			uitesto.text = "Demo Level " + level.number;
			punti.text = string.Empty;
			comment.text = "ride to the Tomb";
		}
	}

	public virtual void OnTriggerExit(Collider other)
	{
		if (other.CompareTag("Player"))
		{
			uitesto.text = string.Empty;
			comment.text = string.Empty;
		}
	}
}
