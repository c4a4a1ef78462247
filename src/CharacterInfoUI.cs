/*
 * Shows the info screen for a chosen character and growth stage. It keeps one instantiated
 * CharacterForInfo per CharacterID, hides the others and writes the name, type and personality
 * text. Current is set in Awake, so other code reaches this screen through the static property.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CharacterInfoUI : GameUI
{
	public	static	CharacterInfoUI	Current
	{
		get;private set;
	}

	[SerializeField]
	private	Transform characterContainer;

	[SerializeField]
	private Text nameTextPlate;
	[SerializeField]
	private Text tpyeTextPlate;
	[SerializeField]
	private Text feelingTextPlate;
	[SerializeField]
	private Text parsonalityTextPlate;

	/// <summary>
	/// Cache of created characters; each CharacterID is instantiated at most once and then reused.
	/// </summary>
	List<CharacterForInfo> characterCacheList = new List<CharacterForInfo>();
	private CharacterForInfo nowShowingCharacter;

	private void Awake()
	{
		Current = this;
		Initialize();
	}

	public void ShowCharacterInfo(CharacterID _id,Growth _growth)
	{
		// Cached characters are hidden before the requested one is activated, so only one shows.
		SetActiveUI(true);
		AllHideCharacter();
		CharacterForInfo character = GetCharacter(_id);
		character.gameObject.SetActive(true);
		character.SetView(_growth);
		SetCharacterInfoData(_id);
	}

	private	void	SetCharacterInfoData(CharacterID _id)
	{
		string characterName = _id.EnumToString();
		string characterType = GameData.GetCatType(_id);
		string personality = GameData.GetParsonality(_id);

		nameTextPlate.text = characterName;
		tpyeTextPlate.text = characterType;
		parsonalityTextPlate.text = personality;

	}

	/// <summary>
	/// A cache miss instantiates the GameData prefab, stores it and places it under the container
	/// before returning.
	/// </summary>
	private CharacterForInfo GetCharacter(CharacterID _id)
	{
		CharacterForInfo character = characterCacheList.Find((t)=>t.CharacterId == _id);
		if(character != null)
		{
			return character;
		}
		CharacterForInfo characterPrefab = GameData.GetCharacterForInfoPrefab(_id);
		character = Instantiate(characterPrefab);
		characterCacheList.Add(character);
		SetTransform(character);
		return character;
	}

	private void ShowCharacter(CharacterForInfo _character)
	{
		_character.gameObject.SetActive(true);
	}

	private void SetTransform(CharacterForInfo _character)
	{
		RectTransform rectTransform = _character.GetComponent<RectTransform>();
		rectTransform.parent = characterContainer.transform;
		rectTransform.localPosition = Vector3.zero;
		rectTransform.anchoredPosition = Vector2.zero;
		// Each character is centred in the container and shrunk to 0.45 in x and y.
		rectTransform.localScale = new Vector3(0.45f,0.45f,1f);
	}

	private void AllHideCharacter()
	{
		for (int i = 0; i < characterCacheList.Count; i++) 
		{
			if(!characterCacheList[i].gameObject.activeSelf)
			{
				continue;
			}
			characterCacheList[i].gameObject.SetActive(false);
		}	
	}
}
