/*
 * Before each cull, replaces the camera's projection with an oblique one whose near plane is a
 * horizontal plane through the position of `plane`. OnPreCull builds that plane in camera space,
 * and CalculateObliqueMatrix writes it into the projection's third row.
 */
using System;
using UnityEngine;

[Serializable]
public class ObliqueNear : MonoBehaviour
{
	public Transform plane;

	public virtual Matrix4x4 CalculateObliqueMatrix(Matrix4x4 projection, Vector4 clipPlane)
	{
		// Maps the clip-space corner opposite the plane (the signs of its x and y, at far depth)
		// back into camera space.
		var corner = Matrix4x4.Inverse(projection) * new Vector4(Mathf.Sign(clipPlane.x), Mathf.Sign(clipPlane.y), 1f, 1f);
		var scaledPlane = clipPlane * (2f / Vector4.Dot(clipPlane, corner));
		// The indices are column-major, so 2, 6, 10 and 14 form row 2, and row 3 is subtracted
		// from the scaled plane.
		projection[2] = scaledPlane.x - projection[3];
		projection[6] = scaledPlane.y - projection[7];
		projection[10] = scaledPlane.z - projection[11];
		projection[14] = scaledPlane.w - projection[15];
		return projection;
	}

	public virtual void OnPreCull()
	{
		var matrix = GetComponent<Camera>().projectionMatrix;
		var worldToCameraMatrix = GetComponent<Camera>().worldToCameraMatrix;
		var planePosition = worldToCameraMatrix.MultiplyPoint(plane.position);
		// The normal is fixed to world down, so only the transform's position matters.
		var planeNormal = worldToCameraMatrix.MultiplyVector(-Vector3.up);
		planeNormal.Normalize();
		Vector4 clipPlane = planeNormal;
		clipPlane.w = -Vector3.Dot(planeNormal, planePosition);
		GetComponent<Camera>().projectionMatrix = CalculateObliqueMatrix(matrix, clipPlane);
	}
}
