using UnityEngine;

/// <summary>
/// Exposes an inspector-assigned FireAnimation array through a read-write property.
/// </summary>
public class GEFireAnimationArray : MonoBehaviour {
	public FireAnimation[] _fireAniArray;
	
	public FireAnimation[] FireAniArray{
		get{ return _fireAniArray; }
		set{ _fireAniArray = value; }
	}
}
