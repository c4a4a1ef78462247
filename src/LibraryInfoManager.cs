/*
 * Keeps the obtained-stage flags of every character in a static list and mirrors changes to
 * SaveData. Start builds one LibraryInfoData per character from the saved state, in CharacterID
 * order, so each list position equals the ID. SetState, GetState and AddOnChangeGetState all index
 * by that cast and need the list to be filled first. SetState updates the in-memory flag and then
 * saves it.
 */
using UnityEngine;
using System.Collections.Generic;

public class LibraryInfoManager : MonoBehaviour {

    private static List<LibraryInfoData> infoList = new List<LibraryInfoData>();

    void Awake()
    {
        
    }

    void Start()
    {
        InitializeData();
    }

    /// <summary>
	/// セーブデータを読み込んで初期化
	/// </summary>
    private static void InitializeData()
    {

        // Uses GameData's count, so GameData's Awake must already have run; Start comes after
        // every Awake in the scene.
        int characterCount = GameData.GetCharacterCount();
        // A second run, for example after a second manager started, starts the list again.
        infoList.Clear();
        for(int i = 0; i < characterCount; i++)
        {
            CharacterID characterID = (CharacterID)i;
            bool isGetBaby = SaveData.IsGetCharacterState(characterID, Growth.baby);
            bool isGetChild = SaveData.IsGetCharacterState(characterID, Growth.child);
            bool isGetAdult = SaveData.IsGetCharacterState(characterID, Growth.adult);
            infoList.Add(new LibraryInfoData(characterID,isGetBaby,isGetChild,isGetAdult));
        }
        Debug.Log("count check ===================== " + infoList.Count);
    }

    /// <summary>
    /// 状態をセットする　セーブデータも
    /// </summary>
    /// <param name="_id"></param>
    /// <param name="_growth"></param>
    /// <param name="_value"></param>
    public static void SetState(CharacterID _id,Growth _growth,bool _value)
    {
        // An ID at or past the list length throws, as does any call made before Start has filled
        // the list.
        LibraryInfoData infoData = infoList[(int)_id];
        switch(_growth)
        {
            case Growth.baby:
                infoData.IsGetBaby.Value = _value;
                break;
            case Growth.child:
                infoData.IsGetChild.Value = _value;
                break;
            case Growth.adult:
                infoData.IsGetAdult.Value = _value;
                break;
        }

        // Saving happens for any Growth value, even one that matched no flag.
        SaveData.SaveGetCharacterState(_id, _growth, _value);
    }

    /// <summary>
    /// 状態を取得する
    /// </summary>
    /// <param name="_id"></param>
    /// <param name="_growth"></param>
    public static bool GetState(CharacterID _id,Growth _growth)
    {
        LibraryInfoData infoData = infoList[(int)_id];
        // Stays false for any Growth value not listed below.
        bool value = false;
        switch(_growth)
        {
            case Growth.baby:
            value = infoData.IsGetBaby.Value;
            break;

            case Growth.child:
            value = infoData.IsGetChild.Value;
            break;

            case Growth.adult:
            value = infoData.IsGetAdult.Value;
            break;
        }
        return value;
    }

    public static void AddOnChangeGetState(CharacterID _id,Growth _growth,INotify<bool> _notify)
    {
        LibraryInfoData infoData = infoList[(int)_id];
        switch(_growth)
        {
            case Growth.baby:
                // Only the chosen stage's flag gets the listener; any other Growth value adds
                // nothing.
                infoData.IsGetBaby.action += _notify.OnChange;
            break;
            case Growth.child:
                infoData.IsGetChild.action += _notify.OnChange;
            break;
            case Growth.adult:
                infoData.IsGetAdult.action += _notify.OnChange;
            break;
        }
    }
}
