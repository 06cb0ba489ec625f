/*
 * Converts the 2D direction from an origin to a point into an angle in degrees, ignoring z.
 */
using UnityEngine;

public class GEMath2dTools {


	public static float PointToAngle(Vector3 AOrigin,Vector3 APoint)
	{
		float x0 = AOrigin.x;
		float y0 = AOrigin.y;
		
		float x1 = APoint.x;
		float y1 = APoint.y;
		
		float xdis = x1 - x0;
		float ydis = y1 - y0;
		
		float atan = Mathf.Atan2(xdis,ydis);
		
		// This equals atan*180/PI. Atan2(x, y) measures from +y, so a point directly to the right
		// gives 90 and -90 is returned. Straight up gives PI/0, which is infinity, so the angle is
		// 0.
		float angle = (180.0f / (Mathf.PI/atan));  

		return -angle;
	 	
	}
}
