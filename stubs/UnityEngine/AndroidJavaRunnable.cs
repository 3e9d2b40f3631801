// Stand-in for UnityEngine.AndroidJavaRunnable.
namespace UnityEngine {
	public delegate void AndroidJavaRunnable();
}
