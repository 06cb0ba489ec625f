using UnityEngine;

/// <summary>
/// Exposes an inspector-assigned ScaleAniBut array through a read-write property.
/// </summary>
public class GEScaleAniButArray : MonoBehaviour {
	public ScaleAniBut[] _scaleAniButArray;

	public ScaleAniBut[] ScaleAniArray{
		get{ return _scaleAniButArray; }
		set{ _scaleAniButArray = value; }
	}
}
