/*
 * Exposes an inspector-assigned string array through a read-write property.
 */
using UnityEngine;

public class GEStringArray : MonoBehaviour {

	public string[] _stringArray;

	public string[] StringArray{
		get{ return _stringArray; }
		set{ _stringArray = value; }
	}
}
