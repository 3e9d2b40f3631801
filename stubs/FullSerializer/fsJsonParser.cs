// Stand-in for FullSerializer's fsJsonParser.
namespace FullSerializer {
	public static class fsJsonParser {
		public static fsData Parse(string input) {
			return new fsData(input);
		}
	}
}
