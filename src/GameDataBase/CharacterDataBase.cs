/*
 * Defines the asset that stores every character's data and the serializable record for one
 * character. CharacterDataBase is a ScriptableObject that holds a list of CharacterData, which
 * GameData reads by index. Each CharacterData keeps text, a gacha weight, sprites and prefabs,
 * starting parameters and per-item preference lists behind read-only properties. The lists are
 * returned directly, so callers can change their contents.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using GameDataBase;

namespace GameDataBase
{
	public class CharacterDataBase : ScriptableObject {
		/// <summary>
		/// Entry order defines each character's ID: GameData reads entry n for the CharacterID
		/// whose value is n.
		/// </summary>
		[SerializeField]
		List<CharacterData> characterdataList = new List<CharacterData>();


		public List<CharacterData> CharacterDataList
		{
			get{ return characterdataList; }
		}
	}
}

[Serializable]
public class CharacterData
{
	/// <summary>
	/// 表示するキャラクターの名前
	/// </summary>
	[SerializeField]
	string characterName;
	/// <summary>
	/// 表示する猫のタイプ（現在は、メインとサブ分けてが、名前だけを含むかもしれない）
	/// </summary>
	[SerializeField]
	string catTypeName;
	/// <summary>
	/// パーソナリティ
	/// </summary>
	[SerializeField]
	string parsonality;
	/// <summary>
	/// ガチャで出るための確率 中身は%だから1パーセントなら1
	/// </summary>
	[SerializeField]
	[Range(0,100f)]
	float probabilityValue;
	/// <summary>
	/// 画像一式
	/// </summary>
	[SerializeField]
	CharacterSprites characterSprites;
	/// <summary>
	/// 初期パラメータ
	/// </summary>
	[SerializeField]
	InitialParameter 初期値;
	/// <summary>
	/// 食べ物の好み
	/// </summary>
	[SerializeField]
	List<FoodPreference> foodPreferenceList = new List<FoodPreference>();
	/// <summary>
	/// おもちゃの好み
	/// </summary>
	[SerializeField]
	List<ToyPreference> toyPreferenceList = new List<ToyPreference>();

	public string CharacterName
	{
		get{ return this.characterName; }
	}

	public string CatTypeName
	{
		get{ return this.catTypeName; }
	}

	public string Parsonality
	{
		get{ return this.parsonality; }
	}

	public float ProbabilityValue
	{
		get{ return this.probabilityValue; }
	}

	public CharacterSprites CharacterSprites
	{
		get{ return this.characterSprites; }
	}

	public InitialParameter InitialParameter
	{
		get{ return this.初期値; }
	}

	/// <summary>
	/// GameData indexes this list by FoodID, so entries must follow the enum order.
	/// </summary>
	public List<FoodPreference> FoodPreferemceList
	{
		get{ return this.foodPreferenceList; }
	}

	public List<ToyPreference> ToyPreferenceList
	{
		get{ return this.toyPreferenceList; }
	}
}
