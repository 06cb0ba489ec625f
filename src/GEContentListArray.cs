using UnityEngine;

/// <summary>
/// Exposes an inspector-assigned UITextList array through a read-write property.
/// </summary>
public class GEContentListArray : MonoBehaviour {

	public UITextList[] _textListArray;

	public UITextList[] TextListArray{
		get{ return _textListArray; }
		set{ _textListArray = value; }
	}

}
