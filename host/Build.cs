// Build helpers for the scene builders: what the editor does when a scene or prefab is made by hand
// (create objects, add components, set inspector fields, wire inspector listeners, define clips).
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public static class B
{
	const BindingFlags All = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

	/// <summary>A GameObject (UI objects carry a RectTransform, as every object of these canvases does).</summary>
	public static GameObject Go(string name, Transform parent = null, bool active = true)
	{
		var go = new GameObject(name);
		go.AddComponent<RectTransform>();
		if (parent != null) go.transform.SetParent(parent, false);
		if (!active) go.SetActive(false);
		return go;
	}

	/// <summary>A component as the editor adds it: its serialized fields of class types are never null.</summary>
	public static T Add<T>(GameObject go) where T : Component
	{
		return go.AddComponent<T>();
	}

	/// <summary>A child object with that component.</summary>
	public static T New<T>(string name, Transform parent, bool active = true) where T : Component
	{
		return Add<T>(Go(name, parent, active));
	}

	/// <summary>Sets a serialized field (any access level, declared on the type or a base type).</summary>
	public static void Set(object target, string field, object value)
	{
		FieldInfo f = FindField(target.GetType(), field);
		if (f == null) throw new MissingFieldException(target.GetType().Name, field);
		if (value != null && !f.FieldType.IsInstanceOfType(value) && value is IConvertible && typeof(IConvertible).IsAssignableFrom(f.FieldType))
			value = f.FieldType.IsEnum ? Enum.ToObject(f.FieldType, value) : Convert.ChangeType(value, f.FieldType);
		f.SetValue(target, value);
	}

	/// <summary>Reads a serialized field (any access level).</summary>
	public static object Get(object target, string field)
	{
		FieldInfo f = FindField(target.GetType(), field);
		if (f == null) throw new MissingFieldException(target.GetType().Name, field);
		return f.GetValue(target);
	}

	static FieldInfo FindField(Type t, string name)
	{
		for (; t != null; t = t.BaseType)
		{
			FieldInfo f = t.GetField(name, All);
			if (f != null) return f;
		}
		return null;
	}

	static MethodInfo FindMethod(Type t, string name, int argCount)
	{
		for (; t != null; t = t.BaseType)
			foreach (MethodInfo m in t.GetMethods(All))
				if (m.Name == name && m.GetParameters().Length == argCount && !m.IsGenericMethodDefinition) return m;
		return null;
	}

	/// <summary>Calls a method by name (any access level), as an inspector listener, Reset or a ContextMenu item does.</summary>
	public static object Call(object target, string method, params object[] args)
	{
		MethodInfo m = FindMethod(target.GetType(), method, args.Length);
		if (m == null) throw new MissingMethodException(target.GetType().Name, method);
		try { return m.Invoke(m.IsStatic ? null : target, args); }
		catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); return null; }
	}

	/// <summary>Runs the component's Reset() as the editor does when the component is added.</summary>
	public static void Reset(Component c)
	{
		Call(c, "Reset");
	}

	/// <summary>An inspector-wired listener: target.method(arg) as a persistent call (kept by clones, retargeted to them).</summary>
	public static void Listen(UnityEvent ev, UnityEngine.Object target, string method, object arg = null)
	{
		ev.AddPersistentListener(target, method, arg);
	}

	/// <summary>A child Button named buttonName (Image + Button) whose onClick calls target.method.</summary>
	public static Button Wire(string buttonName, Transform parent, Component target, string method, object arg = null)
	{
		GameObject go = Go(buttonName, parent);
		Add<Image>(go).sprite = Sprite(buttonName);
		Button button = Add<Button>(go);
		Listen(button.onClick, target, method, arg);
		return button;
	}

	public static Text Label(string name, Transform parent, string text = "")
	{
		Text label = New<Text>(name, parent);
		label.text = text;
		return label;
	}

	/// <summary>A child Image with a placeholder sprite of that name.</summary>
	public static Image Img(string name, Transform parent, bool active = true)
	{
		Image image = New<Image>(name, parent, active);
		image.sprite = Sprite(name);
		return image;
	}

	/// <summary>Missing art: a blank 1x1 sprite with a name.</summary>
	public static Sprite Sprite(string name)
	{
		Sprite s = UnityEngine.Sprite.Create(new Texture2D(1, 1), new Rect(0, 0, 1, 1), Vector2.zero);
		s.name = name;
		return s;
	}

	/// <summary>A legacy clip of that length with events (time, function name), added to the Animation.</summary>
	public static AnimationClip Clip(Animation anim, string name, float length, params (float time, string fn)[] events)
	{
		var clip = new AnimationClip { name = name, legacy = true };
		clip.length = length;
		foreach (var e in events)
			clip.AddEvent(new AnimationEvent { time = e.time, functionName = e.fn });
		anim.AddClip(clip, name);
		if (anim.clip == null) anim.clip = clip;
		anim.playAutomatically = false;
		return clip;
	}

	/// <summary>A linear 0→1 curve.</summary>
	public static AnimationCurve Linear()
	{
		return new AnimationCurve(new Keyframe(0f, 0f, 1f, 1f), new Keyframe(1f, 1f, 1f, 1f));
	}

	/// <summary>Text of a data asset (data/NAME beside the host's assembly).</summary>
	public static string Data(string file)
	{
		return File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "data", file));
	}

	/// <summary>A ScriptableObject asset loaded from data/NAME.json, as the editor loads a saved asset.</summary>
	public static T Asset<T>(string file) where T : ScriptableObject
	{
		T asset = ScriptableObject.CreateInstance<T>();
		JsonUtility.FromJsonOverwrite(Data(file), asset);
		asset.name = Path.GetFileNameWithoutExtension(file);
		return asset;
	}
}
