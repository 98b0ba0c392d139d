// Stand-ins for Google Analytics (GoogleAnalyticsV3) and Google Play Games (PlayGamesPlatform):
// nothing leaves the machine; each call is logged, the local user signs in and reports succeed.
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityHost;

public class GoogleAnalyticsV3 : MonoBehaviour
{
	public static GoogleAnalyticsV3 instance;
	void Awake() { instance = this; }
	public void StartSession() { Player.Log("Analytics: session started"); }
	public void LogScreen(string title) { Player.Log("Analytics: screen " + title); }
	public void LogEvent(string category, string action, string label, long value) { Player.Log("Analytics: event " + category + " / " + action + " / " + label + " / " + value); }
}

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform, ILocalUser
	{
		public static readonly PlayGamesPlatform Instance = new PlayGamesPlatform();
		public static bool DebugLogEnabled;
		bool signedIn;

		public static PlayGamesPlatform Activate()
		{
			Social.Active = Instance;
			return Instance;
		}

		/// <summary>
		/// The platform serves as its own local user, so authenticated reads the platform's sign-in
		/// flag. The real plugin returns a separate local-user object.
		/// </summary>
		public ILocalUser localUser { get { return this; } }
		public bool authenticated { get { return signedIn; } }

		public void Authenticate(Action<bool> callback)
		{
			signedIn = true;
			Player.Log("Play Games: signed in");
			if (callback != null) callback(true);
		}

		public void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			Player.Log("Play Games: achievement " + achievementID + " " + progress);
			if (callback != null) callback(true);
		}

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			Player.Log("Play Games: score " + score + " to " + board);
			if (callback != null) callback(true);
		}

		public void ShowAchievementsUI() { Player.Log("Play Games: achievements shown"); }
		public void ShowLeaderboardUI() { Player.Log("Play Games: leaderboard shown"); }
		internal void SignOut() { signedIn = false; }
	}
}
