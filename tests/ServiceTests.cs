/*
 * Checks the statistics, analytics and HTTP helpers against the recording GameServer that the test
 * host routes traffic to. Statistics calls become GET requests with query pairs, or a JSON POST,
 * so tests read the last recorded request back and compare its pairs. The statistics object is a
 * shared singleton. The constructor therefore resets the server and sets the IMEI, game id and
 * channel that every test relies on.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using BestHTTP;
using UnityEngine;
using Umeng.GA;
using Xunit;

public class ServiceTests
{
	BXStatisticsManage _statistics = BXStatisticsManage.getInstance();

	public ServiceTests()
	{
		TestHost.Reset();
		_statistics.Imei = "imei-s";
		_statistics.GameId = "9";
		_statistics.ChannelId = "BXTV";
	}

	static string[] LastQuery()
	{
		List<GameServer.Request> requests = TestHost.Server.Requests;
		string query = requests[requests.Count - 1].PathAndQuery;
		// Everything after the first ? is split on & and unescaped. A query without ? would be
		// split whole, because IndexOf returns -1 and the substring starts at 0.
		return Array.ConvertAll(query.Substring(query.IndexOf('?') + 1).Split('&'), Uri.UnescapeDataString);
	}

	[Fact]
	public void EventSendsItsFieldsToPlayAction()
	{
		_statistics.Event("open", "shop");

		Assert.Contains("/game_system/interfaces/playAction.do?", Assert.Single(TestHost.Server.Requests).PathAndQuery);
		Assert.Equal(new[] { "channelId=BXTV", "event=open", "gameId=9", "imei=imei-s", "value=shop" }, Sorted(LastQuery()));
	}

	static string[] Sorted(string[] pairs)
	{
		// The helper does not fix the order of pairs, as GetUrlJoinsThePairs shows, so the pairs
		// are sorted ordinally before comparing.
		Array.Sort(pairs, StringComparer.Ordinal);
		return pairs;
	}

	[Fact]
	public void NothingIsSentBeforeTheImei()
	{
		// With IMEI_NONE as the IMEI, the event, pay and level calls send nothing.
		_statistics.Imei = BXStatisticsManage.IMEI_NONE;

		_statistics.Event("open", "shop");
		_statistics.pay(6, "sword", 1, "item7", 1);
		_statistics.StartLevel("1");

		Assert.Empty(TestHost.Server.Requests);
	}

	[Fact]
	public void StatisticsKindsReachTheirUrls()
	{
		// An object-form event goes out as a POST whose body is exactly LitJson's serialization of
		// the object.
		BXStatisticsBase statistics = new BXStatisticsBase { uid = "u1", channelId = "BXTV" };
		statistics.AddAction(new BXStatisticsAction { actionId = "buy", time = "1" });
		_statistics.Event(statistics);
		GameServer.Request post = TestHost.Server.Requests[0];
		Assert.Equal("POST", post.Method);
		Assert.Equal(LitJson.JsonMapper.ToJson(statistics), post.Body);
		Assert.Contains("\"actionId\":\"buy\"", post.Body);

		// pay sends the price as given, so 6.5 stays 6.5, along with status=1.
		_statistics.pay(6.5, "sword", 1, "item7", 1);
		Assert.Contains("itemSold.do?", TestHost.Server.Requests[1].PathAndQuery);
		Assert.Equal(new[] { "channelId=BXTV", "gameId=9", "imei=imei-s", "itemId=item7", "price=6.5", "status=1" }, Sorted(LastQuery()));

		_statistics.endCreditsEnter();
		Assert.Contains("event=EndCredits", LastQuery());
		Assert.Contains("value=0", LastQuery());
		_statistics.GamelevelPayData("gold");
		Assert.Contains("event=levelpayData", LastQuery());
		Assert.Contains("value=gold", LastQuery());
	}

	[Fact]
	public void LevelsSendTheirElapsedMilliseconds()
	{
		// StartLevel sends levelStatr with the level name. Finish and fail put level;elapsed
		// milliseconds in value.
		_statistics.StartLevel("3");
		Assert.Contains("event=levelStatr", LastQuery());
		Assert.Contains("value=3", LastQuery());

		_statistics.FinishLevel("3");
		Assert.Contains("event=levelWin", LastQuery());
		Assert.Matches("^value=3;[0-9.]+$", Array.Find(LastQuery(), p => p.StartsWith("value=")));
		_statistics.FailLevel("4");
		Assert.Contains("event=levelFail", LastQuery());
		Assert.Matches("^value=4;[0-9.]+$", Array.Find(LastQuery(), p => p.StartsWith("value=")));
	}

	[Fact]
	public void DateDiffsAreAbsolute()
	{
		DateTime begin = new DateTime(2026, 1, 1, 10, 0, 0);
		DateTime end = begin.AddSeconds(90);

		// 90 seconds gives "90000" ms, 1.5 minutes and 90 seconds. The minutes call takes begin
		// first and still comes out positive.
		Assert.Equal("90000", BXStatisticsManage.ExecDateDiff(end, begin));
		Assert.Equal(1.5, BXStatisticsManage.ExecDateDiffMinutes(begin, end));
		Assert.Equal(90, BXStatisticsManage.ExecDateDiffSecond(end, begin));
	}

	[Fact]
	public void EveryAnalyticsCallReachesUmeng()
	{
		List<string> calls = Umeng.BXUmGameSdk.Instance.Calls;
		// The SDK object keeps its calls across tests, so they are cleared first. Each wrapper
		// must then add exactly one call, in this order.
		calls.Clear();

		BXUmSDK.Init("key", "ch");
		BXUmSDK.Pay(6, PaySource.Alipay, 60);
		BXUmSDK.Pay(6, PaySource.AppStore, "gem", 2, 3);
		BXUmSDK.Buy("sword", 1, 10);
		BXUmSDK.Use("potion", 2, 5);
		BXUmSDK.StartLevel("1");
		BXUmSDK.FinishLevel("1");
		BXUmSDK.FailLevel("2");
		BXUmSDK.SetUserLevel("7");
		BXUmSDK.ProfileSignIn("u1", "tv");
		BXUmSDK.Bonus(5, BonusSource.GamePlay);
		BXUmSDK.Bonus("gem", 1, 2, BonusSource.Reward);
		BXUmSDK.Event("e1");
		BXUmSDK.Event("e2", "label");
		BXUmSDK.EventBegin("e3");
		BXUmSDK.EventEnd("e3");
		BXUmSDK.PageBegin("shop");
		BXUmSDK.PageEnd("shop");
		BXUmSDK.UpdateOnlineConfig();
		BXUmSDK.GetConfigParamForKey("k");

		Assert.Equal(new[] { "Init(key,ch)", "Pay(6,Alipay,60)", "Pay(6,AppStore,gem,2,3)", "Buy(sword,1,10)", "Use(potion,2,5)",
			"StartLevel(1)", "FinishLevel(1)", "FailLevel(2)", "SetUserLevel(7)", "ProfileSignIn(u1,tv)", "Bonus(5,GamePlay)",
			"Bonus(gem,1,2,Reward)", "Event(e1)", "Event(e2,label)", "EventBegin(e3)", "EventEnd(e3)", "PageBegin(shop)",
			"PageEnd(shop)", "UpdateOnlineConfig()", "GetConfigParamForKey(k)" }, calls);
	}

	[Fact]
	public void GetUrlJoinsThePairs()
	{
		BXHttpUtils http = BXHttpUtils.getInstance();

		// The pairs go after a new ? or, if the path already has one, after &. Null pairs still
		// leave that separator at the end.
		Assert.Equal("a/b?page=1", http.getUrl("a/b", new Hashtable { { "page", 1 } }));
		Assert.Equal("a/b?x=1&page=1", http.getUrl("a/b?x=1", new Hashtable { { "page", 1 } }));
		Assert.Equal("a/b?", http.getUrl("a/b", null));
		Assert.Equal("a/b?x=1&", http.getUrl("a/b?x=1", null));
		string two = http.getUrl("a", new Hashtable { { "p", 1 }, { "q", 2 } });
		Assert.True(two == "a?p=1&q=2" || two == "a?q=2&p=1", two);
	}

	[Fact]
	public void HttpHelperSendsWhatItSays()
	{
		BXHttpUtils http = BXHttpUtils.getInstance();
		List<string> answers = new List<string>();
		// Only calls given a callback add to answers, so the plain GET adds nothing. The server
		// answers 1 to the two statistics paths and not found to the POST path.
		Action<HTTPRequest, HTTPResponse> keep = (request, response) => answers.Add(response.DataAsText);

		http.UrlGet("http://stats.example/x/playAction.do", new Hashtable { { "k", "v" } }, keep);
		http.UrlGet("http://stats.example/x/itemSold.do?a=1", keep);
		http.UrlGet("http://stats.example/x/plain.do?b=2");
		http.PostJson("http://stats.example/x/post.do", "{\"c\":3}", keep);

		List<GameServer.Request> requests = TestHost.Server.Requests;
		Assert.Equal(new[] { "/x/playAction.do?k=v", "/x/itemSold.do?a=1", "/x/plain.do?b=2", "/x/post.do" }, requests.ConvertAll(r => r.PathAndQuery));
		Assert.Equal("{\"c\":3}", requests[3].Body);
		Assert.Equal(new[] { "1", "1", "not found" }, answers);
	}

	[Fact]
	public void MalformedUrlIsLoggedByPlainUrlGetOnly()
	{
		BXHttpUtils http = BXHttpUtils.getInstance();
		// The one-argument UrlGet logs the bad URI. The overloads that take a hash table, a
		// callback or a JSON body let UriFormatException out.
		Assert.Contains("Invalid URI", TestHost.Logged(() => http.UrlGet("not a url")));
		Assert.Throws<UriFormatException>(() => http.UrlGet("not a url", new Hashtable(), null));
		Assert.Throws<UriFormatException>(() => http.UrlGet("not a url", (Action<HTTPRequest, HTTPResponse>)null));
		Assert.Throws<UriFormatException>(() => http.PostJson("not a url", "{}", null));
	}
}
