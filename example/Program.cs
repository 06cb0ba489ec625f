// The start: plays Unity's part for the boot scenes, and the TV box's, against the game server
// stand-in, and prints what happens.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using UnityEngine;

/// <summary>
/// Stands for the game: GEInlet mounts this class from the DLL in the downloaded bundle.
/// </summary>
public class ExampleGame : MonoBehaviour
{
	void Start()
	{
		// Assembly.Location is empty for an assembly loaded from a byte array, so this prints True
		// when the class came from the bundle's GameDll entry rather than from this program's
		// file.
		Debug.Log("ExampleGame: running, loaded from the bundle's bytes: " + string.IsNullOrEmpty(GetType().Assembly.Location));
		BXStatisticsManage.getInstance().init();
		// The observer added in Main turns this note into gameRunning, which starts the ten-frame
		// count to StatisticsExit.
		NotificationCenter.DefaultCenter().PostNotification("ExampleGameRunning", this);
	}
}

public static class Program
{
	static UILabel _label;
	static UISlider _bar;

	public static int Main()
	{
		GameServer server = new GameServer();
		Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + server.Port);
		// The process id keeps concurrent runs in separate folders; a successful run deletes the
		// whole tree at the end.
		string root = Path.Combine(Path.GetTempPath(), "bx-example-" + Environment.ProcessId);
		Application.persistentDataPath = Path.Combine(root, "persistent");
		server.CdnFolder = Path.Combine(root, "cdn");
		Directory.CreateDirectory(server.CdnFolder);
		File.WriteAllText(Path.Combine(server.CdnFolder, "a00_config.dat"), "<list><sFile fileName=\"gsexportbytes.bytes\" version=\"2\"/></list>");
		// The bundle carries this program's own assembly as GameDll.bytes; AssetBundle.Load also
		// matches a name without its extension, so a lookup of GameDll finds it.
		using (ZipArchive bundle = ZipFile.Open(Path.Combine(server.CdnFolder, "gsexportbytes.bytes"), ZipArchiveMode.Create))
			bundle.CreateEntryFromFile(typeof(Program).Assembly.Location, "GameDll.bytes");
		server.Version = "1.0.1";
		// CallStatic<T> for playerNum returns this boxed int, which unboxes only when T is int.
		Host.AndroidAnswers["playerNum"] = 2;

		GameObject sdk = null;
		bool gameRunning = false;
		NotificationCenter.DefaultCenter().AddObserver(server, n => gameRunning = true, "ExampleGameRunning");
		Host.Scenes[0] = () =>
		{
			Console.WriteLine("[example] scene 0: logos");
			new GameObject("Main Camera").AddComponent<Camera>();
			BXChannelLogo logo = new GameObject("Logos").AddComponent<BXChannelLogo>();
			logo._anyKeyObj = new GameObject("PressAnyKey");
			logo._showLogos = new List<BXShowLogoState>();
			logo._showLogos.Add(new BXShowLogoState { ShowLogo = new GameObject("ChannelLogo"), BackColor = Color.white, ShowTime = 1.5f });
			logo._showLogos.Add(new BXShowLogoState { ShowLogo = new GameObject("CompanyLogo"), BackColor = Color.black, IsAnyKeyNext = true });
			sdk = new GameObject("BXSDK");
			sdk.AddComponent<BXJoystickBinding>();
			sdk.AddComponent<BXSDK>();
			sdk.AddComponent<DontDestroyOnLoad>();
		};
		Host.Scenes[1] = () =>
		{
			Console.WriteLine("[example] scene 1: hot update");
			UIGameProcess process = new GameObject("UIGameProcess").AddComponent<UIGameProcess>();
			// These fields are set before the component's Start, which Host.Step calls only in the
			// frame after the scene is built.
			process.GameLoadProgress = _bar = new GameObject("Bar").AddComponent<UISlider>();
			process.ProgressStr = _label = new GameObject("State").AddComponent<UILabel>();
		};
		Host.Scenes["GEInlet"] = () =>
		{
			Console.WriteLine("[example] scene GEInlet");
			GEInlet inlet = new GameObject("GEInlet").AddComponent<GEInlet>();
			inlet._gameDllName = "GameDll";
			inlet._mainClassName = "ExampleGame";
		};

		// Scene 0 is built by hand because nothing loads the first level; later scenes run from
		// Host.Step after the code calls Application.LoadLevel.
		Host.Scenes[0]();
		string shown = null, state = null, profile = string.Empty;
		int gameFrames = 0;
		// At 0.1 s a frame, the 600-frame cap gives the boot 60 simulated seconds to reach
		// Application.Quit.
		for (int frame = 1; !Host.QuitCalled; frame++)
		{
			if (frame > 600)
			{
				Console.WriteLine("[example] the boot did not reach the quit");
				return 1;
			}
			Host.Step(0.1f);
			GameObject logoShown = GameObject.Find("ChannelLogo(Clone)") ?? GameObject.Find("CompanyLogo(Clone)");
			if (logoShown != null && logoShown.name != shown)
				Console.WriteLine("[example] {0:0.0}s shows {1} on {2}", Time.time, shown = logoShown.name, Camera.main.backgroundColor);
			if (_label && _label.text != state)
				Console.WriteLine("[example] {0:0.0}s state \"{1}\", bar {2}", Time.time, state = _label.text, _bar.value);
			string stored = PlayerPrefs.GetString(GEGameUserRegister.BXUSER_RMS_NAME, string.Empty);
			if (stored != profile)
				Console.WriteLine("[example] profile kept in PlayerPrefs: " + (profile = stored));

			// The TV box: the IMEI at 1 s, a key press on the any-key logo, StatisticsExit at the end.
			if (frame == 10)
				sdk.SendMessage("ActivityInit", "864690000000001");
			// While the any-key logo is up and Logos still exists, ENTER (Android key code 66) is
			// pressed and released every tenth frame, which is once per simulated second.
			if (shown == "CompanyLogo(Clone)" && GameObject.Find("Logos") != null && frame % 10 == 0)
			{
				Console.WriteLine("[example] the TV box presses ENTER");
				sdk.SendMessage("ReceiveAnyDownKey", "66;0;0");
				sdk.SendMessage("ReceiveAnyUpKey", "66;0;0");
			}
			// The && skips the increment until the game runs, so the count starts then; == 10
			// sends StatisticsExit exactly once, one second later.
			if (gameRunning && ++gameFrames == 10)
			{
				Console.WriteLine("[example] the TV box sends StatisticsExit");
				sdk.SendMessage("StatisticsExit", string.Empty);
			}
		}

		// Requests is a copy taken under the server's lock, so the server thread can keep adding
		// entries while this loops.
		foreach (GameServer.Request request in server.Requests)
			Console.WriteLine("[example] server got {0} {1}{2} {3}", request.Method, request.Host, request.PathAndQuery, request.Body);
		foreach (string file in Directory.GetFiles(Path.Combine(Application.persistentDataPath, "AssetBundlePackage")))
			Console.WriteLine("[example] downloaded " + Path.GetFileName(file));
		Console.WriteLine("[example] Application.Quit called; Umeng got " + string.Join(" ", Umeng.BXUmGameSdk.Instance.Calls));
		Directory.Delete(root, true);
		return 0;
	}
}
