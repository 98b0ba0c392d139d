using System;
using System.Linq;
using UnityEngine;
using UnityHost;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from an empty scene, cleared prefs and the game's statics reset.</summary>
public abstract class GameTest : IDisposable
{
	protected GameTest()
	{
		Player.Output = null;
		Player.Loader = null;
		Player.Reset();
		CanControlScript.started = false;
		CanControlScript1.started = false;
		FinalDestination.reached = false;
	}

	public void Dispose() { Player.Reset(); }

	protected static GameObject Make(string name, string tag = "Untagged")
	{
		return new GameObject(name) { tag = tag };
	}

	/// <summary>A skin whose custom styles are named by their index.</summary>
	protected static GUISkin Skin(int count = 40)
	{
		return new GUISkin { customStyles = Enumerable.Range(0, count).Select(i => new GUIStyle(i.ToString())).ToArray() };
	}

	protected static bool Logged(string text) { return Player.LogLines.Any(l => l.Contains(text)); }
	protected static bool Drawn(string text) { return Player.Draws.Any(d => d.Contains(text)); }

	/// <summary>The centre of the first draw that contains the text.</summary>
	protected static void ClickOn(string text)
	{
		string d = Player.Draws.First(x => x.Contains(text));
		float[] r = d.Substring(d.LastIndexOf('(') + 1).TrimEnd(')').Split(',').Select(s => float.Parse(s, System.Globalization.CultureInfo.InvariantCulture)).ToArray();
		Player.Click(r[0] + r[2] / 2, r[1] + r[3] / 2);
	}
}
