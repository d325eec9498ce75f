// Replacement for the SimpleJSON parser: the parsing is handed on to System.Text.Json.
using System.Text.Json;

namespace SimpleJSON
{
	public static class JSON
	{
		public static JSONNode Parse(string text) { return new JSONNode(JsonDocument.Parse(text).RootElement); }
	}

	public class JSONNode
	{
		private readonly JsonElement element;

		internal JSONNode(JsonElement element) { this.element = element; }

		/// <summary>A missing key gives an empty node, as SimpleJSON does.</summary>
		public JSONNode this[string key]
		{
			get { return new JSONNode(element.ValueKind == JsonValueKind.Object && element.TryGetProperty(key, out JsonElement v) ? v : default(JsonElement)); }
		}

		public bool AsBool
		{
			get {
				if (element.ValueKind == JsonValueKind.True || element.ValueKind == JsonValueKind.False) return element.GetBoolean();
				return element.ValueKind == JsonValueKind.String && bool.TryParse(element.GetString(), out bool b) && b;
			}
		}
	}
}
