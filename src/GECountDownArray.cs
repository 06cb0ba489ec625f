using UnityEngine;

/// <summary>
/// Exposes an inspector-assigned CountDown array through a read-write property.
/// </summary>
public class GECountDownArray : MonoBehaviour {
	public CountDown[] _countDownArray;

	public CountDown[] CountDownArray{
		get{ return _countDownArray; }
		set{ _countDownArray = value; }
	}
}
