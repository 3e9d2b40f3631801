// Stand-in for UnityEngine.AudioListener.
namespace UnityEngine {
	public static class AudioListener {
		public static bool pause;
	}
}
