// Stand-in for the SimpleJSON library, which no registry serves: JSON text to nodes and back.
// Parsing and string escaping hand on to System.Text.Json.
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

namespace SimpleJSON
{
	public static class JSON
	{
		public static JSONNode Parse(string aJSON)
		{
			using (JsonDocument document = JsonDocument.Parse(aJSON))
			{
				return From(document.RootElement);
			}
		}

		static JSONNode From(JsonElement element)
		{
			switch (element.ValueKind)
			{
				case JsonValueKind.Object:
					JSONClass obj = new JSONClass();
					foreach (JsonProperty property in element.EnumerateObject())
						obj[property.Name] = From(property.Value);
					return obj;
				case JsonValueKind.Array:
					JSONArray array = new JSONArray();
					foreach (JsonElement item in element.EnumerateArray())
						array.Add(From(item));
					return array;
				case JsonValueKind.String:
					return new JSONData(element.GetString());
				default:
					return new JSONData(element.GetRawText());
			}
		}

		internal static string Quote(string text)
		{
			return JsonSerializer.Serialize(text);
		}
	}

	public abstract class JSONNode
	{
		public virtual JSONNode this[string aKey] { get { return null; } set { } }

		public virtual JSONNode this[int aIndex] { get { return null; } set { } }

		public virtual int Count { get { return 0; } }

		public virtual string Value { get { return string.Empty; } }

		public virtual int AsInt { get { return int.TryParse(Value, out int v) ? v : 0; } }

		public virtual void Add(JSONNode aItem) { }

		public static implicit operator JSONNode(string s)
		{
			return new JSONData(s);
		}

		public static implicit operator string(JSONNode d)
		{
			return d?.Value;
		}
	}

	public class JSONClass : JSONNode
	{
		readonly Dictionary<string, JSONNode> items = new Dictionary<string, JSONNode>();

		public override JSONNode this[string aKey]
		{
			get { return items.TryGetValue(aKey, out JSONNode node) ? node : new JSONLazyCreator(this, aKey); }
			set { items[aKey] = value; }
		}

		public override int Count { get { return items.Count; } }

		public override string ToString()
		{
			return "{" + string.Join(",", items.Select(p => JSON.Quote(p.Key) + ":" + p.Value.ToString())) + "}";
		}
	}

	public class JSONArray : JSONNode
	{
		readonly List<JSONNode> list = new List<JSONNode>();

		/// <summary>Setting an index at or past Count appends.</summary>
		public override JSONNode this[int aIndex]
		{
			get { return aIndex >= 0 && aIndex < list.Count ? list[aIndex] : new JSONLazyCreator(this, null); }
			set { if (aIndex < 0 || aIndex >= list.Count) list.Add(value); else list[aIndex] = value; }
		}

		public override int Count { get { return list.Count; } }

		public override void Add(JSONNode aItem)
		{
			list.Add(aItem);
		}

		public override string ToString()
		{
			return "[" + string.Join(",", list) + "]";
		}
	}

	public class JSONData : JSONNode
	{
		readonly string data;

		public JSONData(string aData)
		{
			data = aData;
		}

		public override string Value { get { return data; } }

		public override string ToString()
		{
			return JSON.Quote(data);
		}
	}

	/// <summary>
	/// What a missing key or index returns: it reads as null with no items, and writing into it
	/// creates the object or array and attaches it to its parent under that key.
	/// </summary>
	public class JSONLazyCreator : JSONNode
	{
		readonly JSONNode parent;

		readonly string key;

		public JSONLazyCreator(JSONNode aParent, string aKey)
		{
			parent = aParent;
			key = aKey;
		}

		/// <summary>
		/// A lazy node reads as null only through Value or the string conversion: JSONNode has no
		/// == operator here, so comparing one with null gives false, unlike SimpleJSON, where it
		/// equals null.
		/// </summary>
		public override string Value { get { return null; } }

		public override JSONNode this[string aKey]
		{
			get { return new JSONLazyCreator(this, aKey); }
			set { JSONClass obj = new JSONClass(); obj[aKey] = value; Attach(obj); }
		}

		public override JSONNode this[int aIndex]
		{
			get { return new JSONLazyCreator(this, null); }
			set { Add(value); }
		}

		public override void Add(JSONNode aItem)
		{
			JSONArray array = new JSONArray();
			array.Add(aItem);
			Attach(array);
		}

		void Attach(JSONNode node)
		{
			if (key == null) parent.Add(node); else parent[key] = node;
		}
	}
}
