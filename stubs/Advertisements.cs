// Stand-in for the Unity Ads service (UnityEngine.Advertisements), not the real service: an ad is
// always ready, and showing one only writes a line to the log.
namespace UnityEngine.Advertisements {

	public static class Advertisement {
		public static bool IsReady () {
			return true;
		}

		public static void Show (string placementId) {
			Engine.Log ("Advertisement.Show " + placementId);
		}
	}
}
