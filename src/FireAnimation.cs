/*
 * Plays, loops or stops a sprite flip-book on fireAnSprite, showing or hiding this object as it
 * goes. Each play adds a new UISpriteAnimation at 5 frames per second. Stopping removes that
 * component and puts the sprite back on the atlas's first sprite.
 */
using UnityEngine;

public class FireAnimation : MonoBehaviour {
	public UISprite fireAnSprite;
	
 	// Use this for initialization
	void Start () {
		InitData();
	}
	
	// Update is called once per frame
	void Update () {
	}

	void InitData(){
		UISprite _sprite = fireAnSprite.GetComponent<UISprite>();	
		// Uses the atlas's first listed sprite as the resting frame; an empty sprite list throws
		// here.
		_sprite.spriteName = _sprite.atlas.spriteList[0].name;
	}

	public void PlayAnimationOnce(){
		this.gameObject.SetActive(true);
		// Removes any current animation component, so the freshly added one starts from its first
		// frame with the settings below.
		Destroy(fireAnSprite.GetComponent<UISpriteAnimation>());
		UISpriteAnimation _spriteAni = fireAnSprite.gameObject.AddComponent<UISpriteAnimation>();
		_spriteAni.framesPerSecond = 5;
		// Plays through once and then holds its last frame.
		_spriteAni.loop = false;
	}
	public void PlayAnimation(){
		this.gameObject.SetActive(true);
		Destroy(fireAnSprite.GetComponent<UISpriteAnimation>());
		UISpriteAnimation _spriteAni = fireAnSprite.gameObject.AddComponent<UISpriteAnimation>();
		_spriteAni.framesPerSecond = 5;
		_spriteAni.loop = true;
	}

	public void StopAnimation(){
		// Hides the object, removes the animation, then resets the frame, so the next play starts
		// from the resting sprite.
		this.gameObject.SetActive(false);
		Destroy(fireAnSprite.GetComponent<UISpriteAnimation>());

		UISprite _sprite = fireAnSprite.GetComponent<UISprite>();	
		_sprite.spriteName = _sprite.atlas.spriteList[0].name;
	}


}
