// Stand-in for Unity's Android bridge and the Java side: Toast prints its text; the media SDK's mediaLoadVideo
// sends videoCompleted with VideoLoader.rewardId at once to the GameObject named in ILBridge.receiver.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public class AndroidJavaObject {
		static Dictionary<string, object> statics = new Dictionary<string, object>();
		string className;
		object[] args;

		public AndroidJavaObject(string className, params object[] args) {
			this.className = className;
			this.args = args;
		}

		public T GetStatic<T>(string fieldName) {
			object value;
			statics.TryGetValue(className + "." + fieldName, out value);
			if (fieldName == "currentActivity")
				value = new AndroidJavaObject("android.app.Activity");
			// An unset field gives default here; Unity throws when the Java field is missing.
			return value == null ? default(T) : (T)value;
		}

		public void SetStatic<T>(string fieldName, T value) {
			statics[className + "." + fieldName] = value;
		}

		public void Call(string methodName, params object[] args) {
			Call<object>(methodName, args);
		}

		public void CallStatic(string methodName, params object[] args) {
			Call<object>(methodName, args);
		}

		public T CallStatic<T>(string methodName, params object[] args) {
			return Call<T>(methodName, args);
		}

		public T Call<T>(string methodName, params object[] args) {
			if (methodName == "runOnUiThread")
				((AndroidJavaRunnable)args[0])();
			if (methodName == "show")
				Console.WriteLine("Toast: " + ((AndroidJavaObject)this.args[0]).args[0]);
			if (methodName == "mediaLoadVideo")
				GameObject.scene.FindLast(gameObject => gameObject.name == GetStatic<string>("receiver")).SendMessage("videoCompleted",
					new AndroidJavaClass("org.roid.oms.media.VideoLoader").GetStatic<string>("rewardId"));
			return (T)(object)(methodName == "makeText" ? new AndroidJavaObject("android.widget.Toast", args[1]) : this);
		}
	}
}
