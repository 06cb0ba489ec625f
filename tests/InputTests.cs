/*
 * Drives the TV-box input layer through the Unity messages the pad object receives, then checks
 * what BXJoystick, BXJoystickManage and JoyCtrl report. Each test builds a pad with NewPad, whose
 * Start reads the player count from the Android answers. It then feeds the pad semicolon-separated
 * key or axis strings with Send. Host.Step advances one frame, and that frame is what clears
 * one-frame states such as GetButtonUp. Activity, statistics and pay messages on the same object
 * are checked against the recorded Android calls, the notification center and the GameServer's
 * requests.
 */
using System.Collections.Generic;
using JoyStickLib;
using UnityEngine;
using Xunit;
using Key = BXjoystickKey.BX_KEY;

/// <summary>Reads the UI direction steps in Update, after BXJoystickBinding made them.</summary>
class UiStepProbe : MonoBehaviour
{
	/// <summary>
	/// Holds the steps in the order Update saw them, with one entry per frame in which a UI step
	/// fired.
	/// </summary>
	public List<string> Steps = new List<string>();

	void Update()
	{
		if (BXJoystick.isUIKeyRight(0)) Steps.Add("left stick right");
		if (BXJoystick.isUIKeyLeft(0)) Steps.Add("left stick left");
		if (BXJoystick.isUIRightKeyUp(0)) Steps.Add("right stick up");
		if (BXJoystick.isUIRightKeyDown(0)) Steps.Add("right stick down");
	}
}

public class InputTests
{
	GameObject _pad;

	public InputTests()
	{
		// playerOnlyOne, the statistics singleton and the recorded calls all outlive a test, so
		// each test starts from a reset host with playerOnlyOne back at true.
		TestHost.Reset();
		BXJoystickBinding.playerOnlyOne = true;
	}

	/// <summary>The TV box's pad object after its Start ran with the player count Android answers.</summary>
	void NewPad(int players)
	{
		// The answer is set before the component exists, so the Start run by the next frame reads
		// this count.
		Host.AndroidAnswers["playerNum"] = players;
		_pad = new GameObject("Pad");
		_pad.AddComponent<BXJoystickBinding>();
		Host.Step(0.1f);
	}

	void Send(string message, string value)
	{
		_pad.SendMessage(message, value);
	}

	/// <summary>
	/// Key strings are code;player;third field. Codes 96 and 190 both map to A, and 23 and 66 both
	/// map to ENTER. An up key sets GetButtonUp for one frame only, so a step is needed before the
	/// next code, or the leftover flag from the previous code would pass the check. Axis strings
	/// carry left x, left y, a third field, right x and right y.
	/// </summary>
	[Fact]
	public void PadMessagesBecomeButtonsAndAxes()
	{
		NewPad(2);

		foreach (string code in new[] { "96", "190" })
		{
			Send("ReceiveAnyDownKey", code + ";0;0");
			Assert.True(BXJoystick.GetButtonDown(Key.A, 0));
			Assert.True(BXJoystick.GetButton(Key.A, 0));
			Send("ReceiveAnyUpKey", code + ";0;0");
			Assert.False(BXJoystick.GetButton(Key.A, 0));
			Assert.True(BXJoystick.GetButtonUp(Key.A, 0));
			Host.Step(0.1f);
			Assert.False(BXJoystick.GetButtonUp(Key.A, 0));
		}
		foreach (string code in new[] { "23", "66" })
		{
			Send("ReceiveAnyUpKey", code + ";0;0");
			Assert.True(BXJoystick.GetButtonUp(Key.ENTER, 0));
			Host.Step(0.1f);
		}

		// After keyGamePadUpBeHero(0), all four direction keys read as just released for player 0.
		BXJoystickManage.Instance.keyGamePadUpBeHero(0);
		Assert.True(BXJoystick.GetButtonUp(Key.UP, 0) && BXJoystick.GetButtonUp(Key.DOWN, 0) && BXJoystick.GetButtonUp(Key.LEFT, 0) && BXJoystick.GetButtonUp(Key.RIGHT, 0));

		Send("ReceiveAnyAxis", "0.5;-0.5;0;0.25;0.75");
		Assert.Equal(new Vector2(0.5f, -0.5f), BXJoystick.GetLeftStickAxis(0));
		Assert.Equal(new Vector2(0.25f, 0.75f), BXJoystick.GetRightStickAxis(0));
	}

	/// <summary>
	/// The left stick is held right and the right stick held up (y of -1) for 12 frames of 0.1 s.
	/// Each gives 3 or 4 UI steps rather than 12, so a held stick repeats once per window, and the
	/// range allows for where the first window falls. No other kind of step may appear, and a
	/// centred stick gives none.
	/// </summary>
	[Fact]
	public void HeldSticksGiveOneUiStepEveryWindow()
	{
		NewPad(2);
		UiStepProbe probe = _pad.AddComponent<UiStepProbe>();

		Send("ReceiveAnyAxis", "1;0;0;0;-1");
		TestHost.Run(1.2f);
		int right = probe.Steps.FindAll(s => s == "left stick right").Count;
		int up = probe.Steps.FindAll(s => s == "right stick up").Count;
		Assert.InRange(right, 3, 4);
		Assert.InRange(up, 3, 4);
		Assert.Equal(right + up, probe.Steps.Count);

		Send("ReceiveAnyAxis", "0;0;0;0;0");
		probe.Steps.Clear();
		TestHost.Run(1.2f);
		Assert.Empty(probe.Steps);
	}

	/// <summary>
	/// With playerOnlyOne false, the second field picks the player, so "96;1;1" is player 1's A.
	/// With it true, the pad drives player 0 whatever the field says, so 97 reaches player 0 as B.
	/// </summary>
	[Fact]
	public void PlayerOnlyOneDecidesWhichPlayerAPadDrives()
	{
		NewPad(2);

		BXJoystickBinding.playerOnlyOne = false;
		Send("ReceiveAnyDownKey", "96;1;1");
		Assert.True(BXJoystick.GetButtonDown(Key.A, 1));
		Assert.False(BXJoystick.GetButtonDown(Key.A, 0));

		BXJoystickBinding.playerOnlyOne = true;
		Send("ReceiveAnyDownKey", "97;1;1");
		Assert.True(BXJoystick.GetButtonDown(Key.B, 0));
		Assert.False(BXJoystick.GetButtonDown(Key.B, 1));
	}

	/// <summary>
	/// Android reports 6 players, but only ids 0 to 3 exist. Out-of-range ids give null, false or a
	/// zero vector rather than throwing, and a key string naming player 7 changes nobody.
	/// </summary>
	[Fact]
	public void PlayersCapAtFourAndOutOfRangeAnswersNothing()
	{
		NewPad(6);

		Assert.NotNull(BXJoystick.getPlayerById(3));
		Assert.Null(BXJoystick.getPlayerById(4));
		Assert.False(BXJoystick.GetButton(Key.A, 4));
		Assert.False(BXJoystick.isUIKeyUp(-1));
		Assert.Equal(Vector2.zero, BXJoystick.GetLeftStickAxis(9));
		BXJoystickBinding.playerOnlyOne = false;
		Send("ReceiveAnyDownKey", "96;7;1");
		Assert.False(BXJoystick.GetButtonDown(Key.A, 3));
	}

	/// <summary>
	/// JoyCtrl ids start at 1001 for player 0, so 1002 is player 1 and 1005 lies outside the four
	/// players. The W key counts as up for 1001 only. In axis strings the third field picks the
	/// player and positive y means down: a left y of 0.25 for player 2 is not yet down, while 0.35
	/// is. Codes 96, 99, 100, 102 and 103 map to A, X, Y, L1 and R1, and 97 maps to B.
	/// </summary>
	[Fact]
	public void JoyCtrlMapsKeysPadsAndSticksForEachPlayer()
	{
		NewPad(4);
		BXJoystickBinding.playerOnlyOne = false;
		JoyCtrl joy = JoyCtrl.GetInstance();

		Host.PressKey(KeyCode.W);
		Host.Step(0.1f);
		Assert.True(joy.isStickAxisUP(1001));
		Assert.False(joy.isStickAxisUP(1002));
		Assert.False(joy.isStickAxisUP(1005));

		Send("ReceiveAnyAxis", "0;0.25;2;0;0");
		Assert.False(joy.isStickAxisDown(1003));
		Send("ReceiveAnyAxis", "0;0.35;2;0;0");
		Assert.True(joy.isStickAxisDown(1003));
		Send("ReceiveAnyAxis", "-0.35;0;3;0;0");
		Assert.True(joy.isStickAxisLeft(1004));
		Assert.False(joy.isStickAxisRight(1004));

		Send("ReceiveAnyDownKey", "96;1;1");
		Send("ReceiveAnyDownKey", "99;1;1");
		Send("ReceiveAnyDownKey", "100;1;1");
		Send("ReceiveAnyDownKey", "102;1;1");
		Send("ReceiveAnyDownKey", "103;1;1");
		Assert.True(joy.isStickAxisPutA(1002) && joy.isStickAxisPutX(1002) && joy.isStickAxisPutY(1002)
			&& joy.isStickAxisPutL1(1002) && joy.isStickAxisPutR1(1002));
		Assert.False(joy.isStickAxisPutA(1001));
		Send("ReceiveAnyUpKey", "96;1;1");
		Assert.True(joy.isStickAxisReleaseA(1002));
		Send("ReceiveAnyDownKey", "97;1;1");
		Assert.True(joy.isStickAxisPutB(1002));
	}

	/// <summary>
	/// A released 96 counts as ENTER. From player 3 it passes only the all-pads check; from player
	/// 0 it passes all three checks. BACK (code 4) from player 2 passes isHandSetBACK but not
	/// isAllPlayerBACK. The up arrow, pressed and released, reads as player 3's UP. resultJoystick
	/// takes the larger axis and chooses vertical on a tie: (0.4, 0.4) is down and (0.5, -0.5) is
	/// up.
	/// </summary>
	[Fact]
	public void JoyCtrlMenuChecksPadZeroOrAllPads()
	{
		NewPad(4);
		BXJoystickBinding.playerOnlyOne = false;
		JoyCtrl joy = JoyCtrl.GetInstance();

		Send("ReceiveAnyUpKey", "96;3;1");
		Assert.False(joy.isHandSetENTER());
		Assert.True(joy.isHandSetENTERALL());
		Assert.False(joy.isPlayer1ENTER());
		Host.Step(0.1f);

		Send("ReceiveAnyUpKey", "96;0;1");
		Assert.True(joy.isHandSetENTER() && joy.isAllPlayerENTER() && joy.isPlayer1ENTER());
		Host.Step(0.1f);

		Send("ReceiveAnyUpKey", "4;2;1");
		Assert.True(joy.isHandSetBACK());
		Assert.False(joy.isAllPlayerBACK());
		Host.Step(0.1f);

		Host.PressKey(KeyCode.UpArrow);
		Host.Step(0.1f);
		Host.ReleaseKey(KeyCode.UpArrow);
		Host.Step(0.1f);
		Assert.True(joy.isPlayer3UP());
		Assert.False(joy.isPlayer2UP());

		Assert.Equal(JoyStickStateEnum.JOYSTICK_RIGHT, joy.resultJoystick(new Vector2(0.6f, -0.2f)));
		Assert.Equal(JoyStickStateEnum.JOYSTICK_LEFT, joy.resultJoystick(new Vector2(-0.6f, 0.2f)));
		Assert.Equal(JoyStickStateEnum.JOYSTICK_DOWN, joy.resultJoystick(new Vector2(0.4f, 0.4f)));
		Assert.Equal(JoyStickStateEnum.JOYSTICK_UP, joy.resultJoystick(new Vector2(0.5f, -0.5f)));
		Assert.Equal(JoyStickStateEnum.JOYSTICK_NONE, joy.resultJoystick(Vector2.zero));
	}

	/// <summary>
	/// Each bridge call is recorded as name(arguments) in call order; GoExit records showExit. Once
	/// Application.isEditor is true, the calls are skipped and nothing is recorded.
	/// </summary>
	[Fact]
	public void AndroidBridgeCallsReachTheTvBox()
	{
		BXJoystickBinding.vibrateController(1, 200);
		BXJoystickBinding.GoExit(string.Empty);
		BXJoystickBinding.LevelEnter(string.Empty);
		BXJoystickBinding.LevelLeave(string.Empty);
		BXJoystickBinding.Login(string.Empty);
		Assert.Equal(new[] { "vibrateController(1;200)", "showExit()", "levelEnter()", "levelLeave()", "login()" }, Host.AndroidCalls);

		Host.AndroidCalls.Clear();
		Application.isEditor = true;
		BXJoystickBinding.vibrateController(1, 200);
		BXJoystickBinding.GoExit(string.Empty);
		Assert.Empty(Host.AndroidCalls);
	}

	/// <summary>
	/// ActivityInit stores its value as the statistics IMEI. ActivityPayCallBack posts PayCallBack
	/// with the raw string as the notification object. The observer is removed at the end because
	/// the default center outlives the test.
	/// </summary>
	[Fact]
	public void ActivityMessagesSetTheImeiAndPostThePayResult()
	{
		NewPad(1);
		List<object> results = new List<object>();
		object observer = new object();
		NotificationCenter.DefaultCenter().AddObserver(observer, n => results.Add(n.Object), "PayCallBack");

		Send("ActivityInit", "imei-9");
		Send("ActivityPayCallBack", "true");

		Assert.Equal("imei-9", BXStatisticsManage.getInstance().Imei);
		Assert.Equal(new object[] { "true" }, results);
		NotificationCenter.DefaultCenter().RemoveObserver(observer);
	}

	/// <summary>
	/// StatisticsExit sends the gameTime event on its first call only. On the BXTV channel it quits
	/// the application without calling Android quit(); on CIBN it also calls quit().
	/// </summary>
	[Fact]
	public void StatisticsExitSendsTheGameTimeOnceAndQuits()
	{
		NewPad(1);
		BXStatisticsManage statistics = BXStatisticsManage.getInstance();
		statistics.Imei = "imei-exit";
		statistics.ChannelId = "BXTV";
		statistics.init();

		Send("StatisticsExit", string.Empty);
		Send("StatisticsExit", string.Empty);

		GameServer.Request request = Assert.Single(TestHost.Server.Requests);
		Assert.Contains("event=gameTime", request.PathAndQuery);
		Assert.DoesNotContain("quit()", Host.AndroidCalls);
		Assert.True(Host.QuitCalled);

		statistics.ChannelId = "CIBN";
		Send("StatisticsExit", string.Empty);
		Assert.Contains("quit()", Host.AndroidCalls);
	}

	/// <summary>
	/// pay only forwards the order to Android. paySuccess asks requestPayResult.do on the server
	/// and answers failPay(0) while the server reports unpaid, then succseePay(1) once Paid is set.
	/// Neither step posts PayCallBack here.
	/// </summary>
	[Fact]
	public void PayGoesToTheBillingSideAndThePayResultDecides()
	{
		NewPad(1);
		List<object> results = new List<object>();
		object observer = new object();
		NotificationCenter.DefaultCenter().AddObserver(observer, n => results.Add(n.Object), "PayCallBack");

		BxPay.pay("order-1");
		Assert.Contains("buyPay(order-1)", Host.AndroidCalls);
		Assert.Empty(results);

		BXJoystickBinding binding = _pad.GetComponent<BXJoystickBinding>();
		binding.paySuccess();
		Assert.Contains("failPay(0)", Host.AndroidCalls);
		Assert.DoesNotContain("succseePay(1)", Host.AndroidCalls);
		TestHost.Server.Paid = true;
		binding.paySuccess();
		Assert.Contains("succseePay(1)", Host.AndroidCalls);
		Assert.All(TestHost.Server.Requests, r => Assert.Contains("requestPayResult.do", r.PathAndQuery));
		NotificationCenter.DefaultCenter().RemoveObserver(observer);
	}

	/// <summary>
	/// The ten fields go in order: pf, pfkey, zone, item name, item description, imei, item id,
	/// price, open id and open key. Splitting the query on ? and &amp; makes each pair match whole,
	/// so one value cannot pass as part of another.
	/// </summary>
	[Fact]
	public void QQPayMessageSendsItsFieldsToTencent()
	{
		NewPad(1);
		BXStatisticsManage.getInstance().ChannelId = "QQTV";

		Send("QQPay", "pf1;pfkey1;zone1;sword;sharp;imei-q;item7;600;open1;okey1");

		string query = Assert.Single(TestHost.Server.Requests).PathAndQuery;
		Assert.Contains("clientBuyItem_tencent.do?", query);
		foreach (string pair in new[] { "channelId=QQTV", "gameId=9", "imei=imei-q", "itemId=item7", "price=600", "openId=open1",
			"openkey=okey1", "pf=pf1", "pfkey=pfkey1", "zoneid=zone1", "itemName=sword", "itemDes=sharp" })
			Assert.Contains(pair, query.Split('?', '&'));
	}
}
