/*
 * Plays MovieLogo.mp4 full screen with hidden controls, then runs the same logo sequence as
 * BXChannelLogo. Start creates the hidden prompt and schedules StartLogo after 0.5 s. Until
 * StartLogo runs, _isPlayMovieLogo makes Update do nothing. After that, NextLogoIndex steps
 * through _showLogos and, once the list is used up, loads scene index 1.
 */
using UnityEngine;
using System.Collections.Generic;

public class BXChannelVeldaviaLogo : MonoBehaviour {

	public GameObject _anyKeyObj;
	 public List<BXShowLogoState> _showLogos;
	
	private BXShowLogoState _curLogoState;
	private GameObject _curLogoObj;
	private int _logoIndex;
	private float _showTime=0.0f;
	
	private float _flickerTime=0.5f;
	private float _flickerTimeCount;
	private GameObject _curAnyKeyObj;
	
	private bool _isPlayMovieLogo;
	
	void Awake()
	{
		_logoIndex=0;
	}
	
	
	void Start()
	{
		_isPlayMovieLogo=true;
		
		//先播放视频
		Handheld.PlayFullScreenMovie ("MovieLogo.mp4",Color.black,FullScreenMovieControlMode.Hidden);
		
		if (_anyKeyObj!=null)
		{
			_curAnyKeyObj=Instantiate(_anyKeyObj) as GameObject;
			_curAnyKeyObj.SetActive(false);
		}
		// StartLogo clears the flag and shows the first logo; if _showLogos is empty, it goes
		// straight to the game.
		Invoke("StartLogo",0.5f);
	}
	
	void StartLogo()
	{
		_isPlayMovieLogo=false;
		NextLogoIndex();
	}
	
	void Update()
	{
		// This check keeps the logo timers and input idle until StartLogo has run.
		if (_isPlayMovieLogo)
			return;
		
		if (_curLogoState==null)
			return;
		
		_flickerTimeCount+=Time.deltaTime;
		
		if (_curLogoState.IsAnyKeyNext)
		{
			// Both conditions must hold: the button is released and at least 0.5 s has passed
			// since this logo appeared.
			if (IsHandEnter()&&_flickerTimeCount>_flickerTime)
				NextLogoIndex();
		}
		else
		{
			_showTime+=Time.deltaTime;
			// This branch applies only to entries without IsAnyKeyNext. They advance once their
			// accumulated time exceeds ShowTime.
			if (_showTime>_curLogoState.ShowTime)
				NextLogoIndex();
		}
	}
	
	void InitAnyKey()
	{
		if (_curAnyKeyObj==null)
			return;
		
		if (_curLogoState.IsAnyKeyNext)
		{			
			_curAnyKeyObj.SetActive(true);
			// This clears any earlier blink schedule before a new 1 s on, 0.5 s off cycle starts.
			CancelInvoke();
			Invoke("HideAnyKey",1.0f);
		}
		else
		{
			CancelInvoke();
			_curAnyKeyObj.SetActive(false);
		}
		
	}
	
	void HideAnyKey()
	{
		if (_curAnyKeyObj==null)
			return;
		
		_curAnyKeyObj.SetActive(false);
		
		// HideAnyKey and ShowAnyKey schedule each other, so the blink repeats until InitAnyKey
		// cancels it.
		Invoke("ShowAnyKey",0.5f);
	}
	
	void ShowAnyKey()
	{
		if (_curAnyKeyObj==null)
			return;
		
		
		_curAnyKeyObj.SetActive(true);
		Invoke("HideAnyKey",1.0f);
	}
	
	public bool IsHandEnter()
	{
		bool isReturn=Input.GetKeyUp(KeyCode.Return)||
				BXJoystick.GetButtonUp(BXjoystickKey.BX_KEY.A, 0)||
				BXJoystick.GetButtonUp(BXjoystickKey.BX_KEY.ENTER, 0);
		return isReturn;
	}
	
	void NextLogoIndex()
	{
		if (_showLogos.Count==0)
		{
			GoToGame();
			return;
		}
			    
		if (_logoIndex>=_showLogos.Count)
		{
			GoToGame();
			return;
		}
		
		_curLogoState=_showLogos[_logoIndex];		
		Camera.main.backgroundColor=_curLogoState.BackColor;
		// The old logo instance is only deactivated and stays in the scene.
		if (_curLogoObj!=null)
			_curLogoObj.SetActive(false);

		_curLogoObj=Instantiate(_curLogoState.ShowLogo) as GameObject;
		_showTime=0.0f;
		_flickerTimeCount=0.0f;
		_logoIndex++;
		
		InitAnyKey();
	}
	
	void GoToGame()
	{
		// Clearing the state stops Update from calling NextLogoIndex again while the level loads.
		_curLogoState=null;
		Application.LoadLevel(1);
		Resources.UnloadUnusedAssets();
	}
	
}
