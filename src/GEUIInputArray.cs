/*
 * Exposes an inspector-assigned UIInput array through a read-write property.
 */
using UnityEngine;

public class GEUIInputArray : MonoBehaviour {

	public UIInput[] _inputArray;

	public UIInput[] InputArray{
		get{ return _inputArray; }
		set{ _inputArray = value; }
	}

}
