using UnityEngine;

/// <summary>
/// Exposes an inspector-assigned Camera array through a read-write property.
/// </summary>
public class GECameraArray : MonoBehaviour {


	public Camera[] _cameraArray;

	public Camera[] CameraArray{
		get{ return _cameraArray; }
		set{ _cameraArray = value; }
	}

}
