/*
 * Inspector references for one rank row: the Name and IconNO labels, plus the Icon and Mul
 * sprites.
 */
using UnityEngine;

public class UIRankItemMode : MonoBehaviour {
	public UILabel Name;
	public UISprite Icon;
	public UILabel IconNO;
	public UISprite Mul;
}
