// Stand-in for Unity's UnityEngine.JsonUtility and ScriptableObject (headless). JSON maps to the serialized fields
// (Unity's rules, see Clone.cs) by name: primitives, strings, enums (as a number or a name), [Serializable]
// classes/structs, arrays and List<T>; fields holding Objects (sprites, prefabs) are left alone both ways.
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace UnityEngine
{
	/// <summary>
	/// Reads and writes JSON through System.Text.Json: FromJson builds a blank instance with
	/// Clone.New and fills it field by field, with Read recursing into nested objects, lists and
	/// arrays, while Write walks the same fields outward; fields whose type or element type is an
	/// Object are skipped both ways, and ScriptableObject.CreateInstance runs Awake, then OnEnable,
	/// on the new instance.
	/// </summary>
	public class ScriptableObject : Object
	{
		public static T CreateInstance<T>() where T : ScriptableObject { return (T)CreateInstance(typeof(T)); }

		// As in Unity, a new instance gets Awake and OnEnable.
		public static ScriptableObject CreateInstance(Type type)
		{
			ScriptableObject so = (ScriptableObject)Activator.CreateInstance(type, true);
			foreach (string message in new[] { "Awake", "OnEnable" })
			{
				MethodInfo m = EngineHost.FindMethod(type, message, 0);
				if (m != null) EngineHost.Call(so, m, new object[0]);
			}
			return so;
		}
	}

	public static class JsonUtility
	{
		public static T FromJson<T>(string json)
		{
			if (typeof(Object).IsAssignableFrom(typeof(T)))
				throw new ArgumentException("Cannot deserialize JSON to new instances of type '" + typeof(T).Name + ".'");
			object o = Clone.New(typeof(T));
			FromJsonOverwrite(json, o);
			return (T)o;
		}

		public static void FromJsonOverwrite(string json, object objectToOverwrite)
		{
			using (JsonDocument doc = JsonDocument.Parse(json)) Fill(objectToOverwrite, doc.RootElement);
		}

		public static string ToJson(object obj) { return ToJson(obj, false); }
		public static string ToJson(object obj, bool prettyPrint)
		{
			if (obj == null) return "";
			MemoryStream ms = new MemoryStream();
			using (Utf8JsonWriter w = new Utf8JsonWriter(ms, new JsonWriterOptions { Indented = prettyPrint, Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping }))
				Write(w, obj, obj.GetType());
			return Encoding.UTF8.GetString(ms.ToArray());
		}

		static bool HoldsObjects(Type t)
		{
			Type e = t.IsArray ? t.GetElementType() : Clone.IsList(t) ? t.GetGenericArguments()[0] : t;
			return typeof(Object).IsAssignableFrom(e);
		}

		static void Fill(object obj, JsonElement e)
		{
			if (e.ValueKind != JsonValueKind.Object) return;
			JsonElement p;
			foreach (FieldInfo f in Clone.Fields(obj.GetType(), false))
				if (!HoldsObjects(f.FieldType) && e.TryGetProperty(f.Name, out p))
					f.SetValue(obj, Read(p, f.FieldType, f.GetValue(obj)));
		}

		static object Read(JsonElement e, Type t, object existing)
		{
			JsonValueKind k = e.ValueKind;
			if (t == typeof(string)) return k == JsonValueKind.String ? e.GetString() : k == JsonValueKind.Null ? null : e.GetRawText();
			if (t == typeof(bool)) return k == JsonValueKind.True || k == JsonValueKind.Number && e.GetDouble() != 0;
			if (t.IsEnum) return k == JsonValueKind.String ? Enum.Parse(t, e.GetString()) : Enum.ToObject(t, e.GetInt64());
			if (t.IsPrimitive)
			{
				object n = k == JsonValueKind.String ? (object)e.GetString() : t == typeof(float) || t == typeof(double) ? (object)e.GetDouble() : e.GetDecimal();
				return Convert.ChangeType(n, t, CultureInfo.InvariantCulture);
			}
			if (k == JsonValueKind.Null) return existing;
			if (t.IsArray || Clone.IsList(t))
			{
				Type et = t.IsArray ? t.GetElementType() : t.GetGenericArguments()[0];
				IList items = (IList)Activator.CreateInstance(typeof(System.Collections.Generic.List<>).MakeGenericType(et));
				if (k == JsonValueKind.Array) foreach (JsonElement x in e.EnumerateArray()) items.Add(Read(x, et, null));
				if (!t.IsArray) return items;
				Array a = Array.CreateInstance(et, items.Count);
				items.CopyTo(a, 0);
				return a;
			}
			object o = existing ?? Clone.New(t);
			Fill(o, e);
			return o;
		}

		static void Write(Utf8JsonWriter w, object v, Type t)
		{
			if (t == typeof(string)) w.WriteStringValue((string)v ?? "");
			else if (t == typeof(bool)) w.WriteBooleanValue((bool)v);
			else if (t.IsEnum) w.WriteNumberValue(Convert.ToInt64(v));
			else if (t == typeof(float)) w.WriteRawValue(((float)v).ToString("R", CultureInfo.InvariantCulture));
			else if (t == typeof(double)) w.WriteRawValue(((double)v).ToString("R", CultureInfo.InvariantCulture));
			else if (t.IsPrimitive) w.WriteRawValue(Convert.ToString(v, CultureInfo.InvariantCulture));
			else if (t.IsArray || Clone.IsList(t))
			{
				Type et = t.IsArray ? t.GetElementType() : t.GetGenericArguments()[0];
				w.WriteStartArray();
				if (v != null) foreach (object x in (IList)v) Write(w, x, et);
				w.WriteEndArray();
			}
			else
			{
				if (v == null) v = Clone.New(t);
				w.WriteStartObject();
				foreach (FieldInfo f in Clone.Fields(v.GetType(), false))
				{
					if (HoldsObjects(f.FieldType)) continue;
					w.WritePropertyName(f.Name);
					Write(w, f.GetValue(v), f.FieldType);
				}
				w.WriteEndObject();
			}
		}
	}
}
