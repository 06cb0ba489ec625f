using System;
using System.IO;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays Unity's part for the tests: one game server stand-in for the whole run (.NET reads
/// http_proxy once a process), and a clean engine for each test.
/// </summary>
static class TestHost
{
	public static readonly GameServer Server = new GameServer();

	static TestHost()
	{
		Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + Server.Port);
		Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "bx-tests-" + Environment.ProcessId);
	}

	public static void Reset()
	{
		Host.Reset();
		Server.ClearRequests();
		Server.Answers.Clear();
		Server.Paid = false;
		Server.Version = "1.0.0";
		Server.CdnFolder = null;
		if (Directory.Exists(Application.persistentDataPath))
			Directory.Delete(Application.persistentDataPath, true);
	}

	/// <summary>What the action writes to the console, where the engine stand-in logs.</summary>
	public static string Logged(Action action)
	{
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		try
		{
			action();
		}
		finally
		{
			Console.SetOut(console);
		}
		return log.ToString();
	}

	/// <summary>Runs frames of dt seconds for about that long.</summary>
	public static void Run(float seconds, float dt = 0.1f)
	{
		for (int i = 0; i < Math.Round(seconds / dt); i++)
			Host.Step(dt);
	}
}
