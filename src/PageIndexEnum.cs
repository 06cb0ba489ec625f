namespace JoyStickLib
{
	/// <summary>
	/// The type of JoyCtrl.pageIndex; the game names its pages.
	/// </summary>
	public enum PageIndexEnum
	{
	}
}
