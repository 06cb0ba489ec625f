using UnityEngine;

/// <summary>
/// Holder filled in the inspector; callers get the same array the inspector edits.
/// </summary>
public class GERechargeItemArray : MonoBehaviour {

	public GERechargeItem[] _rechargeItem;

	public GERechargeItem[] RechargeItemArray{
		get{ return _rechargeItem; }
		set{ _rechargeItem = value; }
	}

}
