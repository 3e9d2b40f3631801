// Stand-in for UnityEngine.UI.Button.
namespace UnityEngine.UI {
	public class Button : MonoBehaviour {
	}
}
