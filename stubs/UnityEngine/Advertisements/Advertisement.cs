// Stand-in for the Unity Ads service: ready once initialized with a game id; a shown ad is watched to the end.
using System;

namespace UnityEngine.Advertisements {
	public static class Advertisement {
		static string gameId;

		public static void Initialize(string gameId) {
			Advertisement.gameId = gameId;
		}

		public static bool IsReady(string placementId) {
			return !string.IsNullOrEmpty(gameId);
		}

		public static void Show(string placementId, ShowOptions options) {
			Console.WriteLine("Unity Ads " + placementId + " shown");
			options.resultCallback(ShowResult.Finished);
		}
	}
}
