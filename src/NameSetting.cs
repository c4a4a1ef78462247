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
		// Empty input is ignored. Input made only of spaces still passes.
		if (string.IsNullOrEmpty(inputField.text))
		{
			return;
		}
		
		string _mailText = inputField.text + "で登録します。\nよろしいですか？";
		InfomationWindow.ShowWindow(WindowMode.choose);
		InfomationWindow.SetText(_mailText);
		
		InfomationWindow.AddOnPushYesButtonAction(RegistPlayerName);
		InfomationWindow.AddOnPushNoButtonAction(ReShowNameSetting);
		
		// Hidden while the confirmation is open. The No action shows it again.
		this.SetActive(false);
	}
	
	private void RegistPlayerName()
	{
		string _name = inputField.text;
		SaveData.SavePlayerName(_name);
		GameManager.SetPlayerName();
		// The opening starts one second after the name is saved. The method is named by a string,
		// so a rename must match it.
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
