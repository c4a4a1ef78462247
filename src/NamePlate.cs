/*
 * Writes the given text into the Text on this object, which is cached in Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class NamePlate : MonoBehaviour, ISetTextable
{
	private Text nameText;
	
	private void Awake()
	{
		nameText = GetComponent<Text>();
	}
	
	public void SetText(string _text)
	{
		nameText.text = _text;
	}
}
