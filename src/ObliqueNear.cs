using System;
using UnityEngine;

[Serializable]
public class ObliqueNear : MonoBehaviour
{
	public Transform plane;

	/// <summary>
	/// Rewrites the third row (indices 2, 6, 10, 14, column-major) so that clipPlane, given in
	/// camera space, becomes the near plane.
	/// </summary>
	public virtual Matrix4x4 CalculateObliqueMatrix(Matrix4x4 projection, Vector4 clipPlane)
	{
		var v = Matrix4x4.Inverse(projection) * new Vector4(Mathf.Sign(clipPlane.x), Mathf.Sign(clipPlane.y), 1f, 1f);
		var v2 = clipPlane * (2f / Vector4.Dot(clipPlane, v));
		projection[2] = v2.x - projection[3];
		projection[6] = v2.y - projection[7];
		projection[10] = v2.z - projection[11];
		projection[14] = v2.w - projection[15];
		return projection;
	}

	public virtual void OnPreCull()
	{
		var matrix = GetComponent<Camera>().projectionMatrix;
		var worldToCameraMatrix = GetComponent<Camera>().worldToCameraMatrix;
		var v = worldToCameraMatrix.MultiplyPoint(plane.position);
		var v2 = worldToCameraMatrix.MultiplyVector(-Vector3.up);
		v2.Normalize();
		// The normal is world down in camera space, and w puts the plane through plane.position.
		Vector4 clipPlane = v2;
		clipPlane.w = -Vector3.Dot(v2, v);
		GetComponent<Camera>().projectionMatrix = CalculateObliqueMatrix(matrix, clipPlane);
	}
}
