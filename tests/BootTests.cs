/*
 * Drives the boot scenes through the test host and checks what the player sees and what reaches
 * the server: the logo sequence, the channel SDK start and user registration, the hot update of
 * changed files, and GEInlet mounting the game class out of a downloaded DLL. The constructor
 * resets the host and plugs in scene loaders that record the requested scene in _loaded, so a test
 * detects a level change by reading that field. Time moves only when a test calls Host.Step or
 * TestHost.Run. The helpers build the objects each scene reads before the first step.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using UnityEngine;
using Xunit;

/// <summary>Stands for the game's class in the script DLL that GEInlet loads.</summary>
public class TestGame : MonoBehaviour
{
}

public class BootTests
{
	/// <summary>
	/// Stays null until a load is asked for. It then holds the int 1 or the string "GEInlet".
	/// </summary>
	object _loaded;

	public BootTests()
	{
		TestHost.Reset();
		// One loader is keyed by build index and one by scene name, so a load by either route is
		// recorded.
		Host.Scenes[1] = () => _loaded = 1;
		Host.Scenes["GEInlet"] = () => _loaded = "GEInlet";
	}

	/// <summary>
	/// Builds what the logo scene reads on its first frame: a main camera whose background is
	/// checked, an answer of 1 for "playerNum", a pad carrying BXJoystickBinding, and the prompt
	/// object whose clone the tests look for.
	/// </summary>
	static BXChannelLogo NewLogos(params BXShowLogoState[] logos)
	{
		new GameObject("Main Camera").AddComponent<Camera>();
		Host.AndroidAnswers["playerNum"] = 1;
		new GameObject("Pad").AddComponent<BXJoystickBinding>();
		BXChannelLogo channelLogo = new GameObject("Logos").AddComponent<BXChannelLogo>();
		channelLogo._anyKeyObj = new GameObject("Prompt");
		channelLogo._showLogos = new List<BXShowLogoState>(logos);
		return channelLogo;
	}

	static BXShowLogoState Logo(string name, Color color, bool anyKey)
	{
		// Every logo lasts 1.0 second, and the timings asserted below are counted from that.
		return new BXShowLogoState { ShowLogo = new GameObject(name), BackColor = color, IsAnyKeyNext = anyKey, ShowTime = 1.0f };
	}

	/// <summary>
	/// Key down and key up land in separate frames, so code that reacts to either edge of the press
	/// sees it.
	/// </summary>
	static void PressReturn()
	{
		Host.PressKey(KeyCode.Return);
		Host.Step(0.1f);
		Host.ReleaseKey(KeyCode.Return);
		Host.Step(0.1f);
	}

	/// <summary>
	/// Timeline: at 0.1 s the first logo's clone shows on white. At 1.1 s it is gone, and the
	/// second logo shows on black with the prompt. The prompt is absent at 2.1 s and back at 2.6 s,
	/// and Return then loads level 1.
	/// </summary>
	[Fact]
	public void LogosShowInTurnThenTheKeyLoadsLevel1()
	{
		NewLogos(Logo("Channel", Color.white, false), Logo("Company", Color.black, true));

		Host.Step(0.1f);
		Assert.Equal(Color.white, Camera.main.backgroundColor);
		Assert.NotNull(GameObject.Find("Channel(Clone)"));

		TestHost.Run(1.0f);
		Assert.Equal(Color.black, Camera.main.backgroundColor);
		Assert.Null(GameObject.Find("Channel(Clone)"));
		Assert.NotNull(GameObject.Find("Company(Clone)"));
		Assert.NotNull(GameObject.Find("Prompt(Clone)"));
		TestHost.Run(1.0f);
		Assert.Null(GameObject.Find("Prompt(Clone)"));
		TestHost.Run(0.5f);
		Assert.NotNull(GameObject.Find("Prompt(Clone)"));

		PressReturn();
		Assert.Equal(1, _loaded);
	}

	[Fact]
	public void EmptyLogoListLoadsLevel1AtOnce()
	{
		NewLogos();

		Host.Step(0.1f);

		Assert.Equal(1, _loaded);
	}

	/// <summary>
	/// The same pad message is sent at 0.1 s, where it must not load the level, and again 0.6 s
	/// later, where it must.
	/// </summary>
	[Fact]
	public void AnyKeyLogoIgnoresAPadPressInItsFirstHalfSecond()
	{
		NewLogos(Logo("Company", Color.black, true));
		Host.Step(0.1f);
		GameObject.Find("Pad").SendMessage("ReceiveAnyUpKey", "96;0;0");
		Host.Step(0.1f);
		Assert.Null(_loaded);

		TestHost.Run(0.5f);
		GameObject.Find("Pad").SendMessage("ReceiveAnyUpKey", "96;0;0");
		Host.Step(0.1f);
		Assert.Equal(1, _loaded);
	}

	/// <summary>
	/// The movie is asked for on the first frame. The logo must still be missing at 0.5 s and
	/// present by 0.7 s, and level 1 loads within 1.2 s more.
	/// </summary>
	[Fact]
	public void MovieLogoPlaysBeforeTheLogos()
	{
		new GameObject("Main Camera").AddComponent<Camera>();
		BXChannelVeldaviaLogo logo = new GameObject("Logos").AddComponent<BXChannelVeldaviaLogo>();
		logo._showLogos = new List<BXShowLogoState> { Logo("Channel", Color.white, false) };

		Host.Step(0.1f);
		Assert.Equal("MovieLogo.mp4", Host.MoviePlayed);
		TestHost.Run(0.4f);
		Assert.Null(GameObject.Find("Channel(Clone)"));

		TestHost.Run(0.2f);
		Assert.NotNull(GameObject.Find("Channel(Clone)"));
		TestHost.Run(1.2f);
		Assert.Equal(1, _loaded);
	}

	/// <summary>
	/// IMEI_NONE holds registration back: after 0.5 s the channel and the Umeng init call are in
	/// place, but no request has gone out. The "ActivityInit" message then supplies an IMEI, after
	/// which one register request carries it, the statistics ids are set, and the saved profile
	/// holds a uid.
	/// </summary>
	[Fact]
	public void ChannelBootStartsUmengAndRegistersOnceTheImeiArrives()
	{
		BXStatisticsManage.getInstance().Imei = BXStatisticsManage.IMEI_NONE;
		GameObject sdk = new GameObject("BXSDK");
		sdk.AddComponent<BXJoystickBinding>();
		sdk.AddComponent<BXSDK>();

		TestHost.Run(0.5f);
		Assert.Equal("BXTV", GEGameUserRegister.Instance.ChannelConfig.Channel);
		Assert.Contains("Init(bxumkey,BXTV)", Umeng.BXUmGameSdk.Instance.Calls);
		Assert.Empty(TestHost.Server.Requests);

		sdk.SendMessage("ActivityInit", "imei-boot");
		TestHost.Run(0.5f);
		GameServer.Request request = Assert.Single(TestHost.Server.Requests);
		Assert.EndsWith("gameUserRegister.do", request.PathAndQuery);
		Assert.Contains("\"imei\":\"imei-boot\"", request.Body);
		Assert.Equal("BXTV", BXStatisticsManage.getInstance().ChannelId);
		Assert.Equal("9", BXStatisticsManage.getInstance().GameId);
		Assert.Contains("\"uid\"", PlayerPrefs.GetString(GEGameUserRegister.BXUSER_RMS_NAME, string.Empty));
	}

	/// <summary>
	/// Empties the real channel file and writes the text back in finally, so other tests still read
	/// it even if this one fails. Umeng calls are compared by count before and after rather than
	/// expected to be empty.
	/// </summary>
	[Fact]
	public void EmptyChannelFileStopsTheBoot()
	{
		string path = Path.Combine(Application.streamingAssetsPath, "channel.bytes");
		string config = File.ReadAllText(path);
		int umengCalls = Umeng.BXUmGameSdk.Instance.Calls.Count;
		BXStatisticsManage.getInstance().Imei = "imei-empty";
		File.WriteAllText(path, string.Empty);
		try
		{
			new GameObject("BXSDK").AddComponent<BXSDK>();
			TestHost.Run(0.5f);
		}
		finally
		{
			File.WriteAllText(path, config);
		}
		Assert.Equal(umengCalls, Umeng.BXUmGameSdk.Instance.Calls.Count);
		Assert.Empty(TestHost.Server.Requests);
	}

	/// <summary>
	/// A fresh register object each time means only what LoadData left in PlayerPrefs links two
	/// calls. Returns the saved profile, which is empty when nothing was stored.
	/// </summary>
	static string Register(string imei)
	{
		GEGameUserRegister register = new GEGameUserRegister();
		register.Init("BXTV", "1.0.0", imei);
		register.LoadData();
		return PlayerPrefs.GetString(GEGameUserRegister.BXUSER_RMS_NAME, string.Empty);
	}

	[Fact]
	public void RegistrationPostsTheDeviceAndKeepsTheProfile()
	{
		string profile = Register("imei-4");

		GameServer.Request request = Assert.Single(TestHost.Server.Requests);
		Assert.Equal("POST", request.Method);
		Assert.Equal("{\"channelId\":\"BXTV\",\"imei\":\"imei-4\",\"clientVersion\":\"1.0.0\"}", request.Body);
		BXGameUserInfo info = LitJson.JsonMapper.ToObject<BXGameUserInfo>(profile);
		Assert.False(string.IsNullOrEmpty(info.uid));

		// A second registration with the same IMEI finds the saved profile and sends nothing.
		Register("imei-4");
		Assert.Single(TestHost.Server.Requests);
	}

	/// <summary>
	/// A failure code, a body that is not JSON, and no answer (null) each leave PlayerPrefs empty
	/// after a single request.
	/// </summary>
	[Theory]
	[InlineData("{\"returnCode\":\"1\",\"returnResult\":\"FAIL\"}")]
	[InlineData("<html>garbled")]
	[InlineData(null)]
	public void RegistrationStoresNothingWithoutASuccessAnswer(string answer)
	{
		TestHost.Server.Answers["gameUserRegister.do"] = answer;

		Assert.Equal(string.Empty, Register("imei-fail"));
		Assert.Single(TestHost.Server.Requests);
	}

	[Fact]
	public void ChannelChecksReadTheConfig()
	{
		GEGameUserRegister.Instance.Init("CIBN", "1.0.0", "imei");
		Assert.True(GEGameUserRegister.IsChannelByName("CIBN"));
		Assert.False(GEGameUserRegister.IsChannelByName("BXTV"));

		ChannelConfig config = GEGameUserRegister.Instance.ChannelConfig;
		// Instance is shared, so the original config is put back at the end. With the config set
		// to null, IsCMGame answers false.
		GEGameUserRegister.Instance.ChannelConfig = null;
		Assert.False(GEGameUserRegister.IsCMGame());
		GEGameUserRegister.Instance.ChannelConfig = new ChannelConfig { IsCMGame = true };
		Assert.True(GEGameUserRegister.IsCMGame());
		GEGameUserRegister.Instance.ChannelConfig = config;
	}

	static string PackagePath(string name)
	{
		return Path.Combine(Application.persistentDataPath, "AssetBundlePackage", name);
	}

	/// <summary>
	/// Lays out a CDN folder: the file list goes into a00_config.dat, and each named file holds
	/// "data of " plus its name, which a test can match in the downloaded copy.
	/// </summary>
	static string Cdn(string list, params string[] files)
	{
		string folder = Path.Combine(Application.persistentDataPath, "cdn");
		Directory.CreateDirectory(folder);
		File.WriteAllText(Path.Combine(folder, "a00_config.dat"), list);
		foreach (string file in files)
			File.WriteAllText(Path.Combine(folder, file), "data of " + file);
		return folder;
	}

	static UIGameProcess NewUpdateScene()
	{
		UIGameProcess process = new GameObject("UIGameProcess").AddComponent<UIGameProcess>();
		process.GameLoadProgress = new GameObject("Bar").AddComponent<UISlider>();
		process.ProgressStr = new GameObject("State").AddComponent<UILabel>();
		return process;
	}

	/// <summary>
	/// Same version on both sides: by 0.2 s the update reports done with a full bar, and the single
	/// request, the version query, carries the channel id. GEInlet opens after 1.0 s and by 1.3 s.
	/// </summary>
	[Fact]
	public void SameVersionFinishesAndOpensGEInletASecondLater()
	{
		UIGameProcess process = NewUpdateScene();

		TestHost.Run(0.2f);
		Assert.Equal("更新完成!", process.ProgressStr.text);
		Assert.Equal(1f, process.GameLoadProgress.value);
		Assert.Contains("\"channelId\"", Assert.Single(TestHost.Server.Requests).Body);
		TestHost.Run(0.8f);
		Assert.Null(_loaded);
		TestHost.Run(0.3f);
		Assert.Equal("GEInlet", _loaded);
	}

	[Fact]
	public void NewVersionDownloadsOnlyNewOrChangedFiles()
	{
		TestHost.Server.Version = "1.0.1";
		// Trace: locally a and b are version 1, and the server lists a 1, b 2 and c 1. a is
		// skipped, b has changed and c is new, so after the version query and the list only b and
		// c are fetched. The merged local list then names c, and 1.0.1 is saved.
		string serverList = "<list><!-- build 7 --><sFile fileName=\"a.bytes\" version=\"1\"/><sFile fileName=\"b.bytes\" version=\"2\"/><sFile fileName=\"c.bytes\" version=\"1\"/></list>";
		TestHost.Server.CdnFolder = Cdn(serverList, "a.bytes", "b.bytes", "c.bytes");
		Directory.CreateDirectory(PackagePath(string.Empty));
		File.WriteAllText(PackagePath("a00_config.dat"), "<list><sFile fileName=\"a.bytes\" version=\"1\"/><sFile fileName=\"b.bytes\" version=\"1\"/></list>");
		UIGameProcess process = NewUpdateScene();

		TestHost.Run(1.0f);

		Assert.Equal("更新完成!", process.ProgressStr.text);
		Assert.Equal(1f, process.GameLoadProgress.value);
		List<string> paths = TestHost.Server.Requests.ConvertAll(r => Path.GetFileName(r.PathAndQuery));
		Assert.Equal(new[] { "getVersion.do", "a00_config.dat", "b.bytes", "c.bytes" }, paths);
		Assert.Equal("data of c.bytes", File.ReadAllText(PackagePath("c.bytes")));
		Assert.False(File.Exists(PackagePath("a.bytes")));
		Assert.Contains("c.bytes", File.ReadAllText(PackagePath("a00_config.dat")));
		Assert.Contains("1.0.1", PlayerPrefs.GetString(GEHotDownloader.GEVERSTION_RMS_NAME, string.Empty));
		TestHost.Run(1.0f);
		Assert.Equal("GEInlet", _loaded);
	}

	/// <summary>
	/// Each case ends with the failure text and no saved version, and GEInlet still opens. The
	/// cases are a missing or failed version answer, no CDN folder, a listed file that does not
	/// exist, and "../escape.bytes", which must be neither requested nor written beside the
	/// download folder.
	/// </summary>
	[Theory]
	[InlineData("no answer")]
	[InlineData("failed answer")]
	[InlineData("no file list")]
	[InlineData("download error")]
	[InlineData("name leaves the folder")]
	public void FailedUpdateSaysSoAndStillOpensGEInlet(string failure)
	{
		TestHost.Server.Version = "1.0.2";
		if (failure == "no answer")
			TestHost.Server.Answers["getVersion.do"] = null;
		if (failure == "failed answer")
			TestHost.Server.Answers["getVersion.do"] = "{\"returnCode\":\"1\",\"returnResult\":\"FAIL\"}";
		if (failure == "download error")
			TestHost.Server.CdnFolder = Cdn("<list><sFile fileName=\"missing.bytes\" version=\"1\"/></list>");
		if (failure == "name leaves the folder")
			TestHost.Server.CdnFolder = Cdn("<list><sFile fileName=\"../escape.bytes\" version=\"1\"/></list>", "escape.bytes");
		UIGameProcess process = NewUpdateScene();

		TestHost.Run(1.0f);

		Assert.Equal("更新失败!", process.ProgressStr.text);
		Assert.DoesNotContain(TestHost.Server.Requests, r => r.PathAndQuery.EndsWith("escape.bytes"));
		Assert.False(File.Exists(Path.Combine(Application.persistentDataPath, "escape.bytes")));
		Assert.Equal(string.Empty, PlayerPrefs.GetString(GEHotDownloader.GEVERSTION_RMS_NAME, string.Empty));
		TestHost.Run(1.0f);
		Assert.Equal("GEInlet", _loaded);
	}

	/// <summary>
	/// Packs the test assembly itself as GameDll.bytes in a zip. ZipArchiveMode.Create throws if
	/// the file exists, hence the Delete.
	/// </summary>
	static void WriteBundle(string path)
	{
		Directory.CreateDirectory(Path.GetDirectoryName(path));
		File.Delete(path);
		using (ZipArchive bundle = ZipFile.Open(path, ZipArchiveMode.Create))
			bundle.CreateEntryFromFile(typeof(TestGame).Assembly.Location, "GameDll.bytes");
	}

	/// <summary>
	/// The stub's AddComponent awakens the component at once, so these names are seen only by code
	/// running on a later frame. The 0.3 s run gives the mount time to happen.
	/// </summary>
	static GameObject NewInlet()
	{
		GEInlet inlet = new GameObject("GEInlet").AddComponent<GEInlet>();
		inlet._gameDllName = "GameDll";
		inlet._mainClassName = "TestGame";
		TestHost.Run(0.3f);
		return inlet.gameObject;
	}

	[Fact]
	public void GEInletMountsTheGameClassFromTheDownloadedDll()
	{
		WriteBundle(PackagePath("gsexportbytes.bytes"));

		GameObject inlet = NewInlet();

		Type game = GEInlet.GetClass("TestGame");
		// The class comes from a separate load of the DLL bytes, so it is a different Type from
		// the TestGame compiled here.
		Assert.NotEqual(typeof(TestGame), game);
		Assert.NotNull(inlet.GetComponent(game));

		GameObject later = new GameObject("Scene");
		later.AddComponent<GESceneInlet>()._mainClassName = "TestGame";
		Host.Step(0.1f);
		Assert.NotNull(later.GetComponent(game));

		GameObject wrong = new GameObject("Scene2");
		wrong.AddComponent<GESceneInlet>()._mainClassName = "NoSuchGame";
		// An unknown class name is logged with this text, and nothing is added.
		Assert.Contains("class component error null NoSuchGame", TestHost.Logged(() => Host.Step(0.1f)));
		Assert.Null(wrong.GetComponent(game));
		Host.Step(0.1f);
	}

	[Fact]
	public void GEInletTakesStreamingAssetsBundleWhenNothingWasDownloaded()
	{
		// Nothing was downloaded, so this streaming-assets copy is used. It is deleted in finally
		// so later tests do not find it.
		string path = Path.Combine(Application.streamingAssetsPath, "AssetBundlePackage", "gsexportbytes.bytes");
		WriteBundle(path);
		try
		{
			GameObject inlet = NewInlet();
			Assert.NotNull(inlet.GetComponent(GEInlet.GetClass("TestGame")));
		}
		finally
		{
			File.Delete(path);
		}
	}

	[Fact]
	public void GEInletWithoutDllMountsTheClassByName()
	{
		// IsDll is static, so it is set back in finally. Without the DLL, the class compiled into
		// the tests is mounted by name.
		GEInlet.IsDll = false;
		try
		{
			GameObject inlet = NewInlet();
			Assert.NotNull(inlet.GetComponent<TestGame>());
		}
		finally
		{
			GEInlet.IsDll = true;
		}
	}
}
