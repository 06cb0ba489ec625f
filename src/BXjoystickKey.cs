/*
 * Keeps the pressed and released state of a controller's buttons and the latest position of its
 * two sticks. getKeyCode maps integer key codes onto BX_KEY, with two codes for each face and
 * shoulder button, and keyDown and KeyUp then update one two-slot flag array per button. Slot 0
 * holds the pressed state, and slot 1 holds a release that stays latched until releaseKeyUp clears
 * it. isKeyDown and isKeyUp read those slots through isAnyKey, and the axis setters store values
 * that the getters return unchanged.
 */
using UnityEngine;

/// <summary>
/// BXPlayer creates one in its constructor and keeps it, so each instance holds one player's state;
/// only the constants are shared.
/// </summary>
public class BXjoystickKey {

    /// <summary>
    /// Logical buttons shared by every key code that maps to them; NULL marks a code with no
    /// mapping, and every lookup and update switch skips it, so it never has state.
    /// </summary>
    public enum BX_KEY
    {
        A,
        B,
        Y,
        X,
        L1,
        L2,
        R1,
        R2,
        ENTER,
        BACK,
        MENU,
        UP,
        DOWN,
        LEFT,
        RIGHT,
        LEFT_STICK,
        RIGHT_STICK,
        DPAD_ENTER,
        NULL
    };

    /// <summary>
    /// Raw key code values compared in getKeyCode; the D-pad direction codes are public, so code
    /// outside this class can use the same numbers.
    /// </summary>
    private const int KEYCODE_BUTTON_A = 96;
    private const int KEYCODE_BUTTON_B = 97;
    private const int KEYCODE_BUTTON_X = 99;
    private const int KEYCODE_BUTTON_Y = 100;
    private const int KEYCODE_BUTTON_L1 = 102;
    private const int KEYCODE_BUTTON_R1 = 103;
    private const int KEYCODE_BUTTON_L2 = 104;
    private const int KEYCODE_BUTTON_R2 = 105;
    private const int KEYCODE_MENU = 82;
    private const int KEYCODE_BACK = 4;
    public const int KEYCODE_DPAD_UP = 19;
    public const int KEYCODE_DPAD_DOWN = 20;
    public const int KEYCODE_DPAD_LEFT = 21;
    public const int KEYCODE_DPAD_RIGHT = 22;
    private const int KEYCODE_DPAD_CENTER = 23;
    private const int KEYCODE_DPAD_ENTER = 66;
    private const int KEYCODE_BUTTON_THUMBL = 106;
    private const int KEYCODE_BUTTON_THUMBR = 107;

    //OP101
    private const int KEYCODE_BUTTON_1_Y = 188;
    /// <summary>
    /// A second set of codes; getKeyCode maps each one to the same BX_KEY as the standard code
    /// named in its suffix, so 190 and 96 both give A.
    /// </summary>
    private const int KEYCODE_BUTTON_2_B = 189;
    private const int KEYCODE_BUTTON_3_A = 190;
    private const int KEYCODE_BUTTON_4_X = 191;
    private const int KEYCODE_BUTTON_5_L2 = 192;
    private const int KEYCODE_BUTTON_6_R2 = 193;
    private const int KEYCODE_BUTTON_7_L1 = 194;
    private const int KEYCODE_BUTTON_8_R1 = 195;
    //OP101


    private const int KEY_ARRAY_DOWN = 0;
    /// <summary>
    /// Slot indexes used by every flag array below: KEY_ARRAY_DOWN for held, KEY_ARRAY_UP for
    /// released.
    /// </summary>
    private const int KEY_ARRAY_UP = 1;


    /// <summary>
    /// One two-element array for each BX_KEY except NULL, with both slots starting false. keyDown
    /// sets slot 0 without clearing slot 1, so a key pressed again before releaseKeyUp reads as
    /// both down and up.
    /// </summary>
    private bool[] isEventA = new bool[2];
    private bool[] isEventB = new bool[2];
    private bool[] isEventX = new bool[2];
    private bool[] isEventY = new bool[2];
    private bool[] isEventR2 = new bool[2];
    private bool[] isEventR1 = new bool[2];
    private bool[] isEventL1 = new bool[2];
    private bool[] isEventL2 = new bool[2];
    private bool[] isEventMenu = new bool[2];
    private bool[] isEventBack = new bool[2];

    private bool[] isEventUP = new bool[2];
    private bool[] isEventDown = new bool[2];
    private bool[] isEventLeft = new bool[2];
    private bool[] isEventRight = new bool[2];
    private bool[] isEventEnter = new bool[2];

    private bool[] isEventLeftStick = new bool[2];
    private bool[] isEventRightStick = new bool[2];

    private bool[] isEventDpadEnter = new bool[2];

    /// <summary>
    /// Last stick positions as passed to the setters, starting at zero; nothing here clamps or
    /// filters them.
    /// </summary>
    private Vector2 _leftAxis;
    private Vector2 _rightAxis;


    public BXjoystickKey()
    {
        _leftAxis = Vector2.zero;
        _rightAxis = Vector2.zero;
    }

    private float DELAY_TIME = 1;

    /// <summary>
    /// Picks the array for key and returns slot keyType; keyType must be 0 or 1, or the array
    /// access throws IndexOutOfRangeException.
    /// </summary>
    private bool isAnyKey(BX_KEY key, int keyType)
    {

        switch (key)
        {
            case BX_KEY.A:
                return isEventA[keyType];
            case BX_KEY.B:
                return isEventB[keyType];
            case BX_KEY.X:
                return isEventX[keyType];
            case BX_KEY.Y:
                return isEventY[keyType];
            case BX_KEY.R1:
                return isEventR1[keyType];
            case BX_KEY.R2:
                return isEventR2[keyType];
            case BX_KEY.L1:
                return isEventL1[keyType];
            case BX_KEY.L2:
                return isEventL2[keyType];
            case BX_KEY.MENU:
                return isEventMenu[keyType];
            case BX_KEY.BACK:
                return isEventBack[keyType];
            case BX_KEY.UP:
                return isEventUP[keyType];
            case BX_KEY.DOWN:
                return isEventDown[keyType];
            case BX_KEY.LEFT:
                return isEventLeft[keyType];
            case BX_KEY.RIGHT:
                return isEventRight[keyType];
            case BX_KEY.ENTER:
                return isEventEnter[keyType];
            case BX_KEY.LEFT_STICK:
                return isEventLeftStick[keyType];
            case BX_KEY.RIGHT_STICK:
                return isEventRightStick[keyType];
            case BX_KEY.DPAD_ENTER:
                return isEventDpadEnter[keyType];
        }

        // Reached only for NULL, since every other BX_KEY has a case above.
        return false;
    }

    /// <summary>
    /// True once a release has been seen and until releaseKeyUp, even if the key is pressed again
    /// in between.
    /// </summary>
    public bool isKeyUp(BX_KEY key)
    {
        return isAnyKey(key, KEY_ARRAY_UP);
    }

    /// <summary>
    /// True from keyDown until the matching KeyUp or, for the four D-pad directions, keyGamePadUp.
    /// </summary>
    public bool isKeyDown(BX_KEY key)
    {
        return isAnyKey(key, KEY_ARRAY_DOWN);
    }

    /// <summary>
    /// Sets only the held slot, so repeated calls for a held key change nothing; codes that
    /// getKeyCode maps to NULL fall through the switch untouched.
    /// </summary>
    public void keyDown(int keyCode)
    {

        BX_KEY key = getKeyCode(keyCode);

        switch (key)
        {
            case BX_KEY.A:
                isEventA[KEY_ARRAY_DOWN] = true;
                break;
            case BX_KEY.B:
                isEventB[KEY_ARRAY_DOWN] = true;
                break;
            case BX_KEY.X:
                isEventX[KEY_ARRAY_DOWN] = true;
                break;
            case BX_KEY.Y:
                isEventY[KEY_ARRAY_DOWN] = true;
                break;
            case BX_KEY.R1:
                isEventR1[KEY_ARRAY_DOWN] = true;
                break;
            case BX_KEY.R2:
                isEventR2[KEY_ARRAY_DOWN] = true;
                break;
            case BX_KEY.L1:
                isEventL1[KEY_ARRAY_DOWN] = true;
                break;
            case BX_KEY.L2:
                isEventL2[KEY_ARRAY_DOWN] = true;
                break;
            case BX_KEY.MENU:
                isEventMenu[KEY_ARRAY_DOWN] = true;
                break;
            case BX_KEY.BACK:
                isEventBack[KEY_ARRAY_DOWN] = true;
                break;
            case BX_KEY.UP:
                isEventUP[KEY_ARRAY_DOWN] = true;
                break;
            case BX_KEY.DOWN:
                isEventDown[KEY_ARRAY_DOWN] = true;
                break;
            case BX_KEY.LEFT:
                isEventLeft[KEY_ARRAY_DOWN] = true;
                break;
            case BX_KEY.RIGHT:
                isEventRight[KEY_ARRAY_DOWN] = true;
                break;
            case BX_KEY.ENTER:
                isEventEnter[KEY_ARRAY_DOWN] = true;
                break;
            case BX_KEY.LEFT_STICK:
                isEventLeftStick[KEY_ARRAY_DOWN] = true;
                break;
            case BX_KEY.RIGHT_STICK:
                isEventRightStick[KEY_ARRAY_DOWN] = true;
                break;
            case BX_KEY.DPAD_ENTER:
                isEventDpadEnter[KEY_ARRAY_DOWN] = true;
                break;
        }

    }

    /// <summary>
    /// Releases the four D-pad directions together: it clears the held slots and sets the release
    /// slots of all four, whether or not each was held.
    /// </summary>
    public void keyGamePadUp()
    {
        isEventUP[KEY_ARRAY_DOWN] = false;
        isEventDown[KEY_ARRAY_DOWN] = false;
        isEventLeft[KEY_ARRAY_DOWN] = false;
        isEventRight[KEY_ARRAY_DOWN] = false;

        isEventUP[KEY_ARRAY_UP] = true;
        isEventDown[KEY_ARRAY_UP] = true;
        isEventLeft[KEY_ARRAY_UP] = true;
        isEventRight[KEY_ARRAY_UP] = true;
    }

    /// <summary>
    /// Moves the key from held to released in one call; a KeyUp without an earlier keyDown still
    /// latches a release, and the release stays set until releaseKeyUp.
    /// </summary>
    public void KeyUp(int keyCode)
    {

        // Unmapped codes become NULL and leave every flag as it was.
        BX_KEY key = getKeyCode(keyCode);

        switch (key)
        {
            case BX_KEY.A:
                isEventA[KEY_ARRAY_DOWN] = false;
                isEventA[KEY_ARRAY_UP] = true;
                break;
            case BX_KEY.B:
                isEventB[KEY_ARRAY_DOWN] = false;
                isEventB[KEY_ARRAY_UP] = true;
                break;
            case BX_KEY.X:
                isEventX[KEY_ARRAY_DOWN] = false;
                isEventX[KEY_ARRAY_UP] = true;
                break;
            case BX_KEY.Y:
                isEventY[KEY_ARRAY_DOWN] = false;
                isEventY[KEY_ARRAY_UP] = true;
                break;
            case BX_KEY.R1:
                isEventR1[KEY_ARRAY_DOWN] = false;
                isEventR1[KEY_ARRAY_UP] = true;
                break;
            case BX_KEY.R2:
                isEventR2[KEY_ARRAY_DOWN] = false;
                isEventR2[KEY_ARRAY_UP] = true;
                break;
            case BX_KEY.L1:
                isEventL1[KEY_ARRAY_DOWN] = false;
                isEventL1[KEY_ARRAY_UP] = true;
                break;
            case BX_KEY.L2:
                isEventL2[KEY_ARRAY_DOWN] = false;
                isEventL2[KEY_ARRAY_UP] = true;
                break;
            case BX_KEY.MENU:
                isEventMenu[KEY_ARRAY_DOWN] = false;
                isEventMenu[KEY_ARRAY_UP] = true;
                break;
            case BX_KEY.BACK:
                isEventBack[KEY_ARRAY_DOWN] = false;
                isEventBack[KEY_ARRAY_UP] = true;
                break;
            case BX_KEY.UP:
                isEventUP[KEY_ARRAY_DOWN] = false;
                isEventUP[KEY_ARRAY_UP] = true;
                break;
            case BX_KEY.DOWN:
                isEventDown[KEY_ARRAY_DOWN] = false;
                isEventDown[KEY_ARRAY_UP] = true;
                break;
            case BX_KEY.LEFT:
                isEventLeft[KEY_ARRAY_DOWN] = false;
                isEventLeft[KEY_ARRAY_UP] = true;
                break;
            case BX_KEY.RIGHT:

                isEventRight[KEY_ARRAY_DOWN] = false;
                isEventRight[KEY_ARRAY_UP] = true;
                break;
            case BX_KEY.ENTER:
                isEventEnter[KEY_ARRAY_DOWN] = false;
                isEventEnter[KEY_ARRAY_UP] = true;
                break;
            case BX_KEY.LEFT_STICK:
                isEventLeftStick[KEY_ARRAY_DOWN] = false;
                isEventLeftStick[KEY_ARRAY_UP] = true;
                break;
            case BX_KEY.RIGHT_STICK:
                isEventRightStick[KEY_ARRAY_DOWN] = false;
                isEventRightStick[KEY_ARRAY_UP] = true;
                break;
            case BX_KEY.DPAD_ENTER:
                isEventDpadEnter[KEY_ARRAY_DOWN] = false;
                isEventDpadEnter[KEY_ARRAY_UP] = true;
                break;


        }

    }

    /// <summary>
    /// Clears only the release slots of every key, so held keys stay held; callers that want a
    /// release to last one frame call this after reading it.
    /// </summary>
    public void releaseKeyUp()
    {
        isEventA[KEY_ARRAY_UP] = false;
        isEventB[KEY_ARRAY_UP] = false;
        isEventX[KEY_ARRAY_UP] = false;
        isEventY[KEY_ARRAY_UP] = false;

        isEventR1[KEY_ARRAY_UP] = false;
        isEventR2[KEY_ARRAY_UP] = false;
        isEventL1[KEY_ARRAY_UP] = false;
        isEventL2[KEY_ARRAY_UP] = false;

        isEventMenu[KEY_ARRAY_UP] = false;
        isEventBack[KEY_ARRAY_UP] = false;

        isEventUP[KEY_ARRAY_UP] = false;
        isEventDown[KEY_ARRAY_UP] = false;
        isEventLeft[KEY_ARRAY_UP] = false;
        isEventRight[KEY_ARRAY_UP] = false;
        isEventEnter[KEY_ARRAY_UP] = false;

        isEventLeftStick[KEY_ARRAY_UP] = false;
        isEventRightStick[KEY_ARRAY_UP] = false;

        isEventDpadEnter[KEY_ARRAY_UP] = false;
    }

    /// <summary>
    /// Static, so a raw code can be translated without an instance. Each face and shoulder button
    /// accepts two codes, D-pad center and enter both become ENTER, and any other value, 0 for
    /// example, returns NULL.
    /// </summary>
    public static BX_KEY getKeyCode(int keyCode)
    {
        switch (keyCode)
        {
            case KEYCODE_BUTTON_A:
            case KEYCODE_BUTTON_3_A:
                return BX_KEY.A;
            case KEYCODE_BUTTON_X:
            case KEYCODE_BUTTON_4_X:
                return BX_KEY.X;
            case KEYCODE_BUTTON_Y:
            case KEYCODE_BUTTON_1_Y:
                return BX_KEY.Y;
            case KEYCODE_BUTTON_B:
            case KEYCODE_BUTTON_2_B:
                return BX_KEY.B;
            case KEYCODE_BUTTON_R2:
            case KEYCODE_BUTTON_6_R2:
                return BX_KEY.R2;
            case KEYCODE_BUTTON_R1:
            case KEYCODE_BUTTON_8_R1:
                return BX_KEY.R1;
            case KEYCODE_BUTTON_L2:
            case KEYCODE_BUTTON_5_L2:
                return BX_KEY.L2;
            case KEYCODE_BUTTON_L1:
            case KEYCODE_BUTTON_7_L1:
                return BX_KEY.L1;
            case KEYCODE_MENU:
                return BX_KEY.MENU;
            case KEYCODE_BACK:
                return BX_KEY.BACK;
            case BXjoystickKey.KEYCODE_DPAD_UP:
                return BX_KEY.UP;
            case BXjoystickKey.KEYCODE_DPAD_DOWN:
                return BX_KEY.DOWN;
            case BXjoystickKey.KEYCODE_DPAD_LEFT:
                return BX_KEY.LEFT;
            case BXjoystickKey.KEYCODE_DPAD_RIGHT:
                return BX_KEY.RIGHT;
            case BXjoystickKey.KEYCODE_DPAD_CENTER:
            case BXjoystickKey.KEYCODE_DPAD_ENTER:
                return BX_KEY.ENTER;
            case KEYCODE_BUTTON_THUMBL:
                return BX_KEY.LEFT_STICK;
            case KEYCODE_BUTTON_THUMBR:
                return BX_KEY.RIGHT_STICK;

        }
        return BX_KEY.NULL;
    }

    /// <summary>
    /// Writes both components into the stored Vector2 and leaves the right stick unchanged;
    /// BXPlayer reads the value back through getLeftAxis for its direction windows.
    /// </summary>
    public void setLeftAxis(float x, float y)
    {
        _leftAxis.x = x;
        _leftAxis.y = y;
    }

    /// <summary>
    /// Vector2 is a struct, so callers get a copy and cannot change the stored position through it.
    /// </summary>
    public Vector2 getLeftAxis()
    {
        return _leftAxis;
    }

    public void setRightAxis(float x, float y)
    {
        _rightAxis.x = x;
        _rightAxis.y = y;
    }

    public Vector2 getRightAxis()
    {
        return _rightAxis;
    }
}
