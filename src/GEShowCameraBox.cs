/*
 * Draws a white rectangle gizmo of _cameraSize, centred on the object's position, at the object's
 * z. It appears only where Unity draws gizmos.
 */
using UnityEngine;
using System.Collections.Generic;

public class GEShowCameraBox : MonoBehaviour {

	public Vector2 _cameraSize= Vector2.zero;

	void OnDrawGizmos(){
		List<Vector3> boxPos= new List<Vector3>();

		// Half extents: a size of (10, 6) puts the corners at x±5 and y±3 around the position.
		float a = _cameraSize.x/2;
		float b = _cameraSize.y/2;

		boxPos.Add(new Vector3(transform.position.x-a,transform.position.y+b,transform.position.z));
		boxPos.Add(new Vector3(transform.position.x+a,transform.position.y+b,transform.position.z));
		boxPos.Add(new Vector3(transform.position.x+a,transform.position.y-b,transform.position.z));
		boxPos.Add(new Vector3(transform.position.x-a,transform.position.y-b,transform.position.z));
		// The fifth point repeats the first corner, so the drawn line closes the box.
		boxPos.Add(new Vector3(transform.position.x-a,transform.position.y+b,transform.position.z));
		// The line runs through the corner points in order: top-left, top-right, bottom-right,
		// bottom-left and back.
		iTween.DrawLine(boxPos.ToArray(),Color.white);
		
	}
}
