// Stand-in for the SimpleJSON library: parses with System.Text.Json; a missing key or index reads as an empty node.
using System.Text.Json;

namespace SimpleJSON
{
	public static class JSON
	{
		public static JSONNode Parse(string aJSON)
		{
			return JSONNode.Parse(aJSON);
		}
	}

	public class JSONNode
	{
		// Undefined for a missing key/index: its text is "", Count 0, AsInt 0, and indexing it again stays missing.
		private readonly JsonElement element;

		private JSONNode(JsonElement element)
		{
			this.element = element;
		}

		public static JSONNode Parse(string aJSON)
		{
			using (JsonDocument doc = JsonDocument.Parse(aJSON))
			{
				return new JSONNode(doc.RootElement.Clone());
			}
		}

		public JSONNode this[string aKey]
		{
			get
			{
				JsonElement child;
				if (element.ValueKind == JsonValueKind.Object && element.TryGetProperty(aKey, out child))
					return new JSONNode(child);
				return new JSONNode(default(JsonElement));
			}
		}

		public JSONNode this[int aIndex]
		{
			get
			{
				if (element.ValueKind == JsonValueKind.Array && aIndex >= 0 && aIndex < element.GetArrayLength())
					return new JSONNode(element[aIndex]);
				return new JSONNode(default(JsonElement));
			}
		}

		public int Count
		{
			get
			{
				switch (element.ValueKind)
				{
				case JsonValueKind.Array: return element.GetArrayLength();
				case JsonValueKind.Object:
					int n = 0;
					foreach (JsonProperty p in element.EnumerateObject()) n++;
					return n;
				default: return 0;
				}
			}
		}

		// The node's text: a string's contents, a number/true/false as written, "" for null or a missing node.
		private string Value
		{
			get
			{
				switch (element.ValueKind)
				{
				case JsonValueKind.String: return element.GetString();
				case JsonValueKind.Undefined:
				case JsonValueKind.Null: return string.Empty;
				default: return element.GetRawText();
				}
			}
		}

		public int AsInt
		{
			get
			{
				int v;
				return int.TryParse(Value, out v) ? v : 0;
			}
		}

		public static implicit operator string(JSONNode d)
		{
			return d == null ? null : d.Value;
		}

		public override string ToString()
		{
			return element.ValueKind == JsonValueKind.Undefined ? string.Empty : element.GetRawText();
		}
	}
}
