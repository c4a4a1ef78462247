/*
 * One cell of the library: on Start it reads from SaveData whether this character and growth have
 * been obtained, applies that state, and subscribes to LibraryInfoManager so later changes are
 * applied too; tapping opens the character info screen.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;


public class LibraryButton : MonoBehaviour, INotify<bool>
{
	[SerializeField] private CharacterID characterId;
	[SerializeField] private Growth growth; public Growth Growth{ get{ return growth; } }
	[SerializeField] private Button button;
	[SerializeField] private LibraryCharacter character;

	private void Reset()
	{
		button = GetComponent<Button>();
		character = GetComponentInChildren<LibraryCharacter>(true);
	}
	
	private void Start()
	{
		// The click listener is added at runtime, so it does not appear in the inspector.
		button.onClick.AddListener(OnTapButton);
		Initialize();
	}
	
	private void Initialize()
	{
		var _state = SaveData.IsGetCharacterState(characterId, growth);
		SetEnable(_state);
		
		LibraryInfoManager.AddOnChangeGetState(characterId, growth, this);
		
		if (characterId == CharacterID.schlop)
		{
			Debug.Log("check state =========================== " + _state);
		}
	}
	
	public void OnChange(bool _notified)
	{
		SetEnable(_notified);
	}
	
	private void OnTapButton()
	{
		CharacterInfoUI.Current.ShowCharacterInfo(characterId, growth);
	}
	
	/// <summary>
	/// Disabled means the button can't be clicked and the character's images turn black.
	/// </summary>
	public void SetEnable(bool _value)
	{
		button.interactable = _value;
		character.SetEnable(_value);
	}
	
	public void SetCharacterID(CharacterID _id)
	{
		characterId = _id;
	}
	
	[ContextMenu("LibraryCharacter参照取得")]
	private void GetLibraryCharacterReference()
	{
		character = GetComponentInChildren<LibraryCharacter>(true);
	}
}
