/*
 * Exposes an inspector-assigned UIAnchor array through a read-write property.
 */
using UnityEngine;

public class GEUIAnchorArray : MonoBehaviour {

	public UIAnchor[] _anchorArray;

	public UIAnchor[] AnchorArray{
		get{ return _anchorArray; }
		set{ _anchorArray = value; }
	}
}
