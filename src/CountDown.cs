/*
 * Shows a countdown of whole seconds as two-digit hour, minute and second labels. Unity's
 * InvokeRepeating drives it once per second, and the GameObject is hidden when the time runs out.
 * startCountDown starts it, countDowning is the repeating callback, and timeStop cancels that
 * callback.
 */
using UnityEngine;

public class CountDown : MonoBehaviour
{
	private float countDownTimeNum;						
   	public UILabel HourShiWeiLable;						//小时十位
  	public UILabel HourGeWeiLable;  						//小时个位
   	public UILabel MinShiWeiLabel;						//分钟十位
   	public UILabel MinGeWeiLable;	 						//分钟个位
    public UILabel SecShiWeiLabel;						//秒钟十位
   	public UILabel SecGeWeiLabel; 						//秒钟个位
	private int fixedTime = 300;

	void Start () {
	
	}
	
	void Update () {
	
	}
	
    /// <summary>
    /// A value of zero or less hides the object at once. Cancelling first keeps a restart from
    /// stacking a second repeating tick. Example: starting from 3, the ticks show 00:00:02,
    /// 00:00:01 and 00:00:00, and the fourth tick hides the object.
    /// </summary>
    public void startCountDown(int _timeNum) {
        this.gameObject.SetActive(true);
        if(_timeNum <= 0) {
            this.gameObject.SetActive(false);
            return;
        }
	
		timeStop ();
		InvokeRepeating ("countDowning", 0, 1);
		countDownTimeNum = _timeNum;
    }

	public float GetCountCurTime() {
		return countDownTimeNum;
	}
	
	public void countDowning()
	{
		if(countDownTimeNum <= 0) {
            this.gameObject.SetActive(false);
			timeStop ();
			return;
		}
		countDownTimeNum--;
		timeToDisplay ();
	}

	public void timeStop()
	{
		CancelInvoke ("countDowning");
	}
	
	private void timeToDisplay()
	{
		// Example: 3725 gives 3725 % 60 = 5 seconds and 3725 / 3600 = 1 hour. Minutes are (3725 -
		// 3600) / 60 = 2, so the labels show 01:02:05.
		int mSecond = (int)countDownTimeNum % 60;
		int mHour = (int)countDownTimeNum / 60 / 60;
		int mMinute = ((int)(countDownTimeNum - (mHour * 60 * 60))) / 60;
		SetSecDisplay (mSecond);
		SetMinDisplay (mMinute);
		SetHourDisplay (mHour);
	}
	
	private void SetHourDisplay(int value)
	{
		// An hour value of 100 or more puts several digits in the tens label, for example "10" for
		// 100.
		HourShiWeiLable.text = (value / 10).ToString ();
		HourGeWeiLable.text = (value % 10).ToString ();
	}
	
	private void SetMinDisplay(int value)
	{
		MinShiWeiLabel.text = (value / 10).ToString ();
		MinGeWeiLable.text = (value % 10).ToString ();
	}
	
	private void SetSecDisplay(int value)
	{
		SecShiWeiLabel.text = (value / 10).ToString ();
		SecGeWeiLabel.text = (value % 10).ToString ();
	}
}
