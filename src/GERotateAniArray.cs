using UnityEngine;

/// <summary>
/// Exposes an inspector-assigned RotateAnimation array through a read-write property.
/// </summary>
public class GERotateAniArray : MonoBehaviour {

	public RotateAnimation[] _rotateAniArray;
	
	public RotateAnimation[] RotateAniArray{
		get{ return _rotateAniArray; }
		set{ _rotateAniArray = value; }
	}


}
