using UnityEngine;

/// <summary>
/// Holder filled in the inspector; the property hands out the live array.
/// </summary>
public class GEObjArray : MonoBehaviour {

	public GameObject[] _gameObjects;

	public GameObject[] GameObjects{
		get{ return _gameObjects; }
		set{ _gameObjects = value; }
	}
}
