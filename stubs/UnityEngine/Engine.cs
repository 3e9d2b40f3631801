// Stand-in for Unity's player loop: a frame starts new scripts, updates live ones, moves the clock.
using System.Linq;

namespace UnityEngine {
	public static class Engine {
		public static void Frame(float seconds) {
			MonoBehaviour[] behaviours = Object.FindObjectsOfType<MonoBehaviour>().Where(behaviour => behaviour.gameObject.activeInHierarchy).ToArray();
			foreach (MonoBehaviour behaviour in behaviours.Where(behaviour => !behaviour.started)) {
				behaviour.started = true;
				GameObject.Send(behaviour, "Start", null);
			}
			foreach (MonoBehaviour behaviour in behaviours.Where(behaviour => behaviour))
				GameObject.Send(behaviour, "Update", null);
			Time.realtimeSinceStartup += seconds;
		}
	}
}
