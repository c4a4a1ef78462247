/*
 * Forwards Unity's Update and FixedUpdate calls to the Running method of each registered
 * IUpdatable through static events.
 */
using UnityEngine;



public class Updating : MonoBehaviour {

	private static event System.Action OnUpdate;

	private static event System.Action OnFixUpdate;

	void Awake ()
	{
	
	}

	void Update ()
	{
		// The event is null while it has no handlers, and calling it then would throw.
		if (OnUpdate == null)
			return;
		OnUpdate ();
	}

	void FixedUpdate ()
	{
		if (OnFixUpdate == null)
			return;
		OnFixUpdate ();
	}

	public static void AddUpdate (IUpdatable _updatable)
	{
		// Adding the same object twice makes Running run twice per frame.
		OnUpdate += _updatable.Running;
	}

	public static void RemoveUpdate (IUpdatable _updatable)
	{
		OnUpdate -= _updatable.Running;
	}

	public static void AddFixUpdate (IUpdatable _updatable)
	{
		OnFixUpdate += _updatable.Running;
	}

	public static void RemoveFixUpdate (IUpdatable _updatable)
	{
		OnFixUpdate -= _updatable.Running;
	}
}
