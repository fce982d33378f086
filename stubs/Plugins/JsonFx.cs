// Stand-in for JsonFx.Json (JsonReader/JsonWriter), handing on to System.Text.Json with public
// fields included, enums by name or number, lenient about case, numbers in strings, comments and
// trailing commas.
using System.Text.Json;
using System.Text.Json.Serialization;

namespace JsonFx.Json
{
	public static class JsonReader
	{
		internal static readonly JsonSerializerOptions Options = new JsonSerializerOptions
		{
			IncludeFields = true,
			IgnoreReadOnlyProperties = true,
			PropertyNameCaseInsensitive = true,
			NumberHandling = JsonNumberHandling.AllowReadingFromString | JsonNumberHandling.AllowNamedFloatingPointLiterals,
			ReadCommentHandling = JsonCommentHandling.Skip,
			AllowTrailingCommas = true,
			Converters = { new JsonStringEnumConverter() },
		};

		public static T Deserialize<T>(string value)
		{
			return JsonSerializer.Deserialize<T>(value, Options);
		}
	}

	public static class JsonWriter
	{
		public static string Serialize(object value)
		{
			return value == null ? "null" : JsonSerializer.Serialize(value, value.GetType(), JsonReader.Options);
		}
	}
}
