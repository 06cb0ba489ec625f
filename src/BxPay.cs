/*
 * Hands a payment string unchanged to the static buyPay method of the current Android activity.
 */
using UnityEngine;

public class BxPay  {
    public static void pay(string payData)
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.CallStatic("buyPay", payData);
    }
    

}
