// Stand-in for UnityEngine.Object: a destroyed object leaves the scene and converts to false.
// There is one scene, so DontDestroyOnLoad has nothing to keep.
using System.Linq;

namespace UnityEngine {
	public class Object {
		internal bool destroyed;

		public static void Destroy(Object obj) {
			obj.destroyed = true;
			GameObject gameObject = (GameObject)obj;
			GameObject.scene.Remove(gameObject);
			gameObject.components.ForEach(component => component.destroyed = true);
		}

		public static void DontDestroyOnLoad(Object target) {
		}

		public static T FindObjectOfType<T>() where T : Object {
			return FindObjectsOfType<T>().FirstOrDefault();
		}

		public static T[] FindObjectsOfType<T>() where T : Object {
			return GameObject.scene.SelectMany(gameObject => gameObject.components).OfType<T>().ToArray();
		}

		public static implicit operator bool(Object exists) {
			return exists != null && !exists.destroyed;
		}
	}
}
