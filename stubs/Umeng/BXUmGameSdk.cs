// Stand-in for the Umeng game analytics SDK: no analytics service here, so each call is kept, as
// "Name(arg,...)", in Calls for the host to read. No online config is fetched, so a config value
// comes back empty.
using System.Collections.Generic;
using System.Globalization;
using Umeng.GA;

namespace Umeng.GA
{
	public enum PaySource
	{
		AppStore,
		Alipay
	}

	public enum BonusSource
	{
		GamePlay,
		Reward
	}
}

namespace Umeng
{
	public class BXUmGameSdk
	{
		private static BXUmGameSdk _instance;

		public readonly List<string> Calls = new List<string>();

		public static BXUmGameSdk Instance
		{
			get
			{
				if (_instance == null)
					_instance = new BXUmGameSdk();
				return _instance;
			}
		}

		private void Keep(string name, params object[] args)
		{
			string[] texts = new string[args.Length];
			for (int i = 0; i < args.Length; i++)
				texts[i] = string.Format(CultureInfo.InvariantCulture, "{0}", args[i]);
			Calls.Add(name + "(" + string.Join(",", texts) + ")");
		}

		public void Init(string appKey, string channelId) { Keep("Init", appKey, channelId); }
		public void Pay(double cash, PaySource source, double coin) { Keep("Pay", cash, source, coin); }
		public void Pay(double cash, PaySource source, string item, int amount, double price) { Keep("Pay", cash, source, item, amount, price); }
		public void Buy(string item, int amount, double price) { Keep("Buy", item, amount, price); }
		public void Use(string item, int amount, double price) { Keep("Use", item, amount, price); }
		public void StartLevel(string level) { Keep("StartLevel", level); }
		public void FinishLevel(string level) { Keep("FinishLevel", level); }
		public void FailLevel(string level) { Keep("FailLevel", level); }
		public void SetUserLevel(string level) { Keep("SetUserLevel", level); }
		public void ProfileSignIn(string userId, string provider) { Keep("ProfileSignIn", userId, provider); }
		public void Bonus(double coin, BonusSource source) { Keep("Bonus", coin, source); }
		public void Bonus(string item, int amount, double price, BonusSource source) { Keep("Bonus", item, amount, price, source); }
		public void Event(string eventId) { Keep("Event", eventId); }
		public void Event(string eventId, string label) { Keep("Event", eventId, label); }
		public void EventBegin(string eventId) { Keep("EventBegin", eventId); }
		public void EventEnd(string eventId) { Keep("EventEnd", eventId); }
		public void PageBegin(string pageName) { Keep("PageBegin", pageName); }
		public void PageEnd(string pageName) { Keep("PageEnd", pageName); }
		public void UpdateOnlineConfig() { Keep("UpdateOnlineConfig"); }
		public string GetConfigParamForKey(string key) { Keep("GetConfigParamForKey", key); return string.Empty; }
	}
}
