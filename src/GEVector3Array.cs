/*
 * Exposes an inspector-assigned Vector3 array through a read-write property.
 */
using UnityEngine;

public class GEVector3Array : MonoBehaviour {

	public Vector3[] _vectorArray;

	public Vector3[] VectorArray{
		get{ return _vectorArray; }
		set{ _vectorArray = value; }
	}

}
