/*
 * Exposes a list of Transforms through a read-write property; the list starts out empty.
 */
using UnityEngine;
using System.Collections.Generic;

public class GETransformArray : MonoBehaviour {

	public List<Transform> _transformArray = new List<Transform>();
	
	public List<Transform> TransformArray{
		get{ return _transformArray; }
		set{ _transformArray = value; }
	}

}
