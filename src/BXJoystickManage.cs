/*
 * Owns the player objects behind the joystick facade as a lazily created singleton. Init builds
 * one BXPlayer per slot, capped at four. Each query first resolves a player index through
 * GetPlayer, which turns a missing array or an out-of-range index into a neutral value, false or
 * Vector2.zero, rather than an exception. updateUIAxis and releaseKeyUp sweep all slots once per
 * frame. getPlayerById resolves an index the same way as GetPlayer but without logging.
 */
using UnityEngine;

public class BXJoystickManage
{
    /// <summary>
    /// Created on the first read of Instance and reused after that.
    /// </summary>
    private static BXJoystickManage _instance;

	/// <summary>
	/// Records the clamped count passed to Init. Lookups bound themselves by the array length
	/// instead.
	/// </summary>
	private int _playerMax;

    public static BXJoystickManage Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new BXJoystickManage();
            }
            return _instance;
        }
    }

    #region 精灵ID固定配置区
    //固定设备ID
    public const int DEVICE_ID_0 = 0;
    public const int DEVICE_ID_1 = 1;
    public const int DEVICE_ID_2 = 2;
    public const int DEVICE_ID_3 = 3;

    #endregion

    /// <summary>
    /// PLAYER_MAX策略从外界传入，该变量用来定义我所能包容的player数量最大值
    /// </summary>
    private const int PLAYER_MAX = 4;


    /// <summary>
    /// Null until Init runs. After that it is sized to the clamped count, and every slot holds a
    /// new BXPlayer.
    /// </summary>
    private BXPlayer[] curJoyPlayers;

    /// <summary>
    /// 防止外界创建更多对象 
    /// </summary>
    private BXJoystickManage()
    { }

    /// <summary>
    /// 初始化整个SDK硬件相关的配置，SDK就是靠这个顶大梁得。
    /// 如果不执行这里，SDK什么也不会工作。
    /// </summary>
    public void Init(int playerNum)
    {
        // For example, 6 becomes 4. Zero gives an empty array, so every later lookup returns null.
        // A negative count is not clamped here, and the array allocation below throws.
        if (playerNum > PLAYER_MAX) {
            //策略调整，如果playerMax越界也不要报错了吧
            Debug.Log("playerMax out of range " + PLAYER_MAX);
            playerNum = PLAYER_MAX;
        }
        //属性赋值等等
        _playerMax = playerNum;

        // A repeated Init discards the old players and their key state, so any BXPlayer obtained
        // earlier stops receiving input.
        curJoyPlayers = null;
        curJoyPlayers = new BXPlayer[playerNum];

        for (int i = 0; i < curJoyPlayers.Length; i++)
        {
            curJoyPlayers[i] = new BXPlayer();
        }
    }

    /// <summary>
    /// Gets the player.
    /// </summary>
    /// <returns>The player.</returns>
    /// <param name="playerId">Player identifier.</param>
    public BXPlayer GetPlayer(int playerId)
    {
        // Before Init, every query gets null here, and outside the editor this is logged.
        if (curJoyPlayers == null) {
            if( !Application.isEditor )
            {
                Debug.Log("GAMEPAD JOYSTICK NOT INIT(int playerNum )");
            }

            return null;
        }
        // Valid ids run from 0 to Length-1, so with two players, id 2 returns null and logs.
        if (playerId < 0 || playerId >= curJoyPlayers.Length)
        {
            //策略调整，如果越界不会报错
            Debug.Log("getPlayer out of range 0-" + PLAYER_MAX + " value=" + playerId);
            return null;
        }
        BXPlayer player = curJoyPlayers[playerId];
        return player;
    }

	/// <summary>
	/// Returns the state of an XBox controller button
	/// </summary>
	public bool GetButton(BXjoystickKey.BX_KEY key, int playerId)
    {
        // The queries below all follow this pattern: resolve the slot, return a neutral value on
        // null, and otherwise ask the BXPlayer.
        BXPlayer player = GetPlayer(playerId);
        if (player == null)
        {
            return false;
        }
        return player.GetButton(key);
	}

    /// <summary>
    /// Returns true on the frame the user pressed the XBox controller button
    /// </summary>
    public bool GetButtonDown(BXjoystickKey.BX_KEY key, int playerId)
    {
        BXPlayer player = GetPlayer(playerId);
        if (player == null)
        {
            return false;
        }
        return player.GetButtonDown(key);
    }

	/// <summary>
	/// Returns true on the frame the user released the XBox controller button
	/// </summary>
	public bool GetButtonUp(BXjoystickKey.BX_KEY key, int playerId)
    {
        BXPlayer player = GetPlayer(playerId);
        if (player == null)
        {
            return false;
        }
        return player.GetButtonUp(key);
	}

    /// <summary>
    /// Returns the value of the left stick axis
    /// </summary>
    public Vector2 GetLeftStickAxis(int playerId)
    {
        BXPlayer player = GetPlayer(playerId);
        if (player == null)
        {
            return Vector2.zero;
        }
        return player.GetLeftStickAxis();
    }

    /// <summary>
    /// Returns the value of the right stick axis
    /// </summary>
    public Vector2 GetRightStickAxis(int playerId)
    {
        BXPlayer player = GetPlayer(playerId);
        if (player == null)
        {
            return Vector2.zero;
        }
        return player.GetRightStickAxis();
    }

    // Left 和 Right Axis UI转换按键相关的API

    public bool GetLeftAxisUiUp(int playerId)
    {
        BXPlayer player = GetPlayer(playerId);
        if (player == null)
        {
            return false;
        }
        return player.isLeftAxisUiUp();
    }

    public bool GetLeftAxisUiDown(int playerId)
    {
        BXPlayer player = GetPlayer(playerId);
        if (player == null)
        {
            return false;
        }
        return player.isLeftAxisUiDown();
    }

    public bool GetLeftAxisUiLeft(int playerId)
    {
        BXPlayer player = GetPlayer(playerId);
        if (player == null)
        {
            return false;
        }
        return player.isLeftAxisUiLeft();
    }

    public bool GetLeftAxisUiRight(int playerId)
    {
        BXPlayer player = GetPlayer(playerId);
        if (player == null)
        {
            return false;
        }
        return player.isLeftAxisUiRight();
    }


    public bool GetRightAxisUiUp(int playerId)
    {
        BXPlayer player = GetPlayer(playerId);
        if (player == null)
        {
            return false;
        }
        return player.isRightAxisUiUp();
    }

    public bool GetRightAxisUiDown(int playerId)
    {
        BXPlayer player = GetPlayer(playerId);
        if (player == null)
        {
            return false;
        }
        return player.isRightAxisUiDown();
    }

    public bool GetRightAxisUiLeft(int playerId)
    {
        BXPlayer player = GetPlayer(playerId);
        if (player == null)
        {
            return false;
        }
        return player.isRightAxisUiLeft();
    }

    public bool GetRightAxisUiRight(int playerId)
    {
        BXPlayer player = GetPlayer(playerId);
        if (player == null)
        {
            return false;
        }
        return player.isRightAxisUiRight();
    }

    /// <summary>
    /// 更新UI的方法 
    /// </summary>
    public void updateUIAxis()
    {
        // Before Init this returns at once, so the per-frame calls from BXJoystickBinding do
        // nothing until players exist.
        if (curJoyPlayers == null)
        {
            return;
        }

        for (int i = 0; i < curJoyPlayers.Length; i++)
        {
            BXPlayer player = curJoyPlayers[i];
            if (player == null)
            {
                continue;
            }
            player.updateUIAxis();
        }
    }

    /// <summary>
    /// Uses the same bounds as GetPlayer but stays silent. BXJoystickBinding calls it for each
    /// message and drops the message on null.
    /// </summary>
    public BXPlayer getPlayerById(int playerId)
    {
        if (curJoyPlayers == null)
        {
            return null;
        }
        if (playerId < 0 || playerId >= curJoyPlayers.Length)
        {
            return null;
        }
        return curJoyPlayers[playerId];
    }

    public void releaseKeyUp()
    {
        if (curJoyPlayers == null)
        {
            return;
        }

        // Gives each created player its releaseKeyUp call, once per frame from LateUpdate.
        for (int i = 0; i < curJoyPlayers.Length; i++)
        {
            if (curJoyPlayers[i] == null)
            {
                continue;
            }
            curJoyPlayers[i].releaseKeyUp();
        }
    }

    /// <summary>
    /// 调试用方法，发送 “当前键盘按下了游戏键盘返回键”的消息
    /// </summary>
    /// <param name="playerId">玩家ID</param>
    public void keyGamePadUpBeHero(int playerId)
    {
        // Calls BXPlayer.keyGamePadUp directly, without marking the player active or changing
        // IsGamePad as the Receive path does.
        BXPlayer player = GetPlayer(playerId);
        if (player == null)
        {
            return;
        }
        player.keyGamePadUp();
    }
}
