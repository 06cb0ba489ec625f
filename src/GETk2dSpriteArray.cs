/*
 * Exposes a list of tk2dSpriteAnimator components through a read-write property; the list starts
 * out empty.
 */
using UnityEngine;
using System.Collections.Generic;

public class GETk2dSpriteArray : MonoBehaviour {

	public List<tk2dSpriteAnimator> _tk2dSpArray = new List<tk2dSpriteAnimator>();

	public List<tk2dSpriteAnimator> Tk2dSpArray{
		get{ return _tk2dSpArray; }
		set{ _tk2dSpArray = value; }
	}

}
