/*
 * Spins the RotateObject sprite about z every frame at 50 degrees per second. It also has helpers
 * that place LotteryObject and move an object with iTween, which reports back through
 * AnimationEnd.
 */
using UnityEngine;
using System.Collections;

public class RotateAnimation : MonoBehaviour {
	public UISprite RotateObject;
	public UISprite LotteryObject;
	
	void Start () {		
	}
	
	// Update is called once per frame
	void Update () {
		rotateAni();
	}

	void rotateAni(){
		// Scaling by deltaTime keeps the speed independent of frame rate: at 60 fps each frame
		// turns about 0.83 degrees.
		float _yRotation = 50f * Time.deltaTime;
		RotateObject.gameObject.transform.Rotate(new Vector3(0,0,_yRotation));
	}

	void moveAni(){
		float _yPosition = 1f * Time.deltaTime;
		// Assigns the world position outright, for example about (0, 0.017, 0) at 60 fps, rather
		// than adding to it.
		LotteryObject.gameObject.transform.position = new Vector3(0,_yPosition,0);
	}

	void moveToPath(GameObject _gameObject){
		Transform _transform = _gameObject.transform;
		Hashtable moveArgs = new Hashtable();
		moveArgs.Add("x",0.002f);
		moveArgs.Add("y",0.000002f);
		moveArgs.Add("z",0);
		// Uses linear easing, with no looping, over 5 seconds.
		moveArgs.Add("time",5);
		moveArgs.Add("movetopath",true);
		moveArgs.Add("looptype",iTween.LoopType.none);
		moveArgs.Add("easeType", iTween.EaseType.linear);
		// When the move ends, iTween calls AnimationEnd on this object with "JumpPath" as the
		// argument.
		moveArgs.Add("oncomplete","AnimationEnd");
		moveArgs.Add("oncompleteparams","JumpPath");
		moveArgs.Add("oncompletetarget",this.gameObject);
		iTween.MoveTo(_transform.gameObject,moveArgs);	

	}

	void AnimationEnd(string _value){
		if(_value=="JumpPath"){
		
		}
	}
}
