// Stand-in for UnityEngine.MonoBehaviour.
namespace UnityEngine {
	public class MonoBehaviour : Component {
		internal bool started;
	}
}
