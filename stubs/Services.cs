// Stand-in for Game Center (UnityEngine.Social, UnityEngine.SocialPlatforms) and Unity Ads
// (UnityEngine.Advertisements): sign-in and ad services are not rebuilt. The player is never
// signed in, every report answers false, no ad is initialized or supported.
using System;

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		bool authenticated { get; }
		string userName { get; }
	}

	public interface ISocialPlatform
	{
		void Authenticate(ILocalUser user, Action<bool> callback);
	}
}

namespace UnityEngine
{
	using UnityEngine.SocialPlatforms;

	public static class Social
	{
		class GameCenter : ISocialPlatform, ILocalUser
		{
			public bool authenticated => false;
			public string userName => "";
			/// <summary>
			/// Answers false at once; Unity's platform tries to sign the user in first.
			/// </summary>
			public void Authenticate(ILocalUser user, Action<bool> callback) => callback(false);
		}

		static readonly GameCenter center = new GameCenter();

		public static ILocalUser localUser => center;
		public static ISocialPlatform Active => center;

		public static void ReportProgress(string achievementID, double progress, Action<bool> callback) => callback(false);
		public static void ReportScore(long score, string board, Action<bool> callback) => callback(false);
		public static void ShowLeaderboardUI() => Console.WriteLine("Game Center: leaderboards (not signed in)");
	}
}

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static bool isInitialized => false;
		public static bool isSupported => false;
		public static void Show() => Console.WriteLine("Unity Ads: no ad to show");
	}
}
