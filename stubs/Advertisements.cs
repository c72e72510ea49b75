// A plain stand-in for the ad service: nothing is played; Show prints the placement and reports the result it holds.
using System.Collections.Generic;

namespace UnityEngine.SceneManagement { }
namespace UnityEngine.UI { }

namespace UnityEngine.Advertisements {
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions {
		public System.Action<ShowResult> resultCallback;
	}

	public static class Advertisement {
		public static bool ready = true;
		public static ShowResult result = ShowResult.Finished;
		public static readonly List<string> shown = new();

		public static bool IsReady(string placementId) => ready;
		public static void Show(string placementId, ShowOptions options = null) {
			Debug.Log("Ad shown: " + placementId);
			shown.Add(placementId);
			options?.resultCallback?.Invoke(result);
		}
	}
}
