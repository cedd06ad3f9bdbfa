/*
 * Turns strings, ArrayLists, string-keyed dictionaries and primitive values into a JSONObject
 * tree, recursing into list elements and dictionary values; encode prints that tree.
 */
using System;
using System.Collections;
using System.Collections.Generic;
namespace CJSON
{
	public class JSONObjectExt
	{
		public JSONObjectExt()
		{
		}
		
		public static string encode (object o )
		{
			return jsonObjectify (o).print ();
		}

		public static JSONObject decode(string encodedStr)
		{
			return new JSONObject(encodedStr);
		}
		/// <summary>
		/// Types are matched exactly, so other types, including derived list or dictionary classes,
		/// return null.
		/// </summary>
		public static JSONObject jsonObjectify(object o)
		{
			JSONObject obj = null;
			Type objecttype=o.GetType();
			if(objecttype==typeof(string))
			{
				obj = new JSONObject();
				obj.type=JSONObject.Type.STRING;
				obj.str=((string)o);
			}
			else if(objecttype==typeof(ArrayList))
			{
				obj = new JSONObject();
				obj.type=JSONObject.Type.ARRAY;

				foreach(object elem in (ArrayList) o)
				{
					obj.Add(jsonObjectify(elem));
				}
			}
			else if(objecttype==typeof(Dictionary<string,object>))
			{
				obj = new JSONObject();
				obj.type=JSONObject.Type.OBJECT;
				
				foreach(KeyValuePair<string,object> entry in (Dictionary<string,object>) o)
				{
					obj.AddField(entry.Key,jsonObjectify(entry.Value));
				}
			}
			else if(objecttype.IsPrimitive)
			{
			 	if(typeof(bool)==objecttype)
				{
					obj = new JSONObject();
					obj.type=JSONObject.Type.BOOL;
					obj.b=((bool)o);
				}
				else
				{
					// Every non-bool primitive becomes a double, e.g. an int 5 is stored as 5.0.
					double number=System.Convert.ToDouble(o);
					obj = new JSONObject();
					obj.type=JSONObject.Type.NUMBER;
					obj.n=number;
				}

			}
			return obj;
		}
	}
}
