// Stand-in for the Google Play Games sign-in service and the Social API it backs (GooglePlayGames,
// GooglePlayGames.BasicApi, UnityEngine.Social), not the real service: Authenticate signs in at once
// and calls back true; scores and achievements reported and the screens opened are written to the log.
using GooglePlayGames.BasicApi;

namespace GooglePlayGames.BasicApi {

	public class PlayGamesClientConfiguration {

		public class Builder {
			public Builder RequireGooglePlus () {
				return this;
			}

			public PlayGamesClientConfiguration Build () {
				return new PlayGamesClientConfiguration ();
			}
		}
	}
}

namespace GooglePlayGames {

	public class PlayGamesPlatform {
		public static bool DebugLogEnabled;

		public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform ();

		public static void InitializeInstance (PlayGamesClientConfiguration configuration) {
		}

		public static void Activate () {
		}

		public void ShowLeaderboardUI (string leaderboardId) {
			UnityEngine.Engine.Log ("PlayGamesPlatform.ShowLeaderboardUI " + leaderboardId);
		}
	}
}

namespace UnityEngine {

	public class LocalUser {
		public bool authenticated { get; private set; }

		public void Authenticate (System.Action<bool> callback) {
			authenticated = true;
			Engine.Log ("Social.localUser.Authenticate signed in");
			callback (true);
		}
	}

	public static class Social {
		public static LocalUser localUser { get; internal set; } = new LocalUser ();

		public static void ReportProgress (string achievementID, double progress, System.Action<bool> callback) {
			Engine.Log ("Social.ReportProgress " + achievementID + " " + progress);
			callback (true);
		}

		public static void ReportScore (long score, string board, System.Action<bool> callback) {
			Engine.Log ("Social.ReportScore " + board + " " + score);
			callback (true);
		}

		public static void ShowAchievementsUI () {
			Engine.Log ("Social.ShowAchievementsUI");
		}
	}
}
