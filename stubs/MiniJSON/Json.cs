// Stand-in for MiniJSON: Json.Serialize / Json.Deserialize, handed on to System.Text.Json. JSON objects come
// back as Dictionary<string, object>, arrays as List<object>, integers as long, other numbers as double.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace MiniJSON
{
	public static class Json
	{
		// Invalid JSON gives null.
		public static object Deserialize(string json)
		{
			if (json == null)
				return null;

			try
			{
				using (JsonDocument document = JsonDocument.Parse(json))
					return ToObject(document.RootElement);
			}
			catch (JsonException)
			{
				return null;
			}
		}

		static object ToObject(JsonElement element)
		{
			switch (element.ValueKind)
			{
				case JsonValueKind.Object:
					var dict = new Dictionary<string, object>();
					foreach (JsonProperty property in element.EnumerateObject())
						dict[property.Name] = ToObject(property.Value);
					return dict;
				case JsonValueKind.Array:
					var list = new List<object>();
					foreach (JsonElement item in element.EnumerateArray())
						list.Add(ToObject(item));
					return list;
				case JsonValueKind.String:
					return element.GetString();
				case JsonValueKind.Number:
					long l;
					if (element.TryGetInt64(out l))
						return l;
					return element.GetDouble();
				case JsonValueKind.True:
					return true;
				case JsonValueKind.False:
					return false;
				default:
					return null;
			}
		}

		// Dictionaries (keys written with ToString), lists, integers, floating-point numbers (round-trip),
		// bools, strings and null; any other object is written as its ToString().
		public static string Serialize(object obj)
		{
			var options = new JsonWriterOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
			using (var stream = new MemoryStream())
			{
				using (var writer = new Utf8JsonWriter(stream, options))
					Write(writer, obj);
				return Encoding.UTF8.GetString(stream.ToArray());
			}
		}

		static void Write(Utf8JsonWriter writer, object value)
		{
			switch (value)
			{
				case null:
					writer.WriteNullValue();
					break;
				case string s:
					writer.WriteStringValue(s);
					break;
				case bool b:
					writer.WriteBooleanValue(b);
					break;
				case IDictionary dict:
					writer.WriteStartObject();
					foreach (DictionaryEntry entry in dict)
					{
						writer.WritePropertyName(entry.Key.ToString());
						Write(writer, entry.Value);
					}
					writer.WriteEndObject();
					break;
				case IEnumerable list:
					writer.WriteStartArray();
					foreach (object item in list)
						Write(writer, item);
					writer.WriteEndArray();
					break;
				case float f:
					writer.WriteNumberValue(f);
					break;
				case double d:
					writer.WriteNumberValue(d);
					break;
				case decimal m:
					writer.WriteNumberValue(m);
					break;
				case sbyte or byte or short or ushort or int or uint or long:
					writer.WriteNumberValue(Convert.ToInt64(value));
					break;
				case ulong u:
					writer.WriteNumberValue(u);
					break;
				default:
					writer.WriteStringValue(value.ToString());
					break;
			}
		}
	}
}
