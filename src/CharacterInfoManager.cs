/*
 * Keeps one CharacterInfoData per room in a static list, loads it from SaveData in Awake and
 * passes each entry to Updating in Start. Static methods then read, change and save each room's
 * hunger, affection, growth value, growth level and stop-growth flag by room number. Setters write
 * the value in memory and then save it, and the Add methods clamp the result to 0..1 first. The
 * notification helpers replace, add, remove or clear callbacks on each value's action field.
 * Because everything indexes the list directly, a room number outside 0..Count-1 throws
 * ArgumentOutOfRangeException.
 */
using UnityEngine;
using UnityEngine.Events;
using System.Collections.Generic;

/// <summary>
/// キャラクターの情報を管理するクラス
/// </summary>
public class CharacterInfoManager : MonoBehaviour
{

    /// <summary>
    /// キャラクターの情報を登録しておくリスト
    /// </summary>
    static List<CharacterInfoData> characterInfoList = new List<CharacterInfoData>();

    /// <summary>
    /// Loading in Awake means the list is filled before any Start runs, including this class's own
    /// Start, which registers the entries.
    /// </summary>
    void Awake()
    {
        InitializeCharacterData();
    }

    /// <summary>
    /// キャラクターの情報を初期化する
    /// </summary>
    void InitializeCharacterData()
    {
        // Builds one entry per room in room order, so a room number is also the index into the
        // list; RoomCount needs GameManager.Current to be set already. A second Awake starts it again.
        characterInfoList.Clear();
        // The count is read once, so a later change to the room count adds no entries to the list.
        for (int i = 0, count = GameManager.RoomCount; i < count; i++)
        {
            //セーブされているキャラクターの情報を読み込む
            CharacterID stayCharacter = SaveData.LoadStayCharacterInRoom(i);
            float hungryValue = SaveData.LoadHungryValue(i);
            float loveryValue = SaveData.LoadLoveryValue(i);
            float growthValue = SaveData.LoadGrowthValue(i);
            Growth growthLevel = SaveData.LoadGrowthLevel(i);
            bool stopGrowth = SaveData.LoadStopGrowthState(i);

            //キャラクターの情報を作成
            CharacterInfoData infoData = new CharacterInfoData(i,stayCharacter,hungryValue,loveryValue,growthValue,growthLevel,stopGrowth);

            //キャラクターの情報をリストに追加
            characterInfoList.Add(infoData);
        }
    }

    void Start()
    {
        //挙動の開始
        StartRunning();
    }

    /// <summary>
    /// キャラクターの情報を一括で稼働させる
    /// </summary>
    void StartRunning()
    {
        // Every room's entry is registered, including rooms whose StayCharacter is none.
        for (int i = 0; i < characterInfoList.Count; i++)
        {
            Updating.AddUpdate(characterInfoList[i]);
        }
    }

    /// <summary>
    /// すべてのキャラクターの情報を更新する
    /// </summary>
    public static void Reflesh()
    {
        // Refreshes affection, hunger, growth value and growth level for every room. Feeling is
        // not refreshed, and the order differs from the per-room overload, which starts with
        // hunger.
        for (int i = 0; i < characterInfoList.Count; i++)
        {
            characterInfoList[i].LoveryValue.Reflesh();
            characterInfoList[i].HungryValue.Reflesh();
            characterInfoList[i].GrowthValue.Reflesh();
            characterInfoList[i].GrowthState.Reflesh();
        }
    }

    /// <summary>
    /// 現在表示しているキャラクターのなつき度を返します
    /// </summary>
    /// <returns></returns>
    public static float GetLoveryValue()
    {
        //現在の部屋番号を返す
        int roomNo = MainRoom.NowMainRoomNo;
        // The index comes from MainRoom.NowMainRoomNo, so this getter and the next two follow
        // whichever room is shown. GetGrowthLevel and GetFeeling take the room number explicitly.
        return characterInfoList[roomNo].LoveryValue.Value;
    }

    /// <summary>
    /// 現在表示しているキャラクターの成長値を返します
    /// </summary>
    /// <returns></returns>
    public static float GetGrowthValue()
    {
        //現在の部屋番号を返す
        int roomNo = MainRoom.NowMainRoomNo;
        return characterInfoList[roomNo].GrowthValue.Value;
    }

    /// <summary>
    /// 現在表示しているキャラクターの満腹感を返します
    /// </summary>
    /// <returns></returns>
    public static float GetHungryValue()
    {
        //現在の部屋番号を返す
        int roomNo = MainRoom.NowMainRoomNo;
        return characterInfoList[roomNo].HungryValue.Value;
    }

    /// <summary>
    /// 指定しているキャラクターの成長段階を返します
    /// </summary>
    /// <returns></returns>
    public static Growth GetGrowthLevel(int _roomNo)
    {
        return characterInfoList[_roomNo].GrowthState.Value;
    }

    /// <summary>
    /// 指定しているキャラクターの気持ちを返します
    /// </summary>
    /// <returns></returns>
    public static FeelingTpye GetFeeling(int _roomNo)
    {
        return characterInfoList[_roomNo].Feeling.Value;
    }

    #region 追加

    /// <summary>
    /// 新しくキャラクターの情報を登録する
    /// </summary>
    /// <param name="_roomNo"></param>
    /// <param name="_id"></param>
    public static void RegistCharacterInfo(int _roomNo, CharacterID _id,float _hungryValue,float _loveryValue)
    {
        // Registering leaves the growth value and the stop flag as they were; only
        // DeleteCharacterInfo resets them. StayCharacter is assigned directly, with no SaveData
        // call in this method, unlike the values set after it.
        characterInfoList[_roomNo].StayCharacter = _id;
        SetHungryValue(_roomNo, _hungryValue);
        SetLoveryValue(_roomNo, _loveryValue);
        SetGrowthLevel(_roomNo, Growth.baby);
    }

    #endregion


    #region 削除

    /// <summary>
    /// キャラクターの情報を削除する
    /// </summary>
    /// <param name="_roomNo"></param>
    public static void DeleteCharacterInfo(int _roomNo)
    {
        // Resets the room to its empty state: character none, all three values 0, level baby,
        // growth allowed, and the shared adult max flag saved as false.
        characterInfoList[_roomNo].StayCharacter = CharacterID.none;
        SetHungryValue(_roomNo, 0f);
        SetLoveryValue(_roomNo, 0f);
        SetGrowthValue(_roomNo, 0f);
        SetGrowthLevel(_roomNo, Growth.baby);
        SetStopGrowthState(_roomNo, false);
        SaveData.SaveSharedAdultMax(_roomNo, false);
    }

    #endregion


    #region 満腹感の確認

    /// <summary>
    /// 満腹感の値が0.9以上であれば満腹だと判断する
    /// </summary>
    /// <returns></returns>
    public static bool Satiates(int _roomNo)
    {
        // Both thresholds are inclusive. For example, 0.9 counts as full and 0.1 as hungry, while
        // a value such as 0.5 is neither full nor hungry.
        float hungryValue = characterInfoList[_roomNo].HungryValue.Value;
        return hungryValue >= 0.9f;
    }

    /// <summary>
    /// 満腹感の値が0.1以下であれば空腹だと判断する
    /// </summary>
    /// <returns></returns>
    public static bool Hungers(int _roomNo)
    {
        float hungryValue = characterInfoList[_roomNo].HungryValue.Value;
        return hungryValue <= 0.1f;
    }

    #endregion

    #region 満腹感に関するメソッド

    /// <summary>
    /// 満腹感の値を設定する
    /// </summary>
    /// <param name="_roomNo"></param>
    /// <param name="_value"></param>
    public static void SetHungryValue(int _roomNo,float _value)
    {
        // SetActiveDecreasing(false) is called before the write and SetActiveDecreasing(true)
        // after the save, whatever the state was before the call. The value given here is stored
        // and saved without clamping.
        characterInfoList[_roomNo].SetActiveDecreasing(false);
        characterInfoList[_roomNo].HungryValue.Value = _value;
        SaveData.SaveHungryValue(_roomNo, _value);
        characterInfoList[_roomNo].SetActiveDecreasing(true);
    }

    /// <summary>
    /// 満腹感を増やす
    /// </summary>
    /// <param name="_roomNo"></param>
    /// <param name="_value"></param>
    public static void AddEnegryValue(int _roomNo, float _value)
    {
        characterInfoList[_roomNo].SetActiveDecreasing(false);
        float currentValue = characterInfoList[_roomNo].HungryValue.Value;
        // For example, 0.95 + 0.2 = 1.15, which clamps to 1, and 0.05 + (-0.2) clamps to 0. The
        // clamped number is both stored and saved.
        float nextValue = Mathf.Clamp01(currentValue + _value);
        characterInfoList[_roomNo].HungryValue.Value = nextValue;
        SaveData.SaveHungryValue(_roomNo, nextValue);
        characterInfoList[_roomNo].SetActiveDecreasing(true);
    }

    #endregion

    #region なつき度に関するメソッド

    /// <summary>
    /// なつき度の値を設定する
    /// </summary>
    /// <param name="_roomNo"></param>
    /// <param name="_value"></param>
    public static void SetLoveryValue(int _roomNo,float _value)
    {
        characterInfoList[_roomNo].SetActiveDecreasing(false);
        // This uses the same SetActiveDecreasing bracket as SetHungryValue, and the value given is
        // stored without clamping.
        characterInfoList[_roomNo].LoveryValue.Value = _value;
        SaveData.SaveLoveryValue(_roomNo, _value);
        characterInfoList[_roomNo].SetActiveDecreasing(true);
    }

    /// <summary>
    /// なつき度を増やす
    /// </summary>
    /// <param name="_roomNo"></param>
    /// <param name="_value"></param>
    public static void AddLoveryValue(int _roomNo,float _value)
    {
        characterInfoList[_roomNo].SetActiveDecreasing(false);
        float currentValue = characterInfoList[_roomNo].LoveryValue.Value;
        // For example, 0.7 + 0.5 = 1.2, which clamps to 1 before it is stored and saved.
        float nextValue = Mathf.Clamp01(currentValue + _value);
        characterInfoList[_roomNo].LoveryValue.Value = nextValue;
        SaveData.SaveLoveryValue(_roomNo, nextValue);
        characterInfoList[_roomNo].SetActiveDecreasing(true);
    }

    #endregion

    #region 成長度に関するメソッド

    /// <summary>
    /// 成長度の値を設定する
    /// </summary>
    /// <param name="_roomNo"></param>
    /// <param name="_value"></param>
    public static void SetGrowthValue(int _roomNo, float _value)
    {
        // The growth writes skip the SetActiveDecreasing bracket and ignore the stop-growth flag,
        // so DeleteCharacterInfo can reset a stopped character's value to 0.
        characterInfoList[_roomNo].GrowthValue.Value = _value;
        SaveData.SaveGrowthValue(_roomNo, _value);
    }

    /// <summary>
    /// 成長度を増やす
    /// </summary>
    /// <param name="_roomNo"></param>
    /// <param name="_value"></param>
    public static void AddGrowthValue(int _roomNo, float _value)
    {
        //成長できない場合ここで処理を終了
        if (IsStopGrowth(_roomNo)) { return; }

        // This is reached only while growth is allowed; for a stopped character the value stays as
        // it is and nothing is saved.
        float currentValue = characterInfoList[_roomNo].GrowthValue.Value;
        float nextValue = Mathf.Clamp01(currentValue + _value);
        characterInfoList[_roomNo].GrowthValue.Value = nextValue;
        SaveData.SaveGrowthValue(_roomNo, nextValue);
    }

    /// <summary>
    /// 成長段階の値を設定する
    /// </summary>
    /// <param name="_roomNo"></param>
    /// <param name="_value"></param>
    public static void SetGrowthLevel(int _roomNo,Growth _growth)
    {
        // Only the level changes here; GrowthValue keeps its current number.
        characterInfoList[_roomNo].GrowthState.Value = _growth;
        SaveData.SaveGrowthLevel(_roomNo, _growth);
    }

    /// <summary>
    /// このキャラクターは成長しなくなったかを設定する
    /// </summary>
    /// <param name="_roomNo"></param>
    /// <param name="_value"></param>
    public static void SetStopGrowthState(int _roomNo,bool _value)
    {
        // The flag is set in memory before it is saved, so IsStopGrowth and AddGrowthValue see it
        // at once.
        characterInfoList[_roomNo].SetStopGrowth( _value);
        SaveData.SaveStopGrowthState(_roomNo, _value);
    }

    /// <summary>
    /// このキャラクターは成長しなくなったか確認する
    /// </summary>
    /// <param name="_roomNo"></param>
    public static bool IsStopGrowth(int _roomNo)
    {
        return characterInfoList[_roomNo].IsStopGrowth;
    }

    #endregion

    #region 通知メソッドの登録と削除

    #region Hungry

    /// <summary>
    /// 通知メソッドをセットする
    /// これまで登録されていたメソッドは削除される
    /// </summary>
    public static void SetEventForHungryValue(int _roomNo,UnityAction<float> _action)
    {
        // Assigning with = replaces every callback added earlier for this room's hunger value,
        // including callbacks added through AddEventForHungryValue.
        characterInfoList[_roomNo].HungryValue.action = _action;
    }

    /// <summary>
    /// 通知メソッドを削除
    /// </summary>
    public static void DeleteEventForHungryValue(int _roomNo)
    {
        characterInfoList[_roomNo].HungryValue.action = null;
    }

    /// <summary>
    /// 通知メソッドを追加する
    /// </summary>
    public static void AddEventForHungryValue(int _roomNo,UnityAction<float> _action)
    {
        // Adding the same delegate twice registers it twice, and each Remove call takes out one
        // copy. Removing a delegate that was never added leaves the list unchanged.
        characterInfoList[_roomNo].HungryValue.action += _action;
    }

    /// <summary>
    /// 通知メソッドを削除する
    /// </summary>
    public static void RemoveEventForHungryValue(int _roomNo, UnityAction<float> _action)
    {
        characterInfoList[_roomNo].HungryValue.action -= _action;
    }

    #endregion

    #region Lovery

    /// <summary>
    /// 通知メソッドをセットする
    /// これまで登録されていたメソッドは削除される
    /// </summary>
    public static void SetEventForLoveryValue(int _roomNo, UnityAction<float> _action)
    {
        // This follows the same replace, clear, add and remove rules as the hunger callbacks,
        // applied to affection.
        characterInfoList[_roomNo].LoveryValue.action = _action;
    }

    /// <summary>
    /// 通知メソッドを削除
    /// </summary>
    public static void DeleteEventForLoveryValue(int _roomNo)
    {
        characterInfoList[_roomNo].LoveryValue.action = null;
    }

    /// <summary>
    /// 通知メソッドを追加する
    /// </summary>
    public static void AddEventForLoveryValue(int _roomNo, UnityAction<float> _action)
    {
        characterInfoList[_roomNo].LoveryValue.action += _action;
    }

    /// <summary>
    /// 通知メソッドを削除する
    /// </summary>
    public static void RemoveEventForLoveryValue(int _roomNo, UnityAction<float> _action)
    {
        characterInfoList[_roomNo].LoveryValue.action -= _action;
    }

    #endregion

    #region GrowthValue

    /// <summary>
    /// 通知メソッドをセットする
    /// これまで登録されていたメソッドは削除される
    /// </summary>
    public static void SetEvnetForGrowthValue(int _roomNo, UnityAction<float> _action)
    {
        // This follows the same replace, clear, add and remove rules, applied to the growth value.
        characterInfoList[_roomNo].GrowthValue.action = _action;
    }

    /// <summary>
    /// 通知メソッドを削除
    /// </summary>
    public static void DeleteEnvetForGrowthValue(int _roomNo)
    {
        characterInfoList[_roomNo].GrowthValue.action = null;
    }

    /// <summary>
    /// 通知メソッドを追加する
    /// </summary>
    public static void AddEvnetForGrowthValue(int _roomNo, UnityAction<float> _action)
    {
        characterInfoList[_roomNo].GrowthValue.action += _action;
    }

    /// <summary>
    /// 通知メソッドを削除する
    /// </summary>
    public static void RemoveEnvetForGrowthValue(int _roomNo, UnityAction<float> _action)
    {
        characterInfoList[_roomNo].GrowthValue.action -= _action;
    }

    #endregion

    #region GrowthLevel

    /// <summary>
    /// 通知メソッドをセットする
    /// これまで登録されていたメソッドは削除される
    /// </summary>
    public static void SetEventForGrowthLevel(int _roomNo, UnityAction<Growth> _action)
    {
        // This replaces every growth-level callback, including the OnChange methods added through
        // the INotify overload.
        characterInfoList[_roomNo].GrowthState.action = _action;
    }

    /// <summary>
    /// 通知メソッドを削除
    /// </summary>
    public static void DeleteEventForGrowthLevel(int _roomNo)
    {
        characterInfoList[_roomNo].GrowthState.action = null;
    }

    /// <summary>
    /// 通知メソッドを追加する
    /// </summary>
    public static void AddEventForGrowthLevel(int _roomNo,UnityAction<Growth> _action)
    {
        characterInfoList[_roomNo].GrowthState.action += _action;
    }

    /// <summary>
    /// 通知メソッドを削除する
    /// </summary>
    public static void RemoveEventForGrowthLevel(int _roomNo, UnityAction<Growth> _action)
    {
        characterInfoList[_roomNo].GrowthState.action -= _action;
    }

    /// <summary>
    /// 型指定した通知メソッドを登録する
    /// </summary>
    /// <param name="_notify"></param>
    public static void AddEventForGrowthLevel(int _roomNo, INotify<Growth> _notify)
    {
        // The delegate is built from the OnChange method of this object. Removing with the same
        // object matches it, because delegates compare by target and method.
        characterInfoList[_roomNo].GrowthState.action += _notify.OnChange;
    }

    /// <summary>
    /// 型指定した通知メソッドを削除する
    /// </summary>
    public static void RemoveEventForGrowthLevel(int _roomNo, INotify<Growth> _notify)
    {
        characterInfoList[_roomNo].GrowthState.action -= _notify.OnChange;
    }

    #endregion

    #region Feeling

    /// <summary>
    /// 型指定した通知メソッドを登録する
    /// </summary>
    /// <param name="_notify"></param>
    public static void AddEventForFeelingChange(int _roomNo, INotify<FeelingTpye> _notify)
    {
        // Feeling has only add and remove. DeleteEventForAllValue and both Reflesh methods leave
        // it untouched.
        characterInfoList[_roomNo].Feeling.action += _notify.OnChange;
    }

    /// <summary>
    /// 型指定した通知メソッドを削除する
    /// </summary>
    public static void RemoveEventForFeelingChange(int _roomNo, INotify<FeelingTpye> _notify)
    {
        characterInfoList[_roomNo].Feeling.action -= _notify.OnChange;
    }

    #endregion

    /// <summary>
    /// 全てのキャラクターの通知メソッドを空にする
    /// </summary>
    public static void DeleteEventForAllValue()
    {
        // Clears the callbacks of the four values in every room, including anything added through
        // the INotify overloads, but leaves Feeling's callbacks in place.
        for (int i = 0; i < characterInfoList.Count; i++)
        {
            characterInfoList[i].HungryValue.action = null;
            characterInfoList[i].LoveryValue.action = null;
            characterInfoList[i].GrowthValue.action = null;
            characterInfoList[i].GrowthState.action = null;
        }
    }

    /// <summary>
    /// 指定しているキャラクターの情報を更新する
    /// </summary>
    /// <param name="_roomNo"></param>
    public static void Reflesh(int _roomNo)
    {
        // Refreshes one room, starting with hunger. Feeling is not included here either.
        characterInfoList[_roomNo].HungryValue.Reflesh();
        characterInfoList[_roomNo].LoveryValue.Reflesh();
        characterInfoList[_roomNo].GrowthValue.Reflesh();
        characterInfoList[_roomNo].GrowthState.Reflesh();
    }

    #endregion
}
