using UnityEngine;

/// <summary>
/// Exposes an inspector-assigned UIMultiDis array through a read-write property.
/// </summary>
public class GEIMultiDisArray : MonoBehaviour {


	public UIMultiDis[] _uiMultiDisArray;

	public UIMultiDis[] UiMultiDisArray{
		get{ return _uiMultiDisArray; }
		set{ _uiMultiDisArray = value; }
	}

}
