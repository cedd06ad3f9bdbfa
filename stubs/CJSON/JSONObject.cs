// Stand-in for the JSONObject library (namespace CJSON): a JSON tree with the members the game
// calls. Parsing is handed to the LitJson package; print() writes the tree back as JSON text.
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using LitJson;

namespace CJSON
{
	public class JSONObject
	{
		public enum Type { NULL, STRING, NUMBER, OBJECT, ARRAY, BOOL }

		public Type type = Type.NULL;
		public string str;
		public double n;
		public bool b;
		public List<JSONObject> list = new List<JSONObject>();
		public List<string> keys = new List<string>();

		public JSONObject() { }

		public JSONObject(string json) : this(JsonMapper.ToObject(json)) { }

		JSONObject(JsonData data)
		{
			if (data == null) return;
			if (data.IsString) { type = Type.STRING; str = (string)data; }
			else if (data.IsBoolean) { type = Type.BOOL; b = (bool)data; }
			else if (data.IsInt) { type = Type.NUMBER; n = (int)data; }
			else if (data.IsLong) { type = Type.NUMBER; n = (long)data; }
			else if (data.IsDouble) { type = Type.NUMBER; n = (double)data; }
			else if (data.IsArray)
			{
				type = Type.ARRAY;
				for (int i = 0; i < data.Count; i++) Add(new JSONObject(data[i]));
			}
			else if (data.IsObject)
			{
				type = Type.OBJECT;
				foreach (string key in data.Keys) AddField(key, new JSONObject(data[key]));
			}
		}

		public void Add(JSONObject obj)
		{
			list.Add(obj);
		}

		public void AddField(string name, JSONObject obj)
		{
			// Unlike the JSONObject library, this stub keeps the type, so fields added to a new
			// JSONObject() still print as null.
			keys.Add(name);
			list.Add(obj);
		}

		public JSONObject GetField(string name)
		{
			int i = keys.IndexOf(name);
			return i < 0 ? null : list[i];
		}

		public string print()
		{
			var sb = new StringBuilder();
			Print(sb);
			return sb.ToString();
		}

		void Print(StringBuilder sb)
		{
			switch (type)
			{
				case Type.STRING: sb.Append(Quote(str)); break;
				case Type.NUMBER: sb.Append(n.ToString("R", CultureInfo.InvariantCulture)); break;
				case Type.BOOL: sb.Append(b ? "true" : "false"); break;
				case Type.NULL: sb.Append("null"); break;
				default:
					bool obj = type == Type.OBJECT;
					sb.Append(obj ? '{' : '[');
					for (int i = 0; i < list.Count; i++)
					{
						if (i > 0) sb.Append(',');
						if (obj) sb.Append(Quote(keys[i])).Append(':');
						if (list[i] == null) sb.Append("null"); else list[i].Print(sb);
					}
					sb.Append(obj ? '}' : ']');
					break;
			}
		}

		static string Quote(string s)
		{
			var writer = new JsonWriter { Validate = false };
			writer.Write(s);
			return writer.ToString();
		}

		public override string ToString()
		{
			return print();
		}
	}
}
