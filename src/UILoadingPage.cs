/*
 * Cycles loading dots. All dots go transparent, then the first three light one per second, then
 * every dot fades toward 0.1 alpha and the cycle restarts. Invoke and InvokeRepeating drive the
 * timing.
 */
using UnityEngine;

public class UILoadingPage : MonoBehaviour {

	public UIPanel DianContainer;
	public UISprite[] DianArray;

	int DisCount = 0;

	void Awake () {
	
	}

	void Start () {
		HideAllDianArray();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void HideAllDianArray(){
		// FadeDianArray schedules this once per dot, so the first call cancels the remaining
		// pending calls and the cycle restarts only once.
		CancelInvoke("HideAllDianArray");
		for(int i =0;i < DianArray.Length;i++){
			DianArray[i].alpha = 0;
		}
		DisCount = 0;
		// The first dot lights 0.5 s from now, then another each second.
		InvokeRepeating("DisDianArray",0.5f,1);
	}

	void ShowAllDianArray(){

	}

	void DisDianArray(){
		// Only indices 0 to 2 are lit, so the array needs at least three sprites.
		if(DisCount >=3){
			CancelInvoke("DisDianArray");
			FadeDianArray();
			return;
		}
		DianArray[DisCount].alpha = 1f;
		DisCount++;
	}

	void FadeDianArray(){
		for(int i = 0;i < DianArray.Length;i++){
			// Fades the dot to alpha 0.1 over 0.3 s, matching the restart delay below.
			TweenAlpha.Begin(DianArray[i].gameObject,0.3f,0.1f);

			Invoke("HideAllDianArray",0.3f);
		}


	}
}
