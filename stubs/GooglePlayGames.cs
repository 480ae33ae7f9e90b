// Stand-in for the Google Play Games plug-in (a sign-in service, not rebuilt): a local player who
// signs in whenever asked; boards and achievements are printed, and refused while signed out.
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform, ILocalUser
	{
		public static PlayGamesPlatform Instance { get; private set; } = new PlayGamesPlatform();
		bool signed_in;

		public static PlayGamesPlatform Activate()
		{
			Instance = new PlayGamesPlatform();
			Social.Active = Instance;
			return Instance;
		}

		public ILocalUser localUser { get { return this; } }
		public bool authenticated { get { return signed_in; } }
		public void Authenticate(Action<bool> callback) { signed_in = true; callback(true); }
		public bool IsAuthenticated() { return signed_in; }
		public void SignOut() { signed_in = false; }
		public void ShowLeaderboardUI(string leaderboardId) { Console.WriteLine("Leaderboard: " + leaderboardId); }
		public void ShowLeaderboardUI() { Console.WriteLine("Leaderboards: all"); }
		public void ReportScore(long score, string board, Action<bool> callback) { report("Score " + score + " on " + board, callback); }
		public void ReportProgress(string achievementID, double progress, Action<bool> callback) { report("Achievement " + achievementID + " " + progress, callback); }

		void report(string what, Action<bool> callback)
		{
			if (signed_in) Console.WriteLine(what);
			callback(signed_in);
		}
	}
}
