/*
 * A static facade over the BXJoystickManage singleton, where each method forwards to
 * BXJoystickManage.Instance and passes the player index unchanged. initSdk must run first, because
 * it builds the player array. Until then the queries return false, Vector2.zero or null, since the
 * manager has no players to find. updateUIAxis and releaseKeyUp act on all players at once and are
 * meant to run once per frame, which BXJoystickBinding does from Update and LateUpdate.
 */
using UnityEngine;

public class BXJoystick {

	private static float _DelayTime = 0;


    /// <summary>
    /// Player indices are array slots in the manager, so PLAYER_4 is 3, the last slot when four
    /// players are created.
    /// </summary>
    public const int PLAYER_1 = 0;
    public const int PLAYER_2 = 1;
    public const int PLAYER_3 = 2;
    public const int PLAYER_4 = 3;


	/**
	 * 初始化游戏手柄接口
	 * 
	 * 
	 * 
	 * @param playerNum : 手柄控制器个数,直接写死写4个即可
	 * 
	 * 
	 * */
    public static void initSdk(int playerNum)
    {
        // The manager clamps values above 4 to 4. Calling this again replaces every player, and
        // their state is lost.
        BXJoystickManage.Instance.Init(playerNum);
    }

    /// <summary>
    /// The answer comes from BXPlayer.isLeftAxisUiUp, and an unknown or out-of-range playerId gives
    /// false.
    /// </summary>
    public static bool isUIKeyUp(int playerId)
    {
        if (BXJoystickManage.Instance.GetLeftAxisUiUp(playerId))
        {
            return true;
        }
        return false;
    }

    public static bool isUIKeyDown(int playerId)
    {
        if (BXJoystickManage.Instance.GetLeftAxisUiDown(playerId))
        {
            return true;
        }
        return false;
    }

    public static bool isUIKeyRight(int playerId)
    {
        if (BXJoystickManage.Instance.GetLeftAxisUiRight(playerId))
        {
            return true;
        }
        return false;
    }

    public static bool isUIKeyLeft(int playerId)
    {
        if (BXJoystickManage.Instance.GetLeftAxisUiLeft(playerId))
        {
            return true;
        }
        return false;
    }


    /// <summary>
    /// These are the right-stick versions of the four methods above, and each gives false for an
    /// out-of-range playerId.
    /// </summary>
    public static bool isUIRightKeyUp(int playerId)
    {
        if (BXJoystickManage.Instance.GetRightAxisUiUp(playerId))
        {
            return true;
        }
        return false;
    }

    public static bool isUIRightKeyDown(int playerId)
    {
        if (BXJoystickManage.Instance.GetRightAxisUiDown(playerId))
        {
            return true;
        }
        return false;
    }

    public static bool isUIRightKeyRight(int playerId)
    {
        if (BXJoystickManage.Instance.GetRightAxisUiRight(playerId))
        {
            return true;
        }
        return false;
    }
    
    public static bool isUIRightKeyLeft(int playerId)
    {
        if (BXJoystickManage.Instance.GetRightAxisUiLeft(playerId))
        {
            return true;
        }
        return false;
    }
    
    /// <summary>
    /// Button queries return false for an out-of-range id or before initSdk, instead of throwing.
    /// </summary>
    public static bool GetButtonDown(BXjoystickKey.BX_KEY key, int playerId)
    {
        return BXJoystickManage.Instance.GetButtonDown(key, playerId);
    }
    
	/// <summary>
	/// Returns true on the frame the user released the XBox controller button
	/// </summary>
	public static bool GetButtonUp(BXjoystickKey.BX_KEY key, int playerId)
    {
        return BXJoystickManage.Instance.GetButtonUp(key, playerId);
    }

	/// <summary>
	/// Returns true if the XBox controller button is currently held down
	/// </summary>
	public static bool GetButton(BXjoystickKey.BX_KEY key, int playerId)
    {
        return BXJoystickManage.Instance.GetButton(key, playerId);
    }

	/// <summary>
	/// Returns the value of the left stick axis
	/// </summary>
	public static Vector2 GetLeftStickAxis(int playerId)
    {
        return BXJoystickManage.Instance.GetLeftStickAxis(playerId);
    }

	/// <summary>
	/// Returns the value of the right stick axis
	/// </summary>
	public static Vector2 GetRightStickAxis(int playerId)
    {
        return BXJoystickManage.Instance.GetRightStickAxis(playerId);
    }

    /// <summary>
    /// Returns null for an index outside 0 to the created player count minus one, or before
    /// initSdk.
    /// </summary>
    public static BXPlayer getPlayerById(int playerId)
    {
        return BXJoystickManage.Instance.getPlayerById(playerId);
    }

    /// <summary>
    /// Runs BXPlayer.updateUIAxis on every non-null player. Call it once per frame, before the UI
    /// direction queries read from it.
    /// </summary>
    public static void updateUIAxis()
    {
        BXJoystickManage.Instance.updateUIAxis();
    }

    /// <summary>
    /// Runs BXPlayer.releaseKeyUp on every player. BXJoystickBinding calls it from LateUpdate,
    /// which Unity runs after every Update, so it comes after the frame's readers.
    /// </summary>
    public static void releaseKeyUp()
    {
        BXJoystickManage.Instance.releaseKeyUp();
    }

}
