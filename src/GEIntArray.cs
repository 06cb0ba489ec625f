using UnityEngine;

/// <summary>
/// Exposes an inspector-assigned int array through a read-write property.
/// </summary>
public class GEIntArray : MonoBehaviour {

	public int[] _intArray;

	public int[] IntArray{
		get{ return _intArray; }
		set{ _intArray = value; }
	}

}
