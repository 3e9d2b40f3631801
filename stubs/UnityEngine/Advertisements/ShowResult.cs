// Stand-in for the Unity Ads show result.
namespace UnityEngine.Advertisements {
	public enum ShowResult {
		Failed,
		Skipped,
		Finished
	}
}
