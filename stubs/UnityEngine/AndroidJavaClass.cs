// Stand-in for UnityEngine.AndroidJavaClass.
namespace UnityEngine {
	public class AndroidJavaClass : AndroidJavaObject {
		/// <summary>
		/// Only keeps the name here; Unity's class looks up the Java class through JNI.
		/// </summary>
		public AndroidJavaClass(string className) : base(className) {
		}
	}
}
