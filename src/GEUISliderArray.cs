/*
 * Exposes an inspector-assigned UISlider array through a read-write property.
 */
using UnityEngine;

public class GEUISliderArray : MonoBehaviour {


	public UISlider[] _sliderArray;

	public UISlider[] SliderArray{
		get{ return _sliderArray; }
		set{ _sliderArray = value; }
	}

}
