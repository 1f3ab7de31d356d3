/*
 * Turns JSON text into T with System.Text.Json, reading public fields too.
 */
using System.Text.Json;

public class JsonParser {

	static JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

	public static T ToObject<T> (string json) {
		return JsonSerializer.Deserialize<T> (json, options);
	}
}
