/*
 * Exposes an inspector-assigned UIMultiImageView array through a read-write property.
 */
using UnityEngine;

public class GEUIMulImVArray : MonoBehaviour {

	public UIMultiImageView[] _mulImVArray;

	public UIMultiImageView[] MulImVArray{
		get{ return _mulImVArray; }
		set{ _mulImVArray = value; }
	}


}
