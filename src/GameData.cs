/*
 * Gives static access to game settings and per-character data set in the inspector. Awake stores
 * this component in Current and copies the database and the two decrease rates into static
 * members, so every static getter needs that Awake to have run first. The per-character getters
 * cast the CharacterID to int and use it to index CharacterDataList, so the enum order must match
 * the asset's list order.
 */
using UnityEngine;
using System.Collections.Generic;
using GameDataBase;

public class GameData : MonoBehaviour {

//-------------------------------------------------------
// Inspectorに表示するのはここから
//---------------------------------

	[SerializeField]
	private CharacterDataBase characterDataBase;

	/// <summary>
	/// Range limits the inspector slider to 0 through 0.0001; Awake copies the value into
	/// PerDicreasingHungryValue.
	/// </summary>
	[SerializeField]
	[Range(0,0.0001f)]
	private float 空腹値減少量;
	[SerializeField]
	[Range(0,0.0001f)]
	private float 好感度値減少量;

	[SerializeField]
	private List<int> roomPriceList = new List<int>();
	[SerializeField]
	private List<int> stockPriceList = new List<int>();

	[SerializeField]
	private int ガチャの値段;
//---------------------------------
// Inspectorに表示するのはここまで
//-------------------------------------------------------

	static CharacterDataBase m_characterDataBase;


    public static GameData Current
    {
        get;
        private set;
    }

    public static float PerDicreasingHungryValue
    {
        get;
        private set;
    }
    public static float PerDicreasingLoveryValue
    {
        get;
        private set;
    }

    /// <summary>
    /// These return Current's own lists, so changes made through them change the component's data.
    /// </summary>
    public static List<int> RoomPriceList
    {
        get { return Current.roomPriceList; }
    }

    public static List<int> StockPriceList
    {
        get{ return Current.stockPriceList; }
    }

    public static int GachaPrice
    {
        get { return Current.ガチャの値段; }
    }

    void Awake()
    {
        Current = this;
		// Kept in a static field so the lookups below reach the database without going through
		// Current.
		m_characterDataBase = characterDataBase;
        PerDicreasingHungryValue = 空腹値減少量;
        PerDicreasingLoveryValue = 好感度値減少量;
    }

	public static int GetCharacterCount()
	{
		// LibraryInfoManager uses this count to cast 0 through count minus one into CharacterID
		// values.
		int characterCount = Current.characterDataBase.CharacterDataList.Count;
		return characterCount;
	}

	public static Sprite GetCatIconSprite(CharacterID _id)
	{
		int id = (int)_id;
		// An ID at or past the list's count throws ArgumentOutOfRangeException; for example, ID 3
		// needs at least four entries.
		Sprite sprite = m_characterDataBase.CharacterDataList[id].CharacterSprites.catIcon;
		return sprite;
	}

	public static Sprite GetIconSprite(CharacterID _id)
	{
		int id = (int)_id;
		Sprite sprite = m_characterDataBase.CharacterDataList[id].CharacterSprites.icon;
		return sprite;
	}

	public static string GetCharacterName(CharacterID _id)
	{
		int id = (int)_id;
		string str = m_characterDataBase.CharacterDataList[id].CharacterName;
		return str;
	}

	public static string GetCatType(CharacterID _id)
	{
		int id = (int)_id;
		string str = m_characterDataBase.CharacterDataList[id].CatTypeName;
		return str;
	}

	public static string GetParsonality(CharacterID _id)
	{
		int id = (int)_id;
		string str = m_characterDataBase.CharacterDataList[id].Parsonality;
		return str;
	}

	public static float GetProbabilityValue(CharacterID _id)
	{
		int id = (int)_id;
		// The percent value as stored in the asset, 0 to 100 in the inspector.
		return m_characterDataBase.CharacterDataList[id].ProbabilityValue;
	}

	public static Character GetCharacterPrefab(CharacterID _id)
	{
		int id = (int)_id;
		Character character = m_characterDataBase.CharacterDataList[id].CharacterSprites.characterPrefab;
		return character;
	}

	public static CharacterForRoomSelect GetSimpleCharacterPrefab(CharacterID _id)
	{
		int id = (int)_id;
		CharacterForRoomSelect character = m_characterDataBase.CharacterDataList[id].CharacterSprites.CharacterForRoomSelectPrefab;
		return character;
	}

	public static DrawCharacter GetBornCharacterPrefab(CharacterID _id)
	{
		int id = (int)_id;
		DrawCharacter drawCharacter = m_characterDataBase.CharacterDataList[id].CharacterSprites.bornCharacterPrefab;
		return drawCharacter;
	}

	public static CharacterForInfo GetCharacterForInfoPrefab(CharacterID _id)
	{
		int id = (int)_id;
		CharacterForInfo characterForInfo = m_characterDataBase.CharacterDataList[id].CharacterSprites.characterForInfoPrefab;
		return characterForInfo;
	}

	public static FoodPreference GetPreferenceData(CharacterID _characterId,FoodID _foodId)
	{
		int characterId = (int)_characterId;
		int foodId = (int)_foodId;
		// The food list is indexed by FoodID in the same way, so each character's list needs an
		// entry for every food ID in enum order.
		FoodPreference preference = m_characterDataBase.CharacterDataList[characterId].FoodPreferemceList[foodId];
		return preference;
	}
	public static ToyPreference GetPreferenceData(CharacterID _characterId , ToyID _toyId)
	{
		int characterId = (int)_characterId;
		int toyId = (int)_toyId;
		// Same indexing, by ToyID, against the toy list.
		ToyPreference preference = m_characterDataBase.CharacterDataList[characterId].ToyPreferenceList[toyId];
		return preference;
	}

	public static float GetInitialHungryValue(CharacterID _id)
	{
		int id = (int)_id;
		float initailHungryValue = m_characterDataBase.CharacterDataList[id].InitialParameter.initailHungryValue;
		return initailHungryValue;
	}

	public static float GetInitialLoveryValue(CharacterID _id)
	{
		int id = (int)_id;
		float initailLoveryValue = m_characterDataBase.CharacterDataList[id].InitialParameter.initailLoveryValue;
		return initailLoveryValue;
	}
}
