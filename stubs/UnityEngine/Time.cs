// Stand-in for UnityEngine.Time: realtimeSinceStartup is the clock that frames move on.
namespace UnityEngine {
	public static class Time {
		public static float timeScale = 1f;

		public static float realtimeSinceStartup { get; internal set; }
	}
}
