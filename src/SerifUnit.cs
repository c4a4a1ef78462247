/*
 * Serializable pair of a multi-line text and a UnityEvent, both exposed read-only.
 */
using UnityEngine;
using UnityEngine.Events;

[System.Serializable]
public class SerifUnit
{
	[SerializeField]
	[TextArea()]
	private string text;
	
	[SerializeField]
	private UnityEvent eventAction;
	
	public string Text
	{
		get
		{
			return text;
		}
	}
	
	public UnityEvent Event
	{
		get
		{
			return eventAction;
		}
	}
}
