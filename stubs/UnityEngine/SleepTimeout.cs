// Stand-in for UnityEngine.SleepTimeout.
namespace UnityEngine {
	public static class SleepTimeout {
		public const int NeverSleep = -1;
	}
}
