/*
 * Shows a list of logo prefabs one at a time and then loads scene index 1. Each entry either
 * advances after its ShowTime or waits for Return, joystick A or ENTER to be released.
 * NextLogoIndex does every switch: it hides the old logo, spawns the next one, resets the timers
 * and restarts the prompt's blink through InitAnyKey, HideAnyKey and ShowAnyKey.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class BXShowLogoState
{
	public GameObject ShowLogo;	
	public Color BackColor;
	public bool IsAnyKeyNext;
	public float ShowTime=0.0f;
}


public class BXChannelLogo : MonoBehaviour {

	public GameObject _anyKeyObj;
	 public List<BXShowLogoState> _showLogos;
	
	private BXShowLogoState _curLogoState;
	private GameObject _curLogoObj;
	private int _logoIndex;
	private float _showTime=0.0f;
	
	private float _flickerTime=0.5f;
	private float _flickerTimeCount;
	private GameObject _curAnyKeyObj;
	
	
	void Awake()
	{
		_logoIndex=0;
	}
	
	
	void Start()
	{
		if (_anyKeyObj!=null)
		{
			_curAnyKeyObj=Instantiate(_anyKeyObj) as GameObject;
			_curAnyKeyObj.SetActive(false);
		}
		
		NextLogoIndex();
	}
	
	void Update()
	{
		if (_curLogoState==null)
			return;
		
		_flickerTimeCount+=Time.deltaTime;
		
		if (_curLogoState.IsAnyKeyNext)
		{
			// Input only counts once _flickerTimeCount passes 0.5 s, so a prompt logo stays on
			// screen at least that long.
			if (IsHandEnter()&&_flickerTimeCount>_flickerTime)
				NextLogoIndex();
		}
		else
		{
			_showTime+=Time.deltaTime;
			// The comparison is strict, so a ShowTime of 0 advances on the first frame with a
			// positive deltaTime.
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
			// CancelInvoke drops any pending HideAnyKey or ShowAnyKey, so only one blink loop
			// runs: 1 s visible, then 0.5 s hidden.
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
		// The previous logo is deactivated, not destroyed.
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
		// A null state makes Update return early, so nothing advances while the scene loads.
		_curLogoState=null;
		Application.LoadLevel(1);
		Resources.UnloadUnusedAssets();
	}
	
}
