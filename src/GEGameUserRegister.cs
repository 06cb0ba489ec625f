/*
 * Registers a game user with a remote server and keeps the returned user info as JSON in
 * PlayerPrefs. Init must supply channel id, client version and device id before LoadData, because
 * Register copies them into the request. LoadData registers only when nothing is stored yet. The
 * POST is asynchronous, and OnRegisterFinished saves the user info through SaveData only on a
 * SUCCESS result.
 */
using System;
using LitJson;
using BestHTTP;
using UnityEngine;

public class GEGameUserRegister
{
	/// <summary>
	/// PlayerPrefs key for the serialized user info; changing it makes LoadData treat existing
	/// players as unregistered.
	/// </summary>
	public const string BXUSER_RMS_NAME = "BXGameUserData36";
	public const string BXUSER_URL = "http://game-server.example:8080/game_system";
	
	public const string BXREGISTER = "http://game-server.example:8080/game_system/interfaces/gameUserRegister.do";
	
	private static GEGameUserRegister _instance;
	
	private ChannelConfig _channelConfig;
	private string _channelId;
	private string _clientVerstion;
	private string _imei;
	
	private BXGameUserInfo _userData;
	
	private bool _isLoaded;
	private bool _isNewRegister;
	
	public GEGameUserRegister()
	{
	}
	
	public static GEGameUserRegister Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new GEGameUserRegister();
			}
			return _instance;
		}
	}
	
	public ChannelConfig ChannelConfig
	{
		get { return _channelConfig;}
		set { _channelConfig = value; }
	}
	
	public string ChannelId
	{
		get { return _channelId; }
	}
	
	public string ClientVerstion
	{
		get { return _clientVerstion; }
	}
	
	public string Imei
	{
		get { return _imei;}
	}
	
	public bool IsNewRegister
	{
		get { return _isNewRegister;}
		set { _isNewRegister = value; }
	}
	
	public void Init(string channelId, string clientVerstion, string imei)
	{
		_channelId = channelId;
		_clientVerstion = clientVerstion;
		_imei = imei;
	}
	
	public void LoadData()
	{
		if(_isLoaded)
		{
			return;
		}
		
		string str = PlayerPrefs.GetString(BXUSER_RMS_NAME, string.Empty);
		// A non-empty stored value means the user is already registered, so no request is sent and
		// neither flag is set.
		if (!str.Equals(string.Empty))
		{
			return;
		}
		NewGameData();
		// These flags are set as soon as the request is sent, before any response, so they stay
		// true even if registration fails.
		_isLoaded = true;
		_isNewRegister = true;
	}
	
	private void NewGameData()
	{	
		Register();
	}
	
	private void Register()
	{
		BXRQGameUserRegister request = new BXRQGameUserRegister();
		request.channelId = _channelId;
		request.clientVersion = _clientVerstion;
		request.imei = _imei;
		
		string requestData = JsonMapper.ToJson(request);
		
		BXHttpUtils.getInstance().PostJson(BXREGISTER, requestData, OnRegisterFinished);
	}
	
	private void OnRegisterFinished(HTTPRequest request, HTTPResponse response)
	{
		if (response == null)
		{
			return;
		}
		
		BXRPGameUserRegister bxResp = null;
		try
		{
			bxResp = JsonMapper.ToObject<BXRPGameUserRegister>(response.DataAsText);
		}
		catch
		{
			// On a parse failure bxResp stays null and the check below drops the response.
			Debug.Log("Request Error! " + response.DataAsText);
		}
		
		if (bxResp == null)
		{
			return;
		}
		
		// Any other result leaves storage empty, so LoadData in a later run registers again.
		if(bxResp.returnResult.Equals("SUCCESS"))
		{
			_userData = bxResp.userInfo;
			SaveData();
		}
	}
	
	public void SaveData()
	{
		if (_userData == null)
		{
			return;
		}
		
		string str = JsonMapper.ToJson(_userData);
		PlayerPrefs.SetString(BXUSER_RMS_NAME, str);
	}
	
	public static bool IsChannelByName(string channelName)
	{
		return (Instance.ChannelId.Equals(channelName));
	}
	
	public static bool IsCMGame()
	{
		// Without a channel config, the game counts as not CM.
		if (Instance.ChannelConfig == null)
		{
			return false;
		}
		return Instance.ChannelConfig.IsCMGame;
	}
}
