// Stand-in for SimpleJSON's JSONNode (the library is not available here); it reads through System.Text.Json.
using System.Globalization;
using System.Text.Json;

namespace SimpleJSON
{
	public class JSONNode
	{
		// default(JsonElement) (kind Undefined) marks a missing key, as SimpleJSON's lazy node does.
		private JsonElement m_Element;

		private JSONNode(JsonElement element)
		{
			m_Element = element;
		}

		public static JSONNode Parse(string aJSON)
		{
			using (JsonDocument document = JsonDocument.Parse(aJSON))
			{
				return new JSONNode(document.RootElement.Clone());
			}
		}

		public JSONNode this[string aKey]
		{
			get
			{
				JsonElement child;
				if (m_Element.ValueKind == JsonValueKind.Object && m_Element.TryGetProperty(aKey, out child))
				{
					return new JSONNode(child);
				}
				return new JSONNode(default(JsonElement));
			}
		}

		public JSONNode this[int aIndex]
		{
			get
			{
				if (m_Element.ValueKind == JsonValueKind.Array && aIndex >= 0 && aIndex < m_Element.GetArrayLength())
				{
					return new JSONNode(m_Element[aIndex]);
				}
				return new JSONNode(default(JsonElement));
			}
		}

		public int Count
		{
			get
			{
				if (m_Element.ValueKind == JsonValueKind.Array)
				{
					return m_Element.GetArrayLength();
				}
				int count = 0;
				if (m_Element.ValueKind == JsonValueKind.Object)
				{
					foreach (JsonProperty property in m_Element.EnumerateObject())
					{
						count++;
					}
				}
				return count;
			}
		}

		public string Value
		{
			get
			{
				switch (m_Element.ValueKind)
				{
					case JsonValueKind.String:
						return m_Element.GetString();
					case JsonValueKind.Number:
						return m_Element.GetRawText();
					case JsonValueKind.True:
						return "true";
					case JsonValueKind.False:
						return "false";
					// A JSON null falls here and gives an empty string, whereas SimpleJSON's null
					// node gives the text null.
					default:
						return "";
				}
			}
		}

		public bool AsBool
		{
			get
			{
				bool v = false;
				if (bool.TryParse(Value, out v))
				{
					return v;
				}
				return !string.IsNullOrEmpty(Value);
			}
		}

		public float AsFloat
		{
			get
			{
				float v = 0f;
				if (float.TryParse(Value, NumberStyles.Float, CultureInfo.InvariantCulture, out v))
				{
					return v;
				}
				return 0f;
			}
		}

		public static bool operator ==(JSONNode a, object b)
		{
			if (b == null && (object)a != null)
			{
				return a.m_Element.ValueKind == JsonValueKind.Undefined || a.m_Element.ValueKind == JsonValueKind.Null;
			}
			return object.ReferenceEquals(a, b);
		}

		public static bool operator !=(JSONNode a, object b)
		{
			return !(a == b);
		}

		public override bool Equals(object obj)
		{
			return this == obj;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}
}
