// Stand-in for UnityEngine.Component.
using System.Linq;

namespace UnityEngine {
	public class Component : Object {
		internal bool awoken;

		public GameObject gameObject { get; internal set; }

		/// <summary>
		/// Inactive objects are searched too, unlike Unity's default.
		/// </summary>
		public T GetComponentInParent<T>() where T : Component {
			GameObject owner = gameObject;
			while (owner != null && !owner.components.OfType<T>().Any())
				owner = owner.parent;
			return owner == null ? null : owner.components.OfType<T>().First();
		}
	}
}
