/*
 * Records gameplay statistics for the current device and sends them as HTTP requests through
 * BXHttpUtils. The Imei, GameId and ChannelId properties carry the device's identity, and
 * BXJoystickBinding and BXSDK set them. pay and the string-based Event send nothing while Imei is
 * still IMEI_NONE. Timed events store a start DateTime under an event id in _eventTime.
 * getEventTime turns that into elapsed milliseconds, which EndTime, FinishLevel and FailLevel
 * attach to their events.
 */
using UnityEngine;
using System;
using System.Collections;
using BestHTTP;
using LitJson;

public class BXStatisticsManage
{
	private static BXStatisticsManage _instance;

	/// <summary>
	/// Compared by value. While Imei equals it, pay, init and the string-based Event return without
	/// sending.
	/// </summary>
	public static string IMEI_NONE = "none";
    
    private static string FINISH_LEVEL = "levelWin";
    private static string FAIL_LEVEL = "levelFail";
    private static string START_LEVEL = "levelStatr";
	private static string GAME_TIME = "gameTime";
    private static string LEVEL_PAY_DATA = "levelpayData";
    public static string LEVEL_FIRST_DIE = "firstDieTime";
    private static string ENDCREDITS = "EndCredits";

	private static string consume_url = "http://pay.gamestats.example:8080/game_system/interfaces/itemSold.do";
    private static string event_url = "http://yongzhe.gamestats.example:8080/game_system/interfaces/playAction.do";


    private string               _gameId    = string.Empty;
	private string               _channelId = string.Empty;
    private string               _imei = IMEI_NONE;

    public string                avatar_url;

    /// <summary>
    /// Maps an event id to its start DateTime. BeginTime overwrites an existing entry, so only the
    /// latest start of each id counts.
    /// </summary>
    private Hashtable _eventTime = new Hashtable();


	public string GameId
	{
		get{return _gameId;}
		set{_gameId = value;}
	}

	public string ChannelId
	{
		get{return _channelId;}
		set{_channelId = value;}
	}

    public string Imei
	{
		get{return _imei;}
		set{_imei = value;}
	}

	public static BXStatisticsManage getInstance()
	{
		if(_instance == null)
		{
			_instance = new BXStatisticsManage();
		}
		return _instance;
	}

	/// <summary>
	/// Without an IMEI, game time is never started, so a later Destroy finds no entry and sends
	/// nothing.
	/// </summary>
	public void init()
	{
        if (_imei.Equals(IMEI_NONE))
		{
			return;
		}
        BeginTime(GAME_TIME);
	}

    public void Destroy()
    {
        EndTime(GAME_TIME);
    }

	public void pay(double price, string item , int amount, string itemId , int status)
	{
        if (_imei.Equals(IMEI_NONE))
		{
			return;
		}

		Hashtable parameters = new Hashtable();
		parameters.Add("imei", this._imei);
		parameters.Add("gameId", this._gameId);
		parameters.Add("channelId", this._channelId);
		parameters.Add("itemId", itemId);
		parameters.Add("status", status);
		parameters.Add("price", price);
        BXHttpUtils.getInstance().UrlGet(consume_url, parameters, OnRequestFinished);
	}

    public void Event(string eventId, string value)
    {
        if (_imei.Equals(IMEI_NONE))
		{
			return;
		}

        Hashtable parameters = new Hashtable();
        parameters.Add("imei", this._imei);
        parameters.Add("gameId", this._gameId);
        parameters.Add("channelId", this._channelId);
        parameters.Add("event", eventId);
        parameters.Add("value", value);
        BXHttpUtils.getInstance().UrlGet(event_url, parameters, OnRequestFinished);
    }

    /// <summary>
    /// Posts the whole object as LitJson output, without the IMEI check or the identity fields that
    /// the other overload adds.
    /// </summary>
    public void Event(BXStatisticsBase value)
    {
        string json = JsonMapper.ToJson(value);

        BXHttpUtils.getInstance().PostJson(event_url, json, OnRequestFinished);
    }

	public void Buy(string item, int amount)
	{
	}

	public void Use(string item, int amount)
	{	
	}
	
    public void endCreditsEnter()
    {
        Event(ENDCREDITS, "0");
    }

    /// <summary>
	/// 游戏开始
	/// </summary>
	public void BeginTime(string eventId)
    {
        if (_eventTime.Contains(eventId))
        {
            _eventTime[eventId] = DateTime.Now;
        }
        else
        {
            _eventTime.Add(eventId, DateTime.Now);
        }
    }

    /// <summary>
    /// 游戏退出
    /// </summary>
    public void EndTime(string eventId)
    {
        // An empty result means BeginTime was never called for this id. The entry is not removed,
        // so a second EndTime reports the time since the same start.
        string time = getEventTime(eventId);
        
        if (time.Equals(string.Empty))
		{
			return;
		}

        Event(eventId, time);
        
    }

    public string getEventTime(string eventId)
    {
        if (!_eventTime.Contains(eventId))
        {
            return string.Empty;
        }
        // The result is elapsed milliseconds as text. For example, a start 2.5 s ago gives about
        // "2500", and a fractional part may follow.
        DateTime start = (DateTime)_eventTime[eventId];
        string time = ExecDateDiff(start, DateTime.Now);

        return time;
    }
	
	/// <summary>
	/// 关卡开始
	/// </summary>
	public void StartLevel(string level)
	{
        // All levels share the one START_LEVEL key, so starting a level resets the timer of any
        // level still running.
        BeginTime(START_LEVEL);
        Event(START_LEVEL, level);
	}
	
	/// <summary>
	/// 关卡成功
	/// </summary>
	public void FinishLevel(string level)
	{
        
        string time = getEventTime(START_LEVEL);

        if (!time.Equals(string.Empty))
        {
            // For example, level "3" started 4 s ago becomes about "3;4000", and without a start
            // it stays "3".
            level = level + ";" + time;
            
        }

        Event(FINISH_LEVEL, level);
	}
	
	/// <summary>
	/// 关卡失败
	/// </summary>
	public void FailLevel(string level)
	{
        string time = getEventTime(START_LEVEL);

        if (!time.Equals(string.Empty))
        {
            level = level + ";" + time;

        }

        Event(FAIL_LEVEL, level);
	}

    /// <summary>
    /// 购买道具记录
    /// </summary>
    public void GamelevelPayData(string data)
    {
        Event(LEVEL_PAY_DATA, data);
    }

    public void OnRequestFinished(HTTPRequest request, HTTPResponse response)
    {
        if (request == null)
		{
			return;
		}
        if (response == null)
		{
			return;
		}
		if (response.DataAsText.Equals("0"))
		{
			return;
		}
    }
	
    public static string ExecDateDiff(DateTime dateBegin, DateTime dateEnd)
	{
		// Duration makes the result non-negative, so argument order does not matter: two times 5 s
		// apart give "5000" either way.
		TimeSpan start = new TimeSpan(dateBegin.Ticks);

		TimeSpan end = new TimeSpan(dateEnd.Ticks);

		TimeSpan subtract_span = start.Subtract(end).Duration();

		return subtract_span.TotalMilliseconds.ToString();
	}

    public static double ExecDateDiffMinutes(DateTime dateBegin, DateTime dateEnd)
    {
        TimeSpan start = new TimeSpan(dateBegin.Ticks);

        TimeSpan end = new TimeSpan(dateEnd.Ticks);

        TimeSpan subtract_span = start.Subtract(end).Duration();

        return subtract_span.TotalMinutes;
    }

    public static double ExecDateDiffSecond(DateTime dateBegin, DateTime dateEnd)
    {
        TimeSpan start = new TimeSpan(dateBegin.Ticks);

        TimeSpan end = new TimeSpan(dateEnd.Ticks);

        TimeSpan subtract_span = start.Subtract(end).Duration();

        // This equals TotalSeconds, so 2500 ms gives 2.5.
        return (subtract_span.TotalMilliseconds / 1000);
    }
}
