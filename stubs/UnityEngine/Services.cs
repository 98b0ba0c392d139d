// Stand-in for Unity's web requests (WWW, WWWForm, over .NET's HttpClient), Social (through
// Social.Active) and Unity Ads (Advertisement): no canned answers, each logs what it does.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
	public class WWWForm
	{
		internal Dictionary<string, string> fields = new Dictionary<string, string>();
		public void AddField(string fieldName, string value) { fields[fieldName] = value; }
	}

	public class WWW
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(20) };
		readonly Task task;
		public string url { get; private set; }
		public string text { get; private set; }
		public string error { get; private set; }
		public bool isDone { get { return task.IsCompleted; } }

		public WWW(string url) : this(url, null) { }
		public WWW(string url, WWWForm form)
		{
			this.url = url;
			task = Send(form);
		}

		async Task Send(WWWForm form)
		{
			try
			{
				HttpResponseMessage response = form == null ? await client.GetAsync(url)
					: await client.PostAsync(url, new FormUrlEncodedContent(form.fields));
				text = await response.Content.ReadAsStringAsync();
				if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
			}
			catch (Exception e)
			{
				text = "";
				error = e.GetBaseException().Message;
			}
		}
	}

	public static class Social
	{
		public static ISocialPlatform Active { get; set; }
		static ISocialPlatform Platform
		{
			get
			{
				// Unity falls back to a default platform when none is set, but this stub throws
				// whenever Active is null, including from localUser.
				if (Active == null) throw new InvalidOperationException("No social platform is active.");
				return Active;
			}
		}
		public static ILocalUser localUser { get { return Platform.localUser; } }
		public static void ReportProgress(string achievementID, double progress, Action<bool> callback) { Platform.ReportProgress(achievementID, progress, callback); }
		public static void ReportScore(long score, string board, Action<bool> callback) { Platform.ReportScore(score, board, callback); }
		public static void ShowAchievementsUI() { Platform.ShowAchievementsUI(); }
		public static void ShowLeaderboardUI() { Platform.ShowLeaderboardUI(); }
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		void Authenticate(Action<bool> callback);
		bool authenticated { get; }
	}

	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
		void ReportProgress(string achievementID, double progress, Action<bool> callback);
		void ReportScore(long score, string board, Action<bool> callback);
		void ShowAchievementsUI();
		void ShowLeaderboardUI();
	}
}

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		static string gameId = "";
		public static bool isSupported { get { return true; } }
		public static bool allowPrecache;
		public static void Initialize(string appId, bool testMode) { gameId = appId ?? ""; }
		/// <summary>
		/// Ready as soon as Initialize got a non-empty id, where Unity Ads waits for an ad to load.
		/// Show only writes a log line and plays nothing.
		/// </summary>
		public static bool isReady() { return gameId != ""; }
		public static void Show() { UnityHost.Player.Log("Unity Ads: video shown"); }
		internal static void Reset() { gameId = ""; }
	}
}

namespace UnityScript.Lang
{
	/// <summary>The UnityScript runtime namespace that some converted scripts import; nothing in
	/// it is used.</summary>
	internal static class Namespace { }
}
