using System;
using System.Linq;
using UnityEngine;
using UnityHost;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from an empty scene and cleared prefs, as a new run of the player.</summary>
public abstract class GameTest : IDisposable
{
	protected GameTest()
	{
		Player.Output = Environment.GetEnvironmentVariable("GAME_LOG") == null ? null : Console.Out;
		Player.Loader = null;
		Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", System.IO.Path.Combine(System.IO.Path.GetTempPath(), "game-tests-prefs.txt"));
		Player.Reset();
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

	/// <summary>A private field of a game component, as the inspector would show it.</summary>
	protected static T Field<T>(object target, string name)
	{
		return (T)target.GetType().GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public).GetValue(target);
	}

	/// <summary>A GUITexture button at the pixel rect (x, y from the bottom left, as Unity places them).</summary>
	protected static GUITexture Button(string name, float x, float y, float w, float h)
	{
		GameObject g = Make(name);
		g.transform.localScale = Vector3.zero;
		GUITexture t = g.AddComponent<GUITexture>();
		t.pixelInset = new Rect(x, y, w, h);
		return t;
	}

	protected static GameObject[] Objects(string name, int count)
	{
		return Enumerable.Range(0, count).Select(i => Make(name + i)).ToArray();
	}

	protected static bool Logged(string text) { return Player.LogLines.Any(l => l.Contains(text)); }
	protected static bool Drawn(string text) { return Player.Draws.Any(d => d.Contains(text)); }

	/// <summary>Fails with the frame's draws and the log's end when nothing drawn has the text.</summary>
	protected static void Shown(string text)
	{
		if (!Drawn(text)) throw new Xunit.Sdk.XunitException("nothing drawn with " + text + ":\n" + string.Join("\n", Player.Draws) + "\nlog:\n" + string.Join("\n", Player.LogLines.TakeLast(10)));
	}

	/// <summary>Taps the centre of the first draw that contains the text, then runs a frame to show the result.</summary>
	protected static void ClickOn(string text)
	{
		Shown(text);
		string d = Player.Draws.First(x => x.Contains(text));
		float[] r = d.Substring(d.LastIndexOf('(') + 1).TrimEnd(')').Split(',').Select(s => float.Parse(s, System.Globalization.CultureInfo.InvariantCulture)).ToArray();
		Player.Click(r[0] + r[2] / 2, r[1] + r[3] / 2);
		Player.Frame();
	}
}
