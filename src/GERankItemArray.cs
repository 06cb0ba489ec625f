using UnityEngine;

/// <summary>
/// Holder filled in the inspector; the property returns the field's array unchanged.
/// </summary>
public class GERankItemArray : MonoBehaviour {
	public UIRankItemMode[] _rankankItem;

	public UIRankItemMode[] RankItemArray{
		get{ return _rankankItem; }
		set{ _rankankItem = value; }
	}
}
