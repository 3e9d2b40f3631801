// Stand-in for FullSerializer's fsData: a JSON text.
namespace FullSerializer {
	public class fsData {
		string json;

		internal fsData(string json) {
			this.json = json;
		}

		public override string ToString() {
			return json;
		}
	}
}
