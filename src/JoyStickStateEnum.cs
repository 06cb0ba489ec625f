namespace JoyStickLib
{
	/// <summary>
	/// The direction JoyCtrl.resultJoystick reads from a stick.
	/// </summary>
	public enum JoyStickStateEnum
	{
		JOYSTICK_NONE,
		JOYSTICK_UP,
		JOYSTICK_DOWN,
		JOYSTICK_LEFT,
		JOYSTICK_RIGHT
	}
}
