// Stand-in for FullSerializer, on Newtonsoft.Json: a value serialized as object carries its type.
using Newtonsoft.Json;

namespace FullSerializer {
	public class fsSerializer {
		static JsonSerializerSettings settings = new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.Auto };

		public void TrySerialize<T>(T instance, out fsData data) {
			data = new fsData(JsonConvert.SerializeObject(instance, typeof(T), settings));
		}

		public void TryDeserialize<T>(fsData data, ref T instance) {
			instance = JsonConvert.DeserializeObject<T>(data.ToString(), settings);
		}
	}
}
