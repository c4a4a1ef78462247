/*
 * Base for yes/no dialogs: subclasses decide what the buttons do and how the message is built.
 */
using UnityEngine;
using UnityEngine.UI;

public abstract class ConfirmationWindow : MonoBehaviour 
{
	[SerializeField]
	protected Button yesButton;
	[SerializeField]
	protected Button noButton;

	[SerializeField]
	protected Text comfirmationText;

	public abstract void OnPushYesButton();

	public abstract void OnPushNoButton();

	public	abstract void SetText(string _word);
}
