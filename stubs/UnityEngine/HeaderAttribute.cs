// Stand-in for UnityEngine.HeaderAttribute.
namespace UnityEngine {
	public class HeaderAttribute : System.Attribute {
		/// <summary>
		/// Drops the text; Unity keeps it in its header field.
		/// </summary>
		public HeaderAttribute(string header) {
		}
	}
}
