/*
 * Two small helpers: strip a file extension, and find where a ray meets a plane.
 */
using System;
using UnityEngine;

public class TKMathTools
{
	public static string TrimExtension(string fileName)
	{
		if (!fileName.Contains("."))
			return fileName;
		// Cuts at the last dot: "a.b.png" gives "a.b", while "file" with no dot comes back
		// unchanged.
		return fileName.Substring(0, fileName.LastIndexOf("."));
	}

	public static Vector3 GetIntersectionOfRayAndPlane(Ray ray, Plane plane)
	{
		float distanceAlongRay;
		plane.Raycast(ray, out distanceAlongRay);
		// The returned point lies distanceAlongRay units from the ray origin, along the ray's
		// direction.
		return ray.GetPoint(distanceAlongRay);
	}
}
