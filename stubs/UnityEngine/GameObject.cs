// Stand-in for UnityEngine.GameObject. As in Unity, a component's Awake runs once its object is active.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class GameObject : Object {
		internal static List<GameObject> scene = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		bool active = true;
		public string name;
		public GameObject parent;

		public GameObject(string name) {
			this.name = name;
			scene.Add(this);
		}

		public bool activeInHierarchy {
			get { return active && (parent == null || parent.activeInHierarchy); }
		}

		public void SetActive(bool value) {
			active = value;
			SendMessage("Awake", null);
		}

		public T AddComponent<T>() where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			SendMessage("Awake", null);
			return component;
		}

		/// <summary>
		/// A message no component handles is dropped silently, where Unity's default
		/// RequireReceiver option logs an error.
		/// </summary>
		public void SendMessage(string methodName, object value) {
			foreach (Component component in components.ToArray()) {
				if (methodName != "Awake" || activeInHierarchy && !component.awoken)
					Send(component, methodName, value);
			}
		}

		internal static void Send(Component component, string methodName, object value) {
			component.awoken |= methodName == "Awake";
			MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null)
				method.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
		}
	}
}
