// Stand-in for Unity's device-side APIs (headless): Input (the accelerometer reads zero), SystemInfo (this machine),
// SystemLanguage, and the Android Java bridge AndroidJavaObject/AndroidJavaClass, which only prints each static call
// as `android: <class>.<method>(<args>)` (there is no Java VM here).
using System;
using System.Runtime.InteropServices;

namespace UnityEngine
{
	public sealed class Input
	{
		public static Vector3 acceleration { get { return Vector3.zero; } }
	}

	public sealed class SystemInfo
	{
		public static string deviceModel { get { return Environment.MachineName + " (" + RuntimeInformation.OSArchitecture + ")"; } }
		public static string operatingSystem { get { return RuntimeInformation.OSDescription; } }
	}

	public enum SystemLanguage
	{
		Afrikaans = 0, Arabic = 1, Basque = 2, Belarusian = 3, Bulgarian = 4, Catalan = 5, Chinese = 6, Czech = 7,
		Danish = 8, Dutch = 9, English = 10, Estonian = 11, Faroese = 12, Finnish = 13, French = 14, German = 15,
		Greek = 16, Hebrew = 17, Icelandic = 19, Indonesian = 20, Italian = 21, Japanese = 22, Korean = 23,
		Latvian = 24, Lithuanian = 25, Norwegian = 26, Polish = 27, Portuguese = 28, Romanian = 29, Russian = 30,
		SerboCroatian = 31, Slovak = 32, Slovenian = 33, Spanish = 34, Swedish = 35, Thai = 36, Turkish = 37,
		Ukrainian = 38, Vietnamese = 39, ChineseSimplified = 40, ChineseTraditional = 41, Unknown = 42, Hungarian = 18
	}

	public class AndroidJavaObject : IDisposable
	{
		internal readonly string className;

		public AndroidJavaObject(string className, params object[] args) { this.className = className; }

		// Stands for the static field's value: an object named after "<class>.<field>".
		public FieldType GetStatic<FieldType>(string fieldName)
		{
			if (typeof(FieldType) != typeof(AndroidJavaObject)) return default(FieldType);
			return (FieldType)(object)new AndroidJavaObject(className + "." + fieldName);
		}

		public void CallStatic(string methodName, params object[] args)
		{
			string[] parts = new string[args == null ? 0 : args.Length];
			for (int i = 0; i < parts.Length; i++) parts[i] = args[i] == null ? "null" : args[i].ToString();
			Console.WriteLine("android: " + className + "." + methodName + "(" + string.Join(", ", parts) + ")");
		}

		public override string ToString() { return className; }
		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}
