/*
 * Turns raw controller events into per-player button and stick state, plus direction flags derived
 * from the sticks for UI navigation. Key and motion events pass through onKeyDown, onKeyUp and the
 * onGenericMotion methods into one BXjoystickKey, and the Get methods read that state back. Called
 * once per frame, updateUIAxis turns each stick's position into one direction flag that lasts for
 * a 0.3 second window. releaseKeyUp clears the latched button releases together with all eight
 * direction flags.
 */
using UnityEngine;

public class BXPlayer {

    private bool _isActive = false;
    /// <summary>
    /// Created in the constructor and never replaced; the button, stick and event methods below
    /// delegate to it.
    /// </summary>
    private BXjoystickKey _joystick;
    private float KeyTime = 1;
    public static bool keyUp = false;
    public BXPlayer()
    {
        _joystick = new BXjoystickKey();
        _isBeganLeftAxisDelay = false;
    }


    private bool _isGamePad = true;
    /// <summary>
    /// Length in seconds of the window that starts when a stick leaves center; during it the
    /// direction flag stays set and the stick is not read for a new direction.
    /// </summary>
    private const float UI_AXIS_DELAYTIME = 0.3f;//UI方向按键长按时间

    public bool IsActive
    {
        get
        {
            return _isActive;
        }

        set
        {
            _isActive = value;
        }
    }

    public bool IsGamePad
    {
        get
        {
            return _isGamePad;
        }

        set
        {
            _isGamePad = value;
        }
    }

    public bool GetButtonDown(BXjoystickKey.BX_KEY key)
    {
        return _joystick.isKeyDown(key);
    }

    /// <summary>
    /// True from onKeyUp until the next releaseKeyUp, not only for the frame of the release.
    /// </summary>
    public bool GetButtonUp(BXjoystickKey.BX_KEY key)
    {
        return _joystick.isKeyUp(key);
    }

    /// <summary>
    /// Reads the same held slot as GetButtonDown, which stays true from onKeyDown until onKeyUp for
    /// that key, so both report a held state rather than a one-frame press.
    /// </summary>
    public bool GetButton(BXjoystickKey.BX_KEY key)
    {
        return _joystick.isKeyDown(key);
    }

    public Vector2 GetLeftStickAxis()
    {
        return _joystick.getLeftAxis();
    }

    public Vector2 GetRightStickAxis()
    {
        return _joystick.getRightAxis();
    }


    /// <summary>
    /// keyCode goes through BXjoystickKey.getKeyCode, and codes it does not map change nothing.
    /// </summary>
    public void onKeyDown(int keyCode)
    {
        _joystick.keyDown(keyCode);
    }

    public void onKeyUp(int keyCode)
    {
        _joystick.KeyUp(keyCode);
    }

    /// <summary>
    /// Releases all four D-pad directions at once and marks each as released, even one that was not
    /// held.
    /// </summary>
    public void keyGamePadUp()
    {
        _joystick.keyGamePadUp();
    }

    public void onGenericMotionEvent(float leftAxisX, float leftAxisY)
    {
        _joystick.setLeftAxis(leftAxisX, leftAxisY);

    }

    public void onGenericMotionRightEvent(float rightAxisX, float rightAxisY)
    {
        _joystick.setRightAxis(rightAxisX, rightAxisY);
    }

    /// <summary>
    /// Does not end a running stick window, so a stick held through that window raises no new flag
    /// until the window runs out.
    /// </summary>
    public void releaseKeyUp()
    {
        _joystick.releaseKeyUp();
        resetAxisUIKey();
    }

/***********以下内容为对方向键长按间隔的计算******************************/



    private bool _isBeganLeftAxisDelay;
    /// <summary>
    /// Left stick window state: whether a window is running, the seconds left in it, and the four
    /// direction flags raised when it started.
    /// </summary>
    private float _uiLeftAxisDelayTime;
    private bool _isLeftAxisUiUP;
    private bool _isLeftAxisUiDown;
    private bool _isLeftAxisUiLeft;
    private bool _isLeftAxisUiRight;

    /// <summary>
    /// The same state for the right stick, driven by updateRightUIAxis.
    /// </summary>
    private bool _isBeganRightAxisDelay;
    private float _uiRightAxisDelayTime;
    private bool _isRightAxisUiUP;
    private bool _isRightAxisUiDown;
    private bool _isRightAxisUiLeft;
    private bool _isRightAxisUiRight;

    /// <summary>
    /// Handles the left and the right stick. Call it once per frame, since the windows count down
    /// by Time.deltaTime.
    /// </summary>
    public void updateUIAxis()
    {
        updateLeftUIAxis();
        updateRightUIAxis();
    }

    //计算左侧所产生的方向按键事件
    private void updateLeftUIAxis()
    {
        Vector2 leftAxis = GetLeftStickAxis();
        //判断是否在长按时间内
        if (_isBeganLeftAxisDelay)
        {
            // Counts down by frame time; the window ends when it reaches zero or the stick returns
            // exactly to (0, 0), and that reset also clears the right stick's flags because
            // resetAxisUIKey covers both sticks.
            _uiLeftAxisDelayTime -= Time.deltaTime;
            //当长按时间结束或者当前没有方向按下时，重置方向按键和摇杆的长按
            if (_uiLeftAxisDelayTime <= 0 ||
                (leftAxis.x == 0 && leftAxis.y == 0))
            {
                _isBeganLeftAxisDelay = false;
                _uiLeftAxisDelayTime = 0;
                resetAxisUIKey();
            }
            // The frame that ends a window raises no new flag; if the stick is still held, the
            // next frame starts a new window, so a held stick repeats about every 0.3 seconds plus
            // one frame.
            return;
        }

        //当摇杆没有一直处于开始长按的状态且当前没有按下的状态时
        if (leftAxis == Vector2.zero)
        {
            
            _isBeganLeftAxisDelay = false;
            return;
        }

        //当不处在长按状态但有摇杆方向产生时，则重置长按状态
        _uiLeftAxisDelayTime = UI_AXIS_DELAYTIME;
        _isBeganLeftAxisDelay = true;

        //按摇杆方向生成长按方向按键
        float horizontalAxis = Mathf.Abs(leftAxis.x);
        float verticalAxis = Mathf.Abs(leftAxis.y);

        // Negative y counts as up and y of zero or more as down; the larger component wins, and a
        // tie goes to the horizontal direction. For example (0.2, -0.9) gives Up, (0.7, 0.7) gives
        // Right and (-0.5, 0) gives Left.
        if (leftAxis.y < 0)
        {
            if (horizontalAxis < verticalAxis)
            {
                _isLeftAxisUiUP = true;
            }
            else
            {
                if (leftAxis.x > 0)
                {
                    _isLeftAxisUiRight = true;
                }
                else
                {
                    _isLeftAxisUiLeft = true;
                }

            }
        }
        else
        {
            if (horizontalAxis < verticalAxis)
            {
                _isLeftAxisUiDown = true;
            }
            else
            {
                if (leftAxis.x > 0)
                {
                    _isLeftAxisUiRight = true;
                }
                else
                {
                    _isLeftAxisUiLeft = true;
                }
            }

        }
    }
	
	//计算右侧所产生的方向按键事件
    private void updateRightUIAxis()
    {
        // Mirrors updateLeftUIAxis for the right stick with its own window fields; its reset also
        // clears the left stick's flags.
        Vector2 rightAxis = GetRightStickAxis();
        //判断是否在长按时间内
        if (_isBeganRightAxisDelay)
        {
            _uiRightAxisDelayTime -= Time.deltaTime;
            //当长按时间结束或者当前没有方向按下时，重置方向按键和摇杆的长按
            if (_uiRightAxisDelayTime <= 0 ||
                (rightAxis.x == 0 && rightAxis.y == 0))
            {
                _isBeganRightAxisDelay = false;
                _uiRightAxisDelayTime = 0;
                resetAxisUIKey();
            }
            return;
        }

        //当摇杆没有一直处于开始长按的状态且当前没有按下的状态时
        if (rightAxis == Vector2.zero)
        {

            _isBeganRightAxisDelay = false;
            return;
        }

        //当不处在长按状态但有摇杆方向产生时，则重置长按状态
        _uiRightAxisDelayTime = UI_AXIS_DELAYTIME;
        _isBeganRightAxisDelay = true;

        //按摇杆方向生成长按方向按键
        float horizontalAxis = Mathf.Abs(rightAxis.x);
        float verticalAxis = Mathf.Abs(rightAxis.y);

        if (rightAxis.y < 0)
        {
            if (horizontalAxis < verticalAxis)
            {
                _isRightAxisUiUP = true;
            }
            else
            {
                if (rightAxis.x > 0)
                {
                    _isRightAxisUiRight = true;
                }
                else
                {
                    _isRightAxisUiLeft = true;
                }

            }
        }
        else
        {
            if (horizontalAxis < verticalAxis)
            {
                _isRightAxisUiDown = true;
            }
            else
            {
                if (rightAxis.x > 0)
                {
                    _isRightAxisUiRight = true;
                }
                else
                {
                    _isRightAxisUiLeft = true;
                }
            }
        }

    }
    //左侧事件处理
    public bool isLeftAxisUiUp()    {     return _isLeftAxisUiUP;    }    public bool isLeftAxisUiDown()    {        return _isLeftAxisUiDown; }    public bool isLeftAxisUiLeft()    {        return _isLeftAxisUiLeft;    }    public bool isLeftAxisUiRight()    {  return _isLeftAxisUiRight;    }
    /// <summary>
    /// Clears all eight direction flags of both sticks but leaves the window timers running.
    /// </summary>
    public void resetAxisUIKey()    {        _isLeftAxisUiUP = false;        _isLeftAxisUiDown = false;        _isLeftAxisUiLeft = false;        _isLeftAxisUiRight = false;        _isRightAxisUiUP = false;        _isRightAxisUiDown = false;        _isRightAxisUiLeft = false;        _isRightAxisUiRight = false;    }

	//右侧事件处理
    public bool isRightAxisUiUp()  {  return _isRightAxisUiUP;  }
    public bool isRightAxisUiDown()  {  return _isRightAxisUiDown;  }
    public bool isRightAxisUiLeft()  {   return _isRightAxisUiLeft;  }
    public bool isRightAxisUiRight()  {   return _isRightAxisUiRight;  }




}
