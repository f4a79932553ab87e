/*
 * Orbits the camera around a target with the mouse. Start seeds yaw and pitch from the current
 * rotation. Each LateUpdate adds the mouse movement, clamps both angles and places the camera
 * distance units behind the target along that rotation.
 */
using System;
using UnityEngine;

[AddComponentMenu("Camera-Control/Mouse Orbit")]
[Serializable]
public class MouseOrbit : MonoBehaviour
{
	public Transform target;

	public float distance = 10f;

	public float xSpeed = 250f;

	public float ySpeed = 120f;

	public int yMinLimit = -20;

	public int yMaxLimit = 80;

	public int xMinLimit = -180;

	public int xMaxLimit = 180;

	private float x = 0f;

	private float y = 0f;

	public virtual void Start()
	{
		Vector3 eulerAngles = transform.eulerAngles;
		// Euler angles come back in 0..360, so any value above 180 is shifted down (350 becomes
		// -10) to fit the signed limits.
		x = eulerAngles.y > 180f ? eulerAngles.y - 360f : eulerAngles.y;
		y = eulerAngles.x > 180f ? eulerAngles.x - 360f : eulerAngles.x;
		if (GetComponent<Rigidbody>())
		{
			GetComponent<Rigidbody>().freezeRotation = true;
		}
	}

	public virtual void LateUpdate()
	{
		if (target)
		{
			x += Input.GetAxis("Mouse X") * xSpeed * 0.02f;
			y -= Input.GetAxis("Mouse Y") * ySpeed * 0.02f;
			y = ClampAngle(y, yMinLimit, yMaxLimit);
			x = ClampAngle(x, xMinLimit, xMaxLimit);
			Quaternion rotation = Quaternion.Euler(y, x, 0f);
			Vector3 position = rotation * new Vector3(0f, 0f, -distance) + target.position;
			transform.rotation = rotation;
			transform.position = position;
		}
	}

	public static float ClampAngle(float angle, float min, float max)
	{
		// At most one turn is removed, so -370 becomes -10 before the clamp.
		if (angle < -360f)
		{
			angle += 360f;
		}
		if (angle > 360f)
		{
			angle -= 360f;
		}
		return Mathf.Clamp(angle, min, max);
	}
}
