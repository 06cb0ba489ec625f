using UnityEngine;

/// <summary>
/// Exposes an inspector-assigned AniBut array through a read-write property.
/// </summary>
public class GEFireAnimation : MonoBehaviour {
	public AniBut[] _aniButArray;

	public AniBut[] AniButArray{
		get{ return _aniButArray; }
		set{ _aniButArray = value; }
	}

}
