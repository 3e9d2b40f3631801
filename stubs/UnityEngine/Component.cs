// Stand-in for UnityEngine.Component. No object has a parent here, so GetComponentInParent looks at its own.
using System.Linq;

namespace UnityEngine {
	public class Component : Object {
		internal bool awoken;

		public GameObject gameObject { get; internal set; }

		public T GetComponentInParent<T>() where T : Component {
			return gameObject.components.OfType<T>().FirstOrDefault();
		}
	}
}
