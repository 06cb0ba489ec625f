/*
 * Turns keyboard keys and the BXJoystick pad library into yes/no input queries that game and menu
 * code polls every frame, and also holds shared game-flow state in static fields. Each query ORs
 * one keyboard key with one or more pad buttons, so either device triggers it. The isStickAxis*
 * queries take a player id from 1001 to 1004, which maps to pad index 0 to 3. The *ALL queries
 * check pads 0 to 3, the isAllPlayer* queries check pads 0 and 1, and the isPlayerN* queries check
 * one fixed pad. Unity's GetKeyUp and GetKeyDown only report in the frame the key changes, so
 * these queries belong in per-frame code.
 */
using System;
using UnityEngine;
using JoyStickLib;
/// <summary>
/// 悬浮菜单管理中心，一个场景对应一个悬浮菜单
/// </summary>
public class JoyCtrl
{
    private const int PLAYER_NUM = 2;

	/// <summary>
	/// Dead-zone threshold for the isStickAxis* direction checks. A stick component must pass 0.3
	/// in size, and the tests are strict, so y = -0.3 is not up but y = -0.31 is.
	/// </summary>
	private const float offsetStart = 0.3f;
    /// <summary>
    /// The single object that GetInstance returns. The field is public, so code that assigns it
    /// changes what later GetInstance calls return.
    /// </summary>
    public static JoyCtrl instance;

    /// <summary>
    /// 倒计时状态
    /// </summary>
    public static int countDownState;
    /// <summary>
    /// 玩家数量选择状态   0:一个玩家 1:两个玩家
    /// </summary>
    public static int playerModeState;
    /// <summary>
    /// 当前游戏模式
    /// </summary>
    public static int curPlayMode;
    /// <summary>
    /// 当前选择的界别
    /// </summary>
    public static int selectedLevel;
    /// <summary>
    /// 当前关卡的名字
    /// </summary>
    public static string battleSceneName;
	/// <summary>
	/// 关卡指示
	/// </summary>
	public static int curLevelGoalNum = 3;
    /// <summary>
    /// 手动切换索引
    /// </summary>
    public static PageIndexEnum pageIndex;
    /// <summary>
    /// Left-stick vectors of pads 0 and 1, saved once by initJoyStickSdk. The polling methods below
    /// read the pads directly and do not read these fields.
    /// </summary>
    private Vector2 p1LeftAxis;
    private Vector2 p2LeftAxis;
    public static int PVPPlayerNum;

    /// <summary>
    /// Creates the object on the first call and returns that same object on every later call. There
    /// is no locking.
    /// </summary>
    public static JoyCtrl GetInstance()
    {
        if (instance == null)
        {
            instance = new JoyCtrl();
        }
        return instance;
    }
	/// <summary>
    /// init joystick sdk
    /// </summary>
    public void initJoyStickSdk ()
    {

        // Each left stick is read once, and the stored vectors do not change until this method is
        // called again.
        p1LeftAxis = BXJoystick.GetLeftStickAxis(0);
        p2LeftAxis = BXJoystick.GetLeftStickAxis(1);
    }//手柄操作函数

    /// <summary>
    /// 获取手柄各键状态(主菜单）
    /// </summary>
    /// <returns></returns>
    public bool isHandSetUP()//UP
    {
        // GetKeyUp is true only in the frame W is released, so holding W triggers once rather than
        // every frame. Only pad 0's UI-up state is checked.
        bool isHand = Input.GetKeyUp(KeyCode.W)||BXJoystick.isUIKeyUp(0);
        return isHand;
    }

    public bool isHandSetDOWN()//DOWN
    {
        // Mirror of isHandSetUP, using S and pad 0's UI-down state.
        bool isHand = Input.GetKeyUp(KeyCode.S) || BXJoystick.isUIKeyDown(0);
        return isHand;
    }
    
    public bool isHandSetENTER()//ENTER
    {
        // Confirms when Return or pad 0's A is released. The ENTER button and the other pads count
        // only in isHandSetENTERALL.
        bool isHand = Input.GetKeyUp(KeyCode.Return) || BXJoystick.GetButtonUp(BXjoystickKey.BX_KEY.A, 0);
        return isHand;
    }
    public bool isHandSetBACK()//BACK
    {
        // Back accepts a B or BACK release on any of pad indices 0 to 3. This differs from
        // isHandSetUP and isHandSetENTER, which check only pad 0.
        bool isHand = Input.GetKeyUp(KeyCode.Space) || BXJoystick.GetButtonUp(BXjoystickKey.BX_KEY.B,0)
            || BXJoystick.GetButtonUp(BXjoystickKey.BX_KEY.B, 1)
            || BXJoystick.GetButtonUp(BXjoystickKey.BX_KEY.B, 2)
            || BXJoystick.GetButtonUp(BXjoystickKey.BX_KEY.B, 3)
            || BXJoystick.GetButtonUp(BXjoystickKey.BX_KEY.BACK, 0)
            || BXJoystick.GetButtonUp(BXjoystickKey.BX_KEY.BACK, 1)
            || BXJoystick.GetButtonUp(BXjoystickKey.BX_KEY.BACK, 2)
            || BXJoystick.GetButtonUp(BXjoystickKey.BX_KEY.BACK, 3);
        return isHand;
    }
    /// <summary>
    /// Maps pid 1001 to 1004 onto pad index 0 to 3, and any other pid falls through the switch and
    /// returns false. A stick y below -0.3 counts as up, the same sign rule that resultJoystick
    /// uses.
    /// </summary>
    public bool isStickAxisUP (int pid)
    {
        bool isUP = false;
        switch (pid)
        {
            case 1001:
                // Input.GetKey is true every frame W is held, so the result repeats while the key
                // stays down. For the stick, y = -0.5 gives true and y = -0.2 gives false.
                isUP = Input.GetKey (KeyCode.W)
                        || BXJoystick.GetLeftStickAxis (0).y < -offsetStart
                        || BXJoystick.GetButtonDown(BXjoystickKey.BX_KEY.UP, 0)
                    ;
                break;
            case 1002:
                // Player 2's keyboard key is the up arrow. Pids 1003 and 1004 reuse W, so pressing
                // W reports up for players 1, 3 and 4 in the same frame.
                isUP = Input.GetKey (KeyCode.UpArrow)
                        || BXJoystick.GetLeftStickAxis (1).y < -offsetStart
                        || BXJoystick.GetButtonDown(BXjoystickKey.BX_KEY.UP, 1);
                break;
			case 1003:
				// Pads 2 and 3 read their stick through BXJoystickManage.Instance, while the first
				// two cases of this method call BXJoystick directly.
				isUP = Input.GetKey (KeyCode.W)
					|| BXJoystickManage.Instance.GetLeftStickAxis (2).y < -offsetStart
					|| BXJoystick.GetButtonDown(BXjoystickKey.BX_KEY.UP, 2);
				break;
            case 1004:
                isUP = Input.GetKey(KeyCode.W)
                        || BXJoystickManage.Instance.GetLeftStickAxis(3).y < -offsetStart
                        || BXJoystick.GetButtonDown(BXjoystickKey.BX_KEY.UP, 3);
                break;
        }
        return isUP;
    }
    /// <summary>
    /// Uses the same pid mapping as isStickAxisUP. A stick y above 0.3 counts as down, so y = 0.31
    /// gives true and y = 0.3 gives false.
    /// </summary>
    public bool isStickAxisDown (int pid)
    {
        bool isDown = false;
        switch (pid)
        {
            case 1001:
                isDown = Input.GetKey (KeyCode.S) 
                        || BXJoystickManage.Instance.GetLeftStickAxis (0).y > offsetStart
                        || BXJoystick.GetButtonDown(BXjoystickKey.BX_KEY.DOWN, 0);
                break;
            case 1002:
                isDown = Input.GetKey (KeyCode.DownArrow)
                    || BXJoystickManage.Instance.GetLeftStickAxis (1).y > offsetStart
                    || BXJoystick.GetButtonDown(BXjoystickKey.BX_KEY.DOWN, 1);
                break;
			case 1003:
				isDown = Input.GetKey (KeyCode.S)
					|| BXJoystickManage.Instance.GetLeftStickAxis (2).y > offsetStart
					|| BXJoystick.GetButtonDown(BXjoystickKey.BX_KEY.DOWN, 2);
				break;
            case 1004:
                isDown = Input.GetKey (KeyCode.S)
                    || BXJoystickManage.Instance.GetLeftStickAxis (3).y > offsetStart
                    || BXJoystick.GetButtonDown(BXjoystickKey.BX_KEY.DOWN, 3);
                break;
        }
        return isDown;
    }
    /// <summary>
    /// Left means stick x below -0.3. The keyboard key is A for pids 1001, 1003 and 1004, and the
    /// left arrow for 1002.
    /// </summary>
    public bool isStickAxisLeft (int pid)
    {
        bool isLeft = false;
        switch (pid)
        {
            case 1001:
                isLeft = Input.GetKey (KeyCode.A)
                    || BXJoystickManage.Instance.GetLeftStickAxis (0).x < -offsetStart
                    || BXJoystick.GetButtonDown(BXjoystickKey.BX_KEY.LEFT, 0);
                break;
            case 1002:
                isLeft = Input.GetKey (KeyCode.LeftArrow)
                        || BXJoystickManage.Instance.GetLeftStickAxis (1).x < -offsetStart
                    || BXJoystick.GetButtonDown(BXjoystickKey.BX_KEY.LEFT, 1);
                break;
			case 1003:
				isLeft = Input.GetKey (KeyCode.A)
					|| BXJoystickManage.Instance.GetLeftStickAxis (2).x < -offsetStart
					|| BXJoystick.GetButtonDown(BXjoystickKey.BX_KEY.LEFT, 2);
			break;
            case 1004:
                isLeft = Input.GetKey(KeyCode.A)
                        || BXJoystickManage.Instance.GetLeftStickAxis(3).x < -offsetStart
                    || BXJoystick.GetButtonDown(BXjoystickKey.BX_KEY.LEFT, 3);
                break;
        }
        return isLeft;
    }
    /// <summary>
    /// Right means stick x above 0.3, the mirror of isStickAxisLeft, with D or the right arrow as
    /// the keyboard key.
    /// </summary>
    public bool isStickAxisRight (int pid)
    {
        bool isRight = false;
        switch (pid)
        {
            case 1001:
                isRight = Input.GetKey (KeyCode.D)
                    || BXJoystickManage.Instance.GetLeftStickAxis (0).x > offsetStart
                    || BXJoystick.GetButtonDown(BXjoystickKey.BX_KEY.RIGHT, 0);
                break;
            case 1002:
                isRight = Input.GetKey (KeyCode.RightArrow)
                        || BXJoystickManage.Instance.GetLeftStickAxis (1).x > offsetStart
                    || BXJoystick.GetButtonDown(BXjoystickKey.BX_KEY.RIGHT, 1);
                break;
			case 1003:
				isRight = Input.GetKey (KeyCode.D)
					|| BXJoystickManage.Instance.GetLeftStickAxis (2).x > offsetStart
					|| BXJoystick.GetButtonDown(BXjoystickKey.BX_KEY.RIGHT, 2);
			break;
            case 1004:
                isRight = Input.GetKey(KeyCode.D)
                        || BXJoystickManage.Instance.GetLeftStickAxis(3).x > offsetStart
                    || BXJoystick.GetButtonDown(BXjoystickKey.BX_KEY.RIGHT, 3);
                break;
        }
        return isRight;
    }
    /// <summary>
    /// Primary action: true when A, L2 or ENTER is pressed this frame on the pid's pad, or when
    /// that pid's keyboard key is pressed.
    /// </summary>
    public bool isStickAxisPutA (int pid)
    {
        bool isPutA = false;
        switch (pid)
        {
            case 1001:
                // GetKey(Y) stays true while Y is held, but pid 1002 uses GetKeyDown(Keypad7),
                // which is true only in the press frame. All the pad buttons in this method use
                // GetButtonDown.
                isPutA = Input.GetKey (KeyCode.Y) 
				    || BXJoystick.GetButtonDown (BXjoystickKey.BX_KEY.A, 0) 
                        || BXJoystick.GetButtonDown(BXjoystickKey.BX_KEY.L2, 0)
                    || BXJoystick.GetButtonDown(BXjoystickKey.BX_KEY.ENTER, 0);
                break;
            case 1002:
                isPutA = Input.GetKeyDown (KeyCode.Keypad7) 
                        || BXJoystick.GetButtonDown (BXjoystickKey.BX_KEY.A, 1)
                        || BXJoystick.GetButtonDown(BXjoystickKey.BX_KEY.L2, 1)
                    || BXJoystick.GetButtonDown(BXjoystickKey.BX_KEY.ENTER, 1);
                break;
			case 1003:
				isPutA = Input.GetKey (KeyCode.Y)
					|| BXJoystick.GetButtonDown (BXjoystickKey.BX_KEY.A, 2)
					|| BXJoystick.GetButtonDown(BXjoystickKey.BX_KEY.L2, 2)
					|| BXJoystick.GetButtonDown(BXjoystickKey.BX_KEY.ENTER, 2);
			break;
            case 1004:
                isPutA = Input.GetKey(KeyCode.Y)
                        || BXJoystick.GetButtonDown(BXjoystickKey.BX_KEY.A, 3)
                        || BXJoystick.GetButtonDown(BXjoystickKey.BX_KEY.L2, 3)
                    || BXJoystick.GetButtonDown(BXjoystickKey.BX_KEY.ENTER, 3);
                break;
        }
        return isPutA;
    }
    /// <summary>
    /// Secondary action, and the cases use different timing. Pid 1001 reacts to the press frame of
    /// P and the release of B, R2 or BACK. Pids 1002 to 1004 are true every frame B is held, in
    /// BACK's release frame and in R2's press frame.
    /// </summary>
    public bool isStickAxisPutB (int pid)
    {
        bool isPutB = false;
        switch (pid)
        {
            case 1001:
				isPutB = Input.GetKeyDown (KeyCode.P) 
					|| BXJoystick.GetButtonUp(BXjoystickKey.BX_KEY.B,0)
                        || BXJoystick.GetButtonUp(BXjoystickKey.BX_KEY.R2, 0)
                    || BXJoystick.GetButtonUp(BXjoystickKey.BX_KEY.BACK, 0);
                break;
            case 1002:
				isPutB = Input.GetKey (KeyCode.Keypad8)
					|| BXJoystick.GetButton(BXjoystickKey.BX_KEY.B,1)
						|| BXJoystick.GetButtonUp(BXjoystickKey.BX_KEY.BACK,1)
                        || BXJoystick.GetButtonDown(BXjoystickKey.BX_KEY.R2, 1);
                break;
			case 1003:
				isPutB = Input.GetKey (KeyCode.I) 
					|| BXJoystick.GetButton(BXjoystickKey.BX_KEY.B,2)
						|| BXJoystick.GetButtonUp(BXjoystickKey.BX_KEY.BACK,2)
						|| BXJoystick.GetButtonDown(BXjoystickKey.BX_KEY.R2, 2);
			break;
            case 1004:
                isPutB = Input.GetKey(KeyCode.I)
                        || BXJoystick.GetButton(BXjoystickKey.BX_KEY.B, 3)
                        || BXJoystick.GetButtonUp(BXjoystickKey.BX_KEY.BACK, 3)
                        || BXJoystick.GetButtonDown(BXjoystickKey.BX_KEY.R2, 3);
                break;
        }
        return isPutB;
    }
    /// <summary>
    /// Release counterpart of isStickAxisPutA for pad A, L2 and ENTER. Every pid uses the release
    /// of Y, including 1002, whose press check uses Keypad7 instead.
    /// </summary>
    public bool isStickAxisReleaseA (int pid)
    {
        bool isReleaseA = false;
        switch (pid)
        {
            case 1001:
                isReleaseA = Input.GetKeyUp (KeyCode.Y) 
                        || BXJoystick.GetButtonUp (BXjoystickKey.BX_KEY.A, 0)
                        || BXJoystick.GetButtonUp(BXjoystickKey.BX_KEY.L2, 0)
                    || BXJoystick.GetButtonUp(BXjoystickKey.BX_KEY.ENTER, 0);
                break;
            case 1002:
                isReleaseA = Input.GetKeyUp (KeyCode.Y) 
                        || BXJoystick.GetButtonUp (BXjoystickKey.BX_KEY.A, 1)
                        || BXJoystick.GetButtonUp(BXjoystickKey.BX_KEY.L2, 1)
                    || BXJoystick.GetButtonUp(BXjoystickKey.BX_KEY.ENTER, 1);
                break;
			case 1003:
				isReleaseA = Input.GetKeyUp (KeyCode.Y)
					|| BXJoystick.GetButtonUp (BXjoystickKey.BX_KEY.A, 2)
					|| BXJoystick.GetButtonUp(BXjoystickKey.BX_KEY.L2, 2)
					|| BXJoystick.GetButtonUp(BXjoystickKey.BX_KEY.ENTER, 2);
			break;
            case 1004:
                isReleaseA = Input.GetKeyUp(KeyCode.Y)
                        || BXJoystick.GetButtonUp(BXjoystickKey.BX_KEY.A, 3)
                        || BXJoystick.GetButtonUp(BXjoystickKey.BX_KEY.L2, 3)
                    || BXJoystick.GetButtonUp(BXjoystickKey.BX_KEY.ENTER, 3);
                break;
                
        }
        return isReleaseA;
    }
    /// <summary>
    /// All checks here fire only in the press frame. Pid 1001 uses the O key and the other three
    /// pids share R.
    /// </summary>
    public bool isStickAxisPutX (int pid)
    {
        bool isPutX = false;
        switch (pid)
        {
            case 1001:
			isPutX = Input.GetKeyDown (KeyCode.O)
			|| BXJoystick.GetButtonDown (BXjoystickKey.BX_KEY.X, 0);
                break;
            case 1002:
				isPutX = Input.GetKeyDown (KeyCode.R)
				|| BXJoystick.GetButtonDown (BXjoystickKey.BX_KEY.X, 1);
                break;
			case 1003:
				isPutX = Input.GetKeyDown (KeyCode.R)
				|| BXJoystick.GetButtonDown (BXjoystickKey.BX_KEY.X, 2);
			break;
            case 1004:
                isPutX = Input.GetKeyDown(KeyCode.R)
                        || BXJoystick.GetButtonDown(BXjoystickKey.BX_KEY.X, 3);
                break;
        }
        return isPutX;
    }
    /// <summary>
    /// Pids 1002 to 1004 use R here and also in isStickAxisPutX, so one R press reports both X and
    /// Y for those players in the same frame.
    /// </summary>
    public bool isStickAxisPutY (int pid)
    {
        bool isPutY = false;
        switch (pid)
        {
            case 1001:
			isPutY = Input.GetKeyDown (KeyCode.N) 
			|| BXJoystick.GetButtonDown (BXjoystickKey.BX_KEY.Y, 0);
                break;
            case 1002:
			isPutY = Input.GetKeyDown (KeyCode.R) 
			|| BXJoystick.GetButtonDown (BXjoystickKey.BX_KEY.Y, 1);
                break;
			case 1003:
				isPutY = Input.GetKeyDown (KeyCode.R) 
					|| BXJoystick.GetButtonDown (BXjoystickKey.BX_KEY.Y, 2);
			break;
            case 1004:
                isPutY = Input.GetKeyDown(KeyCode.R)
                        || BXJoystick.GetButtonDown(BXjoystickKey.BX_KEY.Y, 3);
                break;
        }
        return isPutY;
    }
    /// <summary>
    /// 按键L1
    /// </summary>
    public bool isStickAxisPutL1(int pid)
    {
        // Pad only: no keyboard key maps to L1, so without a pad this stays false.
        bool isPutL1 = false;
        switch (pid)
        {
            case 1001:
                isPutL1 = BXJoystick.GetButtonDown(BXjoystickKey.BX_KEY.L1, 0);
                break;
            case 1002:
                isPutL1 = BXJoystick.GetButtonDown(BXjoystickKey.BX_KEY.L1, 1);
                break;
			case 1003:
				isPutL1 = BXJoystick.GetButtonDown(BXjoystickKey.BX_KEY.L1, 2);
				break;
            case 1004:
                isPutL1 = BXJoystick.GetButtonDown(BXjoystickKey.BX_KEY.L1, 3);
                break;
        }
        return isPutL1;
    }
    /// <summary>
    /// 按键R1
    /// </summary>
    public bool isStickAxisPutR1(int pid)
    {
        // Pad only, like isStickAxisPutL1: no keyboard key maps to R1.
        bool isPutR1 = false;
        switch (pid)
        {
            case 1001:
                isPutR1 = BXJoystick.GetButtonDown(BXjoystickKey.BX_KEY.R1, 0);
                break;
            case 1002:
                isPutR1 = BXJoystick.GetButtonDown(BXjoystickKey.BX_KEY.R1, 1);
                break;
		    case 1003:
                isPutR1 = BXJoystick.GetButtonDown(BXjoystickKey.BX_KEY.R1, 2);
                break;
            case 1004:
                isPutR1 = BXJoystick.GetButtonDown(BXjoystickKey.BX_KEY.R1, 3);
                break;
        }
        return isPutR1;
    }
    /// <summary>
    /// Picks a direction from the larger axis and uses no dead zone. For (0.2, -0.5), |0.2| &lt;
    /// |0.5|, so y decides, and y &lt; 0 gives UP. A tie such as (0.5, 0.5) goes to the y branch
    /// and gives DOWN.
    /// </summary>
    public JoyStickStateEnum resultJoystick (Vector2 _axis)
    {
        if (System.Math.Abs (_axis.x) > System.Math.Abs (_axis.y))
        {
            // Here |x| > |y| ≥ 0, so x is not zero and one of these two returns is always taken.
            if (_axis.x > 0)
                return JoyStickStateEnum.JOYSTICK_RIGHT;
            else if (_axis.x < 0)
                return JoyStickStateEnum.JOYSTICK_LEFT;
        }
        else
        {
            if (_axis.y > 0)
                return JoyStickStateEnum.JOYSTICK_DOWN;
            else if (_axis.y < 0)
                return JoyStickStateEnum.JOYSTICK_UP;
        }
        // Reached only when both components are zero, as in (0, 0). Even slight drift such as
        // (0.01, 0) already returns RIGHT.
        return JoyStickStateEnum.JOYSTICK_NONE;
    }
    //--------------------一号手柄操作函数（主菜单）---------------------//
#region

    public bool isHandSetUPALL()//UPALL
    {
        // Any of pads 0 to 3 counts, through its UI-up state or the release of its UP button. A
        // release of the W key counts too.
        bool isHand = Input.GetKeyUp(KeyCode.W)||BXJoystick.isUIKeyUp(0)
            ||BXJoystick.isUIKeyUp(1)||BXJoystick.isUIKeyUp(2)||BXJoystick.isUIKeyUp(3)
            ||BXJoystick.GetButtonUp(BXjoystickKey.BX_KEY.UP,0)||BXJoystick.GetButtonUp(BXjoystickKey.BX_KEY.UP,1)
            ||BXJoystick.GetButtonUp(BXjoystickKey.BX_KEY.UP,2)||BXJoystick.GetButtonUp(BXjoystickKey.BX_KEY.UP,3);
        return isHand;
    }

    public bool isHandSetDOWNALL()//DOWNALL
    {
        // Same pattern as isHandSetUPALL for down: a release of S, a UI-down state, or a DOWN
        // release on any pad 0 to 3.
        bool isHand = Input.GetKeyUp(KeyCode.S)|| BXJoystick.isUIKeyDown(0)
            || BXJoystick.isUIKeyDown(1)||BXJoystick.isUIKeyDown(2)||BXJoystick.isUIKeyDown(3)
            ||BXJoystick.GetButtonUp(BXjoystickKey.BX_KEY.DOWN,0)||BXJoystick.GetButtonUp(BXjoystickKey.BX_KEY.DOWN,1)
            ||BXJoystick.GetButtonUp(BXjoystickKey.BX_KEY.DOWN,2)||BXJoystick.GetButtonUp(BXjoystickKey.BX_KEY.DOWN,3);
        return isHand;
    }

    public bool isHandSetRightALL()//RightALL
    {
        // Right on any pad 0 to 3, or a release of the D key.
        bool isHand = Input.GetKeyUp(KeyCode.D)|| BXJoystick.isUIKeyRight(0)
            || BXJoystick.isUIKeyRight(1)||BXJoystick.isUIKeyRight(2)||BXJoystick.isUIKeyRight(3)
            ||BXJoystick.GetButtonUp(BXjoystickKey.BX_KEY.RIGHT,0)||BXJoystick.GetButtonUp(BXjoystickKey.BX_KEY.RIGHT,1)
            ||BXJoystick.GetButtonUp(BXjoystickKey.BX_KEY.RIGHT,2)||BXJoystick.GetButtonUp(BXjoystickKey.BX_KEY.RIGHT,3);
        return isHand;
    }

    public bool isHandSetLeftALL()//LEFTALL
    {
        // Left on any pad 0 to 3, or a release of the A key.
        bool isHand = Input.GetKeyUp(KeyCode.A)|| BXJoystick.isUIKeyLeft(0)
            || BXJoystick.isUIKeyLeft(1)||BXJoystick.isUIKeyLeft(2)||BXJoystick.isUIKeyLeft(3)
            ||BXJoystick.GetButtonUp(BXjoystickKey.BX_KEY.LEFT,0)||BXJoystick.GetButtonUp(BXjoystickKey.BX_KEY.LEFT,1)
            ||BXJoystick.GetButtonUp(BXjoystickKey.BX_KEY.LEFT,2)||BXJoystick.GetButtonUp(BXjoystickKey.BX_KEY.LEFT,3);
        return isHand;
    }
    public bool isHandSetENTERALL()//ENTERALL
    {
        // Confirms from any pad: A or ENTER released on index 0 to 3, or Return released.
        bool isHand = Input.GetKeyUp(KeyCode.Return)||BXJoystick.GetButtonUp(BXjoystickKey.BX_KEY.A,0)
            ||BXJoystick.GetButtonUp(BXjoystickKey.BX_KEY.A,1)
            ||BXJoystick.GetButtonUp(BXjoystickKey.BX_KEY.A,2)
            ||BXJoystick.GetButtonUp(BXjoystickKey.BX_KEY.A,3)

            ||BXJoystick.GetButtonUp(BXjoystickKey.BX_KEY.ENTER,0)
            ||BXJoystick.GetButtonUp(BXjoystickKey.BX_KEY.ENTER,1)
            ||BXJoystick.GetButtonUp(BXjoystickKey.BX_KEY.ENTER,2)
            ||BXJoystick.GetButtonUp(BXjoystickKey.BX_KEY.ENTER,3);
        return isHand;
    }
    public bool isHandSetBACKALL()//BACKALL
    {
        // Uses the same inputs as isHandSetBACK: Space, or a B or BACK release on any pad 0 to 3.
        bool isHand = Input.GetKeyUp(KeyCode.Space)||BXJoystick.GetButtonUp(BXjoystickKey.BX_KEY.B,0)
            ||BXJoystick.GetButtonUp(BXjoystickKey.BX_KEY.BACK,0)
            ||BXJoystick.GetButtonUp(BXjoystickKey.BX_KEY.B,1)
            ||BXJoystick.GetButtonUp(BXjoystickKey.BX_KEY.BACK,1)
            ||BXJoystick.GetButtonUp(BXjoystickKey.BX_KEY.B,2)
            ||BXJoystick.GetButtonUp(BXjoystickKey.BX_KEY.BACK,2)
            ||BXJoystick.GetButtonUp(BXjoystickKey.BX_KEY.B,3)

            ||BXJoystick.GetButtonUp(BXjoystickKey.BX_KEY.BACK,3);
        return isHand;
    }

#endregion
    //--------------------一号手柄操作函数（主菜单）---------------------//



//-------一号手柄各个操作---------------//
#region 
    ////向上
    public bool isPlayer1UP()
    {
        // Keyboard only: player 1's up and down do not read any pad.
        bool isHand = Input.GetKeyUp(KeyCode.W) ;

        return isHand;
    }
    ////向下
    public bool isPlayer1DOWN()
    {
        bool isHand = Input.GetKeyUp(KeyCode.S);

        return isHand;
    }
    ////向左
    public bool isAllPlayerLeftDown()
    {
        // Checks pads 0 and 1 only. The A key and LEFT button terms fire in the press frame. The
        // isUIKeyLeft terms are the same ones isAllPlayerLeftUp uses, so whenever those are true,
        // both the Down and the Up method report true.
        bool isHand = Input.GetKeyDown(KeyCode.A)
            || BXJoystick.isUIKeyLeft(0)
            || BXJoystick.isUIKeyLeft(1)
            || BXJoystick.GetButtonDown(BXjoystickKey.BX_KEY.LEFT,0)
            || BXJoystick.GetButtonDown(BXjoystickKey.BX_KEY.LEFT,1)
            ;

        return isHand;
    }
    public bool isAllPlayerLeftUp()
    {
        // Release-frame version for the A key and the LEFT button, sharing its isUIKeyLeft terms
        // with isAllPlayerLeftDown.
        bool isHand = Input.GetKeyUp(KeyCode.A) 
            || BXJoystick.isUIKeyLeft(0)
            || BXJoystick.isUIKeyLeft(1)
           || BXJoystick.GetButtonUp(BXjoystickKey.BX_KEY.LEFT,0)
            || BXJoystick.GetButtonUp(BXjoystickKey.BX_KEY.LEFT,1)
            ;

        return isHand;
    }
    ////向右
    public bool isAllPlayerRightDown()
    {
        // Right-hand twin of isAllPlayerLeftDown, using the D key and the RIGHT button on pads 0
        // and 1.
        bool isHand = Input.GetKeyDown(KeyCode.D)
            || BXJoystick.isUIKeyRight(0)
            || BXJoystick.isUIKeyRight(1)
            || BXJoystick.GetButtonDown(BXjoystickKey.BX_KEY.RIGHT,0)
            || BXJoystick.GetButtonDown(BXjoystickKey.BX_KEY.RIGHT,1)
            ;

        return isHand;
    }

    public bool isAllPlayerRightUp()
    {
        // Right-hand twin of isAllPlayerLeftUp. The isUIKeyRight terms are shared with
        // isAllPlayerRightDown.
        bool isHand = Input.GetKeyUp(KeyCode.D) 
            ||  BXJoystick.isUIKeyRight(0)
            ||  BXJoystick.isUIKeyRight(1) 
            || BXJoystick.GetButtonUp(BXjoystickKey.BX_KEY.RIGHT,0)
            || BXJoystick.GetButtonUp(BXjoystickKey.BX_KEY.RIGHT,1)
            ;

        return isHand;
    }

    ////确认
    public bool isAllPlayerENTER()
    {
        // Confirms for pads 0 and 1 only: Return, or A or ENTER released on either pad. Pads 2 and
        // 3 are ignored, unlike in isHandSetENTERALL.
        bool isHand = Input.GetKeyUp(KeyCode.Return)
            || BXJoystick.GetButtonUp(BXjoystickKey.BX_KEY.A,0)
            || BXJoystick.GetButtonUp(BXjoystickKey.BX_KEY.A,1)
            ||BXJoystick.GetButtonUp(BXjoystickKey.BX_KEY.ENTER,0)
            || BXJoystick.GetButtonUp(BXjoystickKey.BX_KEY.ENTER,1)
            ;

        return isHand;
    }
    ////回退
    public bool isAllPlayerBACK()
    {
        // Back for pads 0 and 1: Space, or B or BACK released on either pad.
        bool isHand = Input.GetKeyUp(KeyCode.Space) 
            || BXJoystick.GetButtonUp(BXjoystickKey.BX_KEY.B,0) 
            || BXJoystick.GetButtonUp(BXjoystickKey.BX_KEY.BACK,0)
            || BXJoystick.GetButtonUp(BXjoystickKey.BX_KEY.B,1) 
            || BXJoystick.GetButtonUp(BXjoystickKey.BX_KEY.BACK,1)
            ;

        return isHand;
    }


    ////向左
    public bool isPlayer1LEFT()
    {
        // Player 1 is pad 0, with keyboard A for left here and D for right in isPlayer1RIGHT.
        bool isHand = Input.GetKeyUp(KeyCode.A) || BXJoystick.isUIKeyLeft(0)
            || BXJoystick.GetButtonUp(BXjoystickKey.BX_KEY.LEFT,0) ;

        return isHand;
    }

    ////向右
    public bool isPlayer1RIGHT()
    {
        bool isHand = Input.GetKeyUp(KeyCode.D) || BXJoystick.isUIKeyRight(0)
            || BXJoystick.GetButtonUp(BXjoystickKey.BX_KEY.RIGHT,0);

        return isHand;
    }

////确认
    public bool isPlayer1ENTER()
    {
        // Same inputs as isHandSetENTER, plus pad 0's ENTER button.
        bool isHand = Input.GetKeyUp(KeyCode.Return)
            || BXJoystick.GetButtonUp(BXjoystickKey.BX_KEY.A,0)
            ||BXJoystick.GetButtonUp(BXjoystickKey.BX_KEY.ENTER,0)
            ;

        return isHand;
    }
////回退
    public bool isPlayer1BACK()
    {
        // Back for pad 0 only: Space, or B or BACK released on pad 0.
        bool isHand = Input.GetKeyUp(KeyCode.Space) 
            || BXJoystick.GetButtonUp(BXjoystickKey.BX_KEY.B,0) 
            || BXJoystick.GetButtonUp(BXjoystickKey.BX_KEY.BACK,0)
            ;

        return isHand;
    }

//--------------二号手柄操作-------------//

        ////向上
    public bool isPlayer2UP()
    {
        // Player 2 is pad 1, with keyboard I, K, J and L for up, down, left and right, and M to
        // confirm.
        bool isHand = Input.GetKeyUp(KeyCode.I)||BXJoystick.isUIKeyUp(1)
            || BXJoystick.GetButtonUp(BXjoystickKey.BX_KEY.UP,1)
            ;

        return isHand;
    }
        ////向下
    public bool isPlayer2DOWN()
    {
        bool isHand = Input.GetKeyUp(KeyCode.K)||BXJoystick.isUIKeyDown(1)
            || BXJoystick.GetButtonUp(BXjoystickKey.BX_KEY.DOWN,1)
            ;

        return isHand;
    }
        ////向左
    public bool isPlayer2LEFT()
    {
        bool isHand = Input.GetKeyUp(KeyCode.J) || BXJoystick.isUIKeyLeft(1)
            || BXJoystick.GetButtonUp(BXjoystickKey.BX_KEY.LEFT,1)
            ;

        return isHand;
    }
        ////向右
    public bool isPlayer2RIGHT()
    {
        bool isHand = Input.GetKeyUp(KeyCode.L)||BXJoystick.isUIKeyRight(1)
            || BXJoystick.GetButtonUp(BXjoystickKey.BX_KEY.RIGHT,1)
            ;

        return isHand;
    }
    ////确认
    public bool isPlayer2ENTER()
    {
        bool isHand = Input.GetKeyUp(KeyCode.M) 
            || BXJoystick.GetButtonUp(BXjoystickKey.BX_KEY.A,1)
            ||BXJoystick.GetButtonUp(BXjoystickKey.BX_KEY.ENTER,1)
            ;

        return isHand;
    }
//--------------三号手柄操作-------------//

        ////向上
    public bool isPlayer3UP()
    {
        // Player 3 is pad 2, with the arrow keys and Keypad7 on the keyboard.
        bool isHand = Input.GetKeyUp(KeyCode.UpArrow)||BXJoystick.isUIKeyUp(2)
            || BXJoystick.GetButtonUp(BXjoystickKey.BX_KEY.UP,2)
            ;

        return isHand;
    }
        ////向下
    public bool isPlayer3DOWN()
    {
        bool isHand = Input.GetKeyUp(KeyCode.DownArrow)||BXJoystick.isUIKeyDown(2)
            || BXJoystick.GetButtonUp(BXjoystickKey.BX_KEY.DOWN,2)
            ;

        return isHand;
    }
        ////向左
    public bool isPlayer3LEFT()
    {
        bool isHand = Input.GetKeyUp(KeyCode.LeftArrow) || BXJoystick.isUIKeyLeft(2)
            || BXJoystick.GetButtonUp(BXjoystickKey.BX_KEY.LEFT,2)
            ;

        return isHand;
    }
        ////向右
    public bool isPlayer3RIGHT()
    {
        bool isHand = Input.GetKeyUp(KeyCode.RightArrow)||BXJoystick.isUIKeyRight(2)
            || BXJoystick.GetButtonUp(BXjoystickKey.BX_KEY.RIGHT,2)
            ;

        return isHand;
    }
    ////确认
    public bool isPlayer3ENTER()
    {
        bool isHand = Input.GetKeyUp(KeyCode.Keypad7) 
            || BXJoystick.GetButtonUp(BXjoystickKey.BX_KEY.A,2)
            ||BXJoystick.GetButtonUp(BXjoystickKey.BX_KEY.ENTER,2)
            ;

        return isHand;
    }

    //--------------四号手柄操作-------------//

        ////向上
    public bool isPlayer4UP()
    {
        // Player 4 is pad 3, with numeric keypad 8, 2, 4 and 6 for directions and KeypadEnter to
        // confirm.
        bool isHand = Input.GetKeyUp(KeyCode.Keypad8)||BXJoystick.isUIKeyUp(3)
            || BXJoystick.GetButtonUp(BXjoystickKey.BX_KEY.UP,3)
            ;

        return isHand;
    }
        ////向下
    public bool isPlayer4DOWN()
    {
        bool isHand = Input.GetKeyUp(KeyCode.Keypad2)||BXJoystick.isUIKeyDown(3)
            || BXJoystick.GetButtonUp(BXjoystickKey.BX_KEY.DOWN,3)
            ;

        return isHand;
    }
        ////向左
    public bool isPlayer4LEFT()
    {
        bool isHand = Input.GetKeyUp(KeyCode.Keypad4) || BXJoystick.isUIKeyLeft(3)
            || BXJoystick.GetButtonUp(BXjoystickKey.BX_KEY.LEFT,3)
            ;

        return isHand;
    }
        ////向右
    public bool isPlayer4RIGHT()
    {
        bool isHand = Input.GetKeyUp(KeyCode.Keypad6)||BXJoystick.isUIKeyRight(3)
            || BXJoystick.GetButtonUp(BXjoystickKey.BX_KEY.RIGHT,3)
            ;

        return isHand;
    }
    ////确认
    public bool isPlayer4ENTER()
    {
        // Like every isPlayerN confirm, this checks release frames only, so holding the key or
        // button confirms once.
        bool isHand = Input.GetKeyUp(KeyCode.KeypadEnter) 
            || BXJoystick.GetButtonUp(BXjoystickKey.BX_KEY.A,3)
            ||BXJoystick.GetButtonUp(BXjoystickKey.BX_KEY.ENTER,3)
            ;

        return isHand;
    }
    #endregion
////-------一号手柄各个操作---------------//
}
