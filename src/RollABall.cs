/*
 * Pushes the rigidbody by device tilt each frame, then spins the object by the distance it moved
 * so it looks as if it rolls.
 */
using System;
using UnityEngine;

[Serializable]
[RequireComponent(typeof(Rigidbody))]
public class RollABall : MonoBehaviour
{
	public Vector3 tilt = Vector3.zero;

	public float speed;

	private float circ;

	private Vector3 previousPosition;

	public void Start()
	{
		// Uses the collider's x half-extent as the radius; a radius of 0.5 gives about 3.14 units
		// of travel per full turn.
		circ = 2f * Mathf.PI * GetComponent<Collider>().bounds.extents.x;
		previousPosition = transform.position;
	}

	public void Update()
	{
		tilt.x = -Input.acceleration.y;
		tilt.z = Input.acceleration.x;
		GetComponent<Rigidbody>().AddForce(tilt * speed * Time.deltaTime);
	}

	public void LateUpdate()
	{
		var vector = transform.position - previousPosition;
		// The axis is horizontal and perpendicular to the motion, and distance over circumference
		// times 360 gives the degrees to turn.
		vector = new Vector3(vector.z, 0f, -vector.x);
		transform.Rotate(vector / circ * 360f, Space.World);
		previousPosition = transform.position;
	}
}
