/*
 * Player name entry: OK asks for confirmation, yes saves the name and starts the opening one
 * second later, and no brings the entry back.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class NameSetting : MonoBehaviour
{
	[SerializeField] private InputField inputField;

	private void Reset()
	{
		inputField = GetComponentInChildren<InputField>(true);
	}
	
	public void OnPushOKButton()
	{
		// Empty input is ignored without any message.
		if (string.IsNullOrEmpty(inputField.text))
		{
			return;
		}
		
		string _confirmText = inputField.text + "で登録します。\nよろしいですか？";
		InfomationWindow.ShowWindow(WindowMode.choose);
		InfomationWindow.SetText(_confirmText);
		
		InfomationWindow.AddOnPushYesButtonAction(RegistPlayerName);
		InfomationWindow.AddOnPushNoButtonAction(ReShowNameSetting);
		
		this.SetActive(false);
	}
	
	private void RegistPlayerName()
	{
		SaveData.SavePlayerName(inputField.text);
		GameManager.SetPlayerName();
		// Invoke looks the method up by its string name, so renaming CallStartGameMethod breaks
		// this call.
		Invoke("CallStartGameMethod", 1f);
	}
	
	private void ReShowNameSetting()
	{
		this.SetActive(true);
	}
	
	private void CallStartGameMethod()
	{
		OpeningManager.Current.StartOpening();
	}
}
