/*
 * Exposes an inspector-assigned UISprite array through a read-write property.
 */
using UnityEngine;

public class GEUISpriteArray : MonoBehaviour {


	public UISprite[] _spriteArray;

	public UISprite[] SpriteArray{
		get{ return _spriteArray; }
		set{ _spriteArray = value; }
	}


}
