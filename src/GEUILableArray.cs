/*
 * Exposes an inspector-assigned UILabel array through a read-write property.
 */
using UnityEngine;

public class GEUILableArray : MonoBehaviour {

	public UILabel[] _lableArray;

	public UILabel[] LableArray{
		get{ return _lableArray; }
		set{ _lableArray = value; }
	}

	
}
