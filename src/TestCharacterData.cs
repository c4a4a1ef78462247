using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// An asset that holds named sheets, each a list of rows with three text fields for one character.
/// </summary>
public class TestCharacterData : ScriptableObject
{
	public List<Sheet> sheets = new List<Sheet> ();
	
	[Serializable]
	public class Sheet
	{
		public string name = string.Empty;
		public List<Param> list = new List<Param> ();
	}
	
	[Serializable]
	public class Param
	{
		public string CharacterName;
		public string CatType;
		public string Personality;
	}
}
