/*
 * Checks how the ad-configuration fetch fills the saved ad placements, using a local server
 * started once for the whole class. The static constructor writes a valid and a malformed
 * comma-separated config for account acct. It then starts the server and points HTTP_PROXY at it.
 * Fetch builds a DB with known defaults plus the fetch script, then steps frames until a
 * connection result is logged. The three tests cover a good config, a rejected one and a game with
 * no file.
 */
using System;
using System.IO;
using System.Net;
using System.Threading;
using UnityEngine;
using UnityHost;
using Xunit;

/// <summary>DB and dataFetchScript asking the ad-configuration stand-in server through HTTP_PROXY.</summary>
public class AdConfigTests : GameTest
{
	static readonly string data = Path.Combine(Path.GetTempPath(), "adconfig-" + Environment.ProcessId);

	static AdConfigTests()
	{
		Directory.CreateDirectory(Path.Combine(data, "acct"));
		File.WriteAllText(Path.Combine(data, "acct", "good.txt"), "3,2,1,5,7");
		File.WriteAllText(Path.Combine(data, "acct", "bad.txt"), "1,2,x,4,6");
		// Port 0 lets the system pick a free port, which is read back from the listener's
		// endpoint.
		int port = ((IPEndPoint)AdConfigServer.Start(0, data).LocalEndpoint).Port;
		Environment.SetEnvironmentVariable("HTTP_PROXY", "http://127.0.0.1:" + port);
	}

	static void Fetch(string game)
	{
		GameObject dbObject = Make("DB");
		DB db = dbObject.AddComponent<DB>();
		db.DefaultLoad = 1;
		db.DefaultPause = 2;
		db.DefaultGameOver = 3;
		db.DefaultLevelClear = 4;
		db.DefaultReward = 6;
		dataFetchScript fetch = dbObject.AddComponent<dataFetchScript>();
		fetch.Account = "acct";
		fetch.gameAbbrev = game;
		for (int i = 0; i < 1000 && !Logged("Connection"); i++)
		{
			Thread.Sleep(5);
			Player.Frame();
		}
	}

	[Fact]
	public void ServerConfigReplacesDefaults()
	{
		Fetch("good");
		Assert.True(Logged("Connection Successful!"));
		Assert.True(Logged("On Launch = Chartboost Interstitial"));
		Assert.Equal("3,2,1,5,7", string.Join(",", PlayerPrefs.GetString("onLoad"), PlayerPrefs.GetString("onPause"),
			PlayerPrefs.GetString("onGameOver"), PlayerPrefs.GetString("onLevelClear"), PlayerPrefs.GetString("onRewardVideo")));
	}

	[Fact]
	public void InvalidConfigChangesNothing()
	{
		PlayerPrefs.SetString("onLoad", "5");
		Fetch("bad");
		Assert.True(Logged("received data is invalid"));
		Assert.Equal("5", PlayerPrefs.GetString("onLoad"));
		// onPause was never set beforehand, so its 2 is DefaultPause filling an empty spot even
		// though the fetched data was rejected.
		Assert.Equal("2", PlayerPrefs.GetString("onPause"));
	}

	[Fact]
	public void FailedRequestFillsOnlyMissingSpots()
	{
		PlayerPrefs.SetString("onPause", "7");
		Fetch("unknown");
		Assert.True(Logged("Connection Failed!"));
		Assert.Equal("7", PlayerPrefs.GetString("onPause"));
		Assert.Equal("6", PlayerPrefs.GetString("onRewardVideo"));
	}
}
