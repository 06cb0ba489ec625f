/*
 * A MonoBehaviour that bridges the Android activity with the joystick and statistics layers. Unity
 * drives the per-frame cycle: Start sizes the player array from the activity's player count,
 * Update refreshes UI axis state, and LateUpdate releases key-up state. Input arrives as
 * semicolon-separated strings in ReceiveAnyAxis, ReceiveAnyDownKey and ReceiveAnyUpKey, which
 * parse the fields and feed the matching BXPlayer. The other methods call static methods on the
 * current activity for exit, vibration, level and login events. paySuccess and QQPay send HTTP
 * GETs through BXHttpUtils, and the paySuccess reply is passed back to the activity.
 */
using UnityEngine;
using System.Collections;
using BestHTTP;

public class BXJoystickBinding : MonoBehaviour
{
	/**
	 *一般情况下这个变量设置成true，
	 * 表示的是不论是否有多个手柄器接入，都强制认为是一个手柄器控制，
	 * 如果将这个设置为false,
	 * 就表示：两个手柄可以控制两个人，三个手柄可以控制三个人，其他参照。
	 * 
	 * 
	 **/
    public static bool playerOnlyOne = true;
	/// <summary>
	/// Holds the pcode of the latest key-down message. ReceiveAnyDownKey writes it before the
	/// player lookup, so it changes even when that player does not exist.
	/// </summary>
	public static int keycode = 0;

	private bool player1Axis;

	/// <summary>
	/// These fields keep the raw fields of the last message of each kind. Only the parsed local
	/// values drive the players.
	/// </summary>
	private string strUpPcode = string.Empty;

	private string strUpPid = string.Empty;

	private string strUpTid = string.Empty;

	private string strDownPcode = string.Empty;

	private string strDownPid = string.Empty;

	private string strDownTid = string.Empty;

	private string strGenericMotionX = string.Empty;

	private string strGenericMotionY = string.Empty;

	private string strGenericMotionId = string.Empty;

	private string strGenericMotionRightX = string.Empty;

	private string strGenericMotionRightY = string.Empty;

	private string playerNumStr = string.Empty;

	/// <summary>
	/// Separator for input messages, and every Receive method splits its message on it.
	/// </summary>
	private static char[] _SPLIT_NAME = new char[] { ';' };

    /// <summary>
    /// Set by the first StatisticsExit so that the game-time statistics are closed only once while
    /// the flag stays set.
    /// </summary>
    private static bool _isOut = false;

    /// <summary>
    /// Endpoint queried by paySuccess. OnRequestActivity treats a text reply of 1 as success.
    /// </summary>
    private static string payUrl = "http://www.gamestats.example:8080/game_data/interfaces/requestPayResult.do";

    private string strPf = string.Empty;
    private string strPfKey = string.Empty;
    private string strZoneId = string.Empty;
    private string strItemName = string.Empty;
    private string strItemDes = string.Empty;
    private string strImei = string.Empty;
    private string strItemId = string.Empty;
    private string strPrice = string.Empty;
    private string strOpenId = string.Empty;
    private string strOpenKey = string.Empty;
    private static char[] _SPLIT_QQ = new char[] { ';' };

    /// <summary>
    /// Endpoint for QQPay, whose request carries the ten fields parsed from its message plus the
    /// channel and game ids.
    /// </summary>
    private static string QQUrl = "http://www.gamestats.example:8080/game_data/interfaces/clientBuyItem_tencent.do";

	//主方法
	void Start()
    {
		// This must run before any input arrives, because the Receive methods look players up in
		// the array that Init builds. Until then getPlayerById returns null and input is dropped.
		BXJoystick.initSdk(getPlayerNum());
	}
	void Update()
    {
        // Runs in Update, so UI axis state is fresh before this frame's LateUpdate releases key-up
        // state.
        BXJoystick.updateUIAxis();
	}
    void LateUpdate()
    {
        BXJoystick.releaseKeyUp();
    }
	/**
	 * 获取对应的多少个手柄
	 * **/
	int getPlayerNum()
    {
		// The editor has no Android activity, so two players are assumed there.
		int playerNum = 2;
        if (Application.isEditor)
        {
            return playerNum;
        }
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        // The count comes from the activity's static playerNum. Init clamps values above 4, and a
        // count of 0 leaves no players, so all input is dropped.
        playerNum = jo.CallStatic<int>("playerNum", string.Empty);
		return playerNum;
	}

    /// <summary>
    /// 从渠道端获得设备Imei
    /// </summary>
    /// <param name="imei"></param>
    void ActivityInit(string imei)
    {
        // Stores the device id that BXSDK.Update waits for. Outside the editor, statistics setup
        // does not run until Imei differs from IMEI_NONE.
        BXStatisticsManage.getInstance().Imei = imei;
    }

    /// <summary>
    /// 从渠道端获得支付成功的回调
    /// </summary>
    /// <param name="success">true/false</param>
    void ActivityPayCallBack(string success)
    {
        // Forwards the raw string unchanged to listeners registered for PayCallBack.
        NotificationCenter.DefaultCenter().PostNotification("PayCallBack", success);
    }

	/*接收机顶盒发过来的数据 GenericMotionEvent */
	void ReceiveAnyAxis(string msg)
	{
		// The expected form is leftX;leftY;playerId;rightX;rightY. For example, "0.5;-1;1;0;0"
		// gives player 1 a left stick of (0.5, -1). Fewer than five fields throw
		// IndexOutOfRangeException, and a non-numeric field throws from Parse.
		string[] strs = msg.Split(_SPLIT_NAME);
		strGenericMotionX = strs [0];
		strGenericMotionY = strs [1];
		strGenericMotionId = strs [2];
		strGenericMotionRightX = strs [3];
		strGenericMotionRightY = strs [4];

		int playerId = int.Parse(strGenericMotionId);
		// Invariant culture makes a value such as 0.5 parse the same whatever the device locale
		// is.
		float x = float.Parse(strGenericMotionX, System.Globalization.CultureInfo.InvariantCulture);
		float y = float.Parse(strGenericMotionY, System.Globalization.CultureInfo.InvariantCulture);
		float xRigh = float.Parse(strGenericMotionRightX, System.Globalization.CultureInfo.InvariantCulture);
		float yRight = float.Parse(strGenericMotionRightY, System.Globalization.CultureInfo.InvariantCulture);
		strs = null;

        // With playerOnlyOne set, input from any pad lands on player 0, whatever id it carries.
        if (playerOnlyOne)
        {
            playerId = BXJoystick.PLAYER_1;
        }
		BXPlayer curPlayer = BXJoystick.getPlayerById( playerId );
		// Ids beyond the created players are ignored rather than throwing.
		if( curPlayer == null )
        {
			return;
		}
		curPlayer.onGenericMotionEvent(x,y);
        curPlayer.onGenericMotionRightEvent(xRigh, yRight);
	}

	/*接收机顶盒发过来的数据 UpKey */
	void ReceiveAnyUpKey(string msg)
    {
		// The expected form is keyCode;playerId;typeId. For example, "23;0;0" is a key-up of code
		// 23 for player 0 with type 0. A missing or non-numeric field throws.
		string[] strs = msg.Split(_SPLIT_NAME);
		strUpPcode = strs [0];
		strUpPid = strs [1];
		strUpTid = strs [2];

		bool bIsTv = false;

		int intUpTid = int.Parse (strUpTid);

		// Type id 0 sets IsGamePad on the player, and any other value clears it.
		if (intUpTid == 0) {

			bIsTv = true;
		} 

		int playerId = int.Parse(strUpPid);
		int pcode = int.Parse(strUpPcode);
		strs = null;
        if (playerOnlyOne)
        {
            playerId = BXJoystick.PLAYER_1;
        }
		BXPlayer curPlayer = BXJoystick.getPlayerById( playerId );
		if( curPlayer == null )
        {
            return;
		}
		// Any key message marks the player active, and IsGamePad follows the latest message, so
		// messages of mixed types flip it each time.
		curPlayer.IsActive = true;

		curPlayer.IsGamePad = bIsTv;

        curPlayer.onKeyUp(pcode);
	}

	/*接收机顶盒发过来的数据 DownKey */
	void ReceiveAnyDownKey(string msg)
	{
		// Same three-field format and parsing as ReceiveAnyUpKey.
		string[] strs = msg.Split(_SPLIT_NAME);
		strDownPcode = strs [0];
		strDownPid = strs [1];
		strDownTid = strs [2];

		bool bIsTv = false;

		int intDownTid = int.Parse(strDownTid);

		if (intDownTid == 0) {
			
			bIsTv = true;
		}
		int playerId = int.Parse(strDownPid);
		int pcode = int.Parse(strDownPcode);	

		// Recorded before playerOnlyOne and the player lookup, so it reflects the key even when
		// the player is dropped.
		keycode = pcode;

		strs = null;
        if (playerOnlyOne)
        {
            playerId = BXJoystick.PLAYER_1;
        }
        BXPlayer curPlayer = BXJoystick.getPlayerById(playerId);
		if( curPlayer == null )
        {
            return;
        }
		curPlayer.IsActive = true;

		curPlayer.IsGamePad = bIsTv;

        curPlayer.onKeyDown(pcode);
	}


	/// <summary>
	/// 清理所有游戏线程，关闭游戏退出游戏
	/// </summary>
	/// <param name="msg">Message.</param>
	public static void GoExit(string msg)
    {
        // The Android calls need a running activity, so the editor returns early.
        if (Application.isEditor)
        {
            return;
        }
        Debug.Log("小米 接收Android退出");
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.CallStatic("showExit", string.Empty);
    }

    public static void vibrateController(int playerId, int time)
    {
        // Same editor guard as GoExit.
        if (Application.isEditor)
        {
            return;
        }
        Debug.Log("小米 震动");
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        // Both values are joined with ';', so player 1 with time 300 sends "1;300".
        string param = playerId + ";" + time;
        jo.CallStatic("vibrateController", param);
    }

    /// <summary>
    /// 退出统计
    /// </summary>
    /// <param name="msg">Message.</param>
    void StatisticsExit(string msg)
    {
        // Destroy ends the game-time event, and the flag keeps a second exit message from
        // reporting it again.
        if (!_isOut)
        {
            BXStatisticsManage.getInstance().Destroy();
            _isOut = true;
        }
        // For one channel id only, the activity is asked to quit before Unity's own quit.
        if (BXStatisticsManage.getInstance().ChannelId == "CIBN")
        {
            Debug.Log("小米 接收Android退出");
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            jo.CallStatic("quit", string.Empty);
        }
        
        
        // Application.Quit does nothing in the editor.
        Application.Quit();
    }

    /// <summary>
    /// 关卡统计开始
    /// </summary>
    /// <param name="msg">Message.</param>
    public static void LevelEnter(string msg)
    {
        // Each call looks up the current activity afresh and calls its static levelEnter with an
        // empty string. LevelLeave and Login follow the same pattern.
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.CallStatic("levelEnter", string.Empty);
    }

    /// <summary>
    /// 关卡统计结束
    /// </summary>
    /// <param name="msg">Message.</param>
    public static void LevelLeave(string msg)
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.CallStatic("levelLeave", string.Empty);
    }

    public static void Login(string msg)
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        Debug.Log("天猫 登录 接收Android");
        //天猫登录
        jo.CallStatic("login", string.Empty);
    }

    /// <summary>
    /// 大麦 支付成功调用
    /// </summary>
    public void paySuccess()
    {
        // The query carries no parameters, so the server reply handled in OnRequestActivity
        // decides the result alone.
        Hashtable parameters = new Hashtable();

        BXHttpUtils.getInstance().UrlGet(payUrl, parameters, OnRequestActivity);
    }

    public void OnRequestActivity(HTTPRequest request, HTTPResponse response)
    {
        // With no response, the activity gets neither succseePay nor failPay.
        if (response == null)
        {
            return;
        }
        // Only the exact text "1" counts as paid. Any other text, including an empty body, reports
        // failPay with "0".
        if (response.DataAsText.Equals("1"))
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            string flag = "1";
            Debug.Log("大麦 支付回调成功 1 = ");
            jo.CallStatic("succseePay", flag);
        }
        else
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            string flag = "0";
            Debug.Log("大麦 支付回调成功 0 = ");
            jo.CallStatic("failPay", flag);
        }
    }

    private void QQPay(string msg)
    {
        // Expects ten ';'-separated fields in the order
        // pf;pfKey;zoneId;itemName;itemDes;imei;itemId;price;openId;openKey. Fewer fields throw
        // IndexOutOfRangeException, and extra ones are ignored.
        string[] strs = msg.Split(_SPLIT_QQ);
        strPf = strs[0];
        strPfKey = strs[1];
        strZoneId = strs[2];
        strItemName = strs[3];
        strItemDes = strs[4];
        strImei = strs[5];
        strItemId = strs[6];
        strPrice = strs[7];
        strOpenId = strs[8];
        strOpenKey = strs[9];


        Hashtable parameters = new Hashtable();

        // The channel id comes from statistics state that BXSDK.Update sets, so it is empty until
        // the config has loaded and the device id has arrived.
        parameters.Add("channelId", BXStatisticsManage.getInstance().ChannelId);
        parameters.Add("gameId", 9);
        parameters.Add("imei", strImei);
        parameters.Add("itemId", strItemId);
        parameters.Add("price", strPrice);
        parameters.Add("openId", strOpenId);
        parameters.Add("openkey", strOpenKey);
        parameters.Add("pf", strPf);
        parameters.Add("pfkey", strPfKey);
        parameters.Add("zoneid", strZoneId);
        parameters.Add("itemName", strItemName);
        parameters.Add("itemDes", strItemDes);

        Debug.Log("腾讯 Unity端接收 channelId = " + BXStatisticsManage.getInstance().ChannelId + ";imei = " + strImei
          + ";itemId = " + strItemId + ";price = " + strPrice + ";openId = " + strOpenId + ";pf = "
          + strPf + ";zoneid = " + strZoneId + ";itemName = " + strItemName + ";itemDes = " + strItemDes);

        BXHttpUtils.getInstance().UrlGet(QQUrl, parameters, OnRequestQQActivity);

    }

    public void OnRequestQQActivity(HTTPRequest request, HTTPResponse response)
    {
        // A null response ends here and is not logged.
        if (response == null)
        {
            return;
        }

        Debug.Log("腾讯 response.DataAsText = " + response.DataAsText + ";response = " + response.Message);

        if (response.DataAsText.Equals("1"))
        {
            
        }
    }
}
