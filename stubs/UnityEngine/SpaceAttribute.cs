// Stand-in for UnityEngine.SpaceAttribute.
namespace UnityEngine {
	public class SpaceAttribute : System.Attribute {
	}
}
