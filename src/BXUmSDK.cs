/*
 * A static pass-through to the BXUmGameSdk singleton. Each method forwards its arguments unchanged
 * to the method of the same name on BXUmGameSdk.Instance and returns its result where there is
 * one. PaySource and BonusSource come from the Umeng namespaces imported here.
 */
using UnityEngine;
using Umeng;
using Umeng.GA;

public class BXUmSDK{

	/// <summary>
	/// BXSDK.LoadAssetBundle calls this with ChannelConfig.unKey and ChannelConfig.Channel once the
	/// config JSON has loaded.
	/// </summary>
	public static void Init(string umKey, string channelName)
	{	
        BXUmGameSdk.Instance.Init(umKey, channelName);
	}

	/// <summary>
	/// The Pay overloads forward either a coin amount, or an item with amount and price, together
	/// with the cash value and source.
	/// </summary>
	public static void Pay(double cash, PaySource source, double coin)
	{
        BXUmGameSdk.Instance.Pay(cash, source, coin);
	}

	public static void Pay(double cash, PaySource source, string item, int amount, double price)
	{
        BXUmGameSdk.Instance.Pay(cash, source, item, amount, price);
	}
	
	public static void Buy(string item, int amount, double price)
	{
        BXUmGameSdk.Instance.Buy(item, amount, price);
	}

	public static void Use(string item, int amount, double price)
	{
        BXUmGameSdk.Instance.Use(item, amount, price);
	}
		
	/// <summary>
	/// 关卡开始
	/// </summary>
	public static void StartLevel(string level)
	{
        BXUmGameSdk.Instance.StartLevel(level);
	}

	/// <summary>
	/// 关卡成功
	/// </summary>
	public static void FinishLevel(string level)
	{
        BXUmGameSdk.Instance.FinishLevel(level);
	}

	/// <summary>
	/// 关卡失败
	/// </summary>
	public static void FailLevel(string level)
	{
        BXUmGameSdk.Instance.FailLevel(level);
	}

	public static void SetUserLevel(string level)
	{
        BXUmGameSdk.Instance.SetUserLevel(level);
	}

	public static void ProfileSignIn(string userId, string provider)
	{
        BXUmGameSdk.Instance.ProfileSignIn(userId, provider);
	}

	public static void Bonus(double coin, BonusSource source)
	{
        BXUmGameSdk.Instance.Bonus(coin, source);
	}
	
	/// <summary>
	/// Like Pay, Bonus has one overload for a coin value and one for an item with amount and price.
	/// </summary>
	public static void Bonus(string item, int amount, double price, BonusSource source)
	{
        BXUmGameSdk.Instance.Bonus(item, amount, price, source);
	}

	public static void Event(string eventId)
	{
        BXUmGameSdk.Instance.Event(eventId);
	}
	
	public static void Event(string eventId, string label)
	{
        BXUmGameSdk.Instance.Event(eventId, label);
	}
	
	/// <summary>
	/// EventBegin and EventEnd are forwarded separately, and nothing here pairs them, so the caller
	/// must pass matching ids.
	/// </summary>
	public static void EventBegin(string eventId)
	{
        BXUmGameSdk.Instance.EventBegin(eventId);
	}

	public static void EventEnd(string eventId)
	{
        BXUmGameSdk.Instance.EventEnd(eventId);
	}
	
	public static void PageBegin(string pageName)
	{
        BXUmGameSdk.Instance.PageBegin(pageName);
	}

	public static void PageEnd(string pageName)
	{
        BXUmGameSdk.Instance.PageEnd(pageName);
	}

    public static void UpdateOnlineConfig()
    {
        BXUmGameSdk.Instance.UpdateOnlineConfig();
    }

    /// <summary>
    /// Returns the value from BXUmGameSdk for the key unchanged.
    /// </summary>
    public static string GetConfigParamForKey(string key)
    {
        return BXUmGameSdk.Instance.GetConfigParamForKey(key);
    }

}
