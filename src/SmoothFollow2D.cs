/*
 * Eases this object's x and y toward the target's each frame while keeping its own z.
 */
using System;
using UnityEngine;

[Serializable]
public class SmoothFollow2D : MonoBehaviour
{
	public Transform target;

	public float smoothTime = 0.3f;

	private Transform thisTransform;

	private Vector2 velocity;

	public void Start()
	{
		thisTransform = transform;
	}

	public void Update()
	{
		// velocity carries each axis's speed between frames for SmoothDamp, and smoothTime is
		// roughly the time it takes to close the gap.
		thisTransform.position = new Vector3(Mathf.SmoothDamp(thisTransform.position.x, target.position.x, ref velocity.x, smoothTime), thisTransform.position.y, thisTransform.position.z);
		thisTransform.position = new Vector3(thisTransform.position.x, Mathf.SmoothDamp(thisTransform.position.y, target.position.y, ref velocity.y, smoothTime), thisTransform.position.z);
	}
}
