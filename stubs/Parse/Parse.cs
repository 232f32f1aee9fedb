// Stand-in for the Parse SDK (Parse). There is no Parse server: the config is read from
// parse-config.json in the working directory when that file exists (the values a server would
// serve, as one JSON object), else it stays empty. Analytics events are logged.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using UnityEngine;

namespace Parse {
	public class ParseConfig {
		const string FILE = "parse-config.json";
		static readonly Dictionary<string, JsonElement> values = new Dictionary<string, JsonElement>();
		public static ParseConfig CurrentConfig { get; } = new ParseConfig();

		public static Task<ParseConfig> GetAsync() {
			if (File.Exists(FILE)) {
				values.Clear();
				foreach (var pair in JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(FILE))) values[pair.Key] = pair.Value;
			}
			return Task.FromResult(CurrentConfig);
		}

		// False, with default(T), when the key is missing or holds another type.
		public bool TryGetValue<T>(string key, out T result) {
			result = default(T);
			if (!values.TryGetValue(key, out JsonElement value)) return false;
			try {
				result = value.Deserialize<T>();
				return true;
			} catch (JsonException) {
				return false;
			}
		}
	}

	public static class ParseAnalytics {
		public static Task TrackAppOpenedAsync() {
			Debug.Log("Parse analytics: app opened");
			return Task.CompletedTask;
		}

		public static Task TrackEventAsync(string name, IDictionary<string, string> dimensions) {
			Debug.Log("Parse analytics: " + name + " " + string.Join(", ", dimensions.Select(d => d.Key + "=" + d.Value)));
			return Task.CompletedTask;
		}
	}
}
