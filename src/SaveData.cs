/*
 * Wraps each piece of saved game state in a typed load/save pair over Unity's PlayerPrefs, and
 * each pair reads and writes one shared key string. The private helpers at the top give every flag
 * and date a single encoding. A bool is stored as the int 1 or 0, and a DateTime as the decimal
 * text of its ToBinary value. Enums are stored as their int values. Per-slot keys join a prefix
 * and the numbers with underscores, so changing a prefix or the join order leaves values already
 * saved under the old key unread.
 */
using System;
using UnityEngine;

/// <summary>
/// セーブデータ。PlayerPrefs にキーごとに保存する
/// 部屋・ケース・キャラクター・アイテムごとの値はキーの後ろに番号を付ける（例 "RoomRelease_0"）
/// 何も保存されていなければ、false・0・空文字・CharacterID.none・Growth.baby を返す
/// </summary>
public static class SaveData
{
    //-------------------------------------------------------
    // 共通
    //-------------------------------------------------------

    static bool GetBool(string _key)
    {
        // Only the exact value 1 reads as true; a stored 2 or -1 reads as false, and so does a
        // missing key through the default 0.
        return PlayerPrefs.GetInt(_key, 0) == 1;
    }

    static void SetBool(string _key, bool _value)
    {
        PlayerPrefs.SetInt(_key, _value ? 1 : 0);
    }

    // 日付は ToBinary の文字列で保存するので、読み戻すと同じ日時になる。保存がなければ今
    static DateTime GetDate(string _key)
    {
        string str = PlayerPrefs.GetString(_key, string.Empty);
        // A missing or empty string gives the current time, so two reads with nothing saved return
        // different values. long.Parse throws FormatException if the key holds text that is not an
        // integer; SetDate always writes one. FromBinary restores the DateTimeKind, and a local
        // time comes back converted to the device's current time zone.
        return string.IsNullOrEmpty(str) ? DateTime.Now : DateTime.FromBinary(long.Parse(str));
    }

    static void SetDate(string _key, DateTime _date)
    {
        PlayerPrefs.SetString(_key, _date.ToBinary().ToString());
    }

    //-------------------------------------------------------
    // 起動・オープニング・プレイヤー
    //-------------------------------------------------------

    public static bool IsPlayedOpening() { return GetBool("PlayedOpening"); }
    public static void SaveFinishOpening() { SetBool("PlayedOpening", true); }

    public static bool IsFirstStarted() { return GetBool("FirstStart"); }
    public static void SaveFirstStart() { SetBool("FirstStart", true); }

    public static string LoadPlayerName() { return PlayerPrefs.GetString("PlayerName", string.Empty); }
    public static void SavePlayerName(string _name) { PlayerPrefs.SetString("PlayerName", _name); }
    /// <summary>
    /// An empty saved name counts as not registered, so saving string.Empty undoes registration.
    /// </summary>
    public static bool IsRegistPlayerName() { return !string.IsNullOrEmpty(LoadPlayerName()); }

    public static DateTime LoadLoninDateTime() { return GetDate("LoginDateTime"); }
    public static void SaveLoginDateTime(DateTime _dateTime) { SetDate("LoginDateTime", _dateTime); }

    public static int LoadLoginDayCount() { return PlayerPrefs.GetInt("LoginDayCount", 0); }
    public static void SaveLoginDayCount(int _count) { PlayerPrefs.SetInt("LoginDayCount", _count); }

    public static int LoadGetBonusItemCount() { return PlayerPrefs.GetInt("GetBonusItemCount", 0); }
    public static void SaveGetBonusItemCount(int _count) { PlayerPrefs.SetInt("GetBonusItemCount", _count); }

    public static int LoadNowOnRoomNo() { return PlayerPrefs.GetInt("NowOnRoomNo", 0); }
    public static void SaveNowOnRoomNo(int _roomNo) { PlayerPrefs.SetInt("NowOnRoomNo", _roomNo); }

    public static int GetEvolutionCount() { return PlayerPrefs.GetInt("EvolutionCount", 0); }
    public static void SaveEvolutionCount(int _count) { PlayerPrefs.SetInt("EvolutionCount", _count); }

    //-------------------------------------------------------
    // 部屋・ケース
    //-------------------------------------------------------

    public static bool IsRoomReleased(int _roomNo) { return GetBool("RoomRelease_" + _roomNo); }
    public static void SaveReleaseRoom(int _roomNo) { SetBool("RoomRelease_" + _roomNo, true); }
    /// <summary>
    /// Locking writes 0 rather than deleting the key, so a locked room reads the same as one never
    /// released.
    /// </summary>
    public static void SaveRockRoom(int _roomNo) { SetBool("RoomRelease_" + _roomNo, false); }

    public static bool IsStockReleased(int _stockNo) { return GetBool("StockRelease_" + _stockNo); }
    public static void SaveReleaseStock(int _stockNo) { SetBool("StockRelease_" + _stockNo, true); }
    public static void SaveRockStock(int _stockNo) { SetBool("StockRelease_" + _stockNo, false); }

    public static CharacterID LoadStayCharacterInRoom(int _roomNo)
    {
        // The stored int is cast back without a range check, so a number with no CharacterID
        // member comes back as that raw value.
        return (CharacterID)PlayerPrefs.GetInt("StayCharacterInRoom_" + _roomNo, (int)CharacterID.none);
    }
    public static void SaveStayCharacterInRoom(int _roomNo, CharacterID _id)
    {
        PlayerPrefs.SetInt("StayCharacterInRoom_" + _roomNo, (int)_id);
    }

    public static CharacterID LoadStayCharacterInStocker(int _stockNo)
    {
        return (CharacterID)PlayerPrefs.GetInt("StayCharacterInStocker_" + _stockNo, (int)CharacterID.none);
    }
    public static void SaveStayCharacterInStocker(int _stockNo, CharacterID _id)
    {
        PlayerPrefs.SetInt("StayCharacterInStocker_" + _stockNo, (int)_id);
    }

    //-------------------------------------------------------
    // 部屋のキャラクターの状態
    //-------------------------------------------------------

    public static float LoadHungryValue(int _roomNo) { return PlayerPrefs.GetFloat("HungryValue_" + _roomNo, 0f); }
    /// <summary>
    /// No range is enforced here: the float is stored and returned exactly as passed.
    /// </summary>
    public static void SaveHungryValue(int _roomNo, float _value) { PlayerPrefs.SetFloat("HungryValue_" + _roomNo, _value); }

    public static float LoadLoveryValue(int _roomNo) { return PlayerPrefs.GetFloat("LoveryValue_" + _roomNo, 0f); }
    public static void SaveLoveryValue(int _roomNo, float _value) { PlayerPrefs.SetFloat("LoveryValue_" + _roomNo, _value); }

    public static float LoadGrowthValue(int _roomNo) { return PlayerPrefs.GetFloat("GrowthValue_" + _roomNo, 0f); }
    public static void SaveGrowthValue(int _roomNo, float _value) { PlayerPrefs.SetFloat("GrowthValue_" + _roomNo, _value); }

    public static Growth LoadGrowthLevel(int _roomNo) { return (Growth)PlayerPrefs.GetInt("GrowthLevel_" + _roomNo, (int)Growth.baby); }
    public static void SaveGrowthLevel(int _roomNo, Growth _growth) { PlayerPrefs.SetInt("GrowthLevel_" + _roomNo, (int)_growth); }

    public static bool LoadStopGrowthState(int _roomNo) { return GetBool("StopGrowth_" + _roomNo); }
    public static void SaveStopGrowthState(int _roomNo, bool _value) { SetBool("StopGrowth_" + _roomNo, _value); }

    public static bool IsSavedShareOnAdultMax(int _roomNo) { return GetBool("SharedAdultMax_" + _roomNo); }
    public static void SaveSharedAdultMax(int _roomNo, bool _value) { SetBool("SharedAdultMax_" + _roomNo, _value); }

    /// <summary>
    /// A room with no saved date reads as started at the current time, and that time moves on with
    /// each call.
    /// </summary>
    public static DateTime LoadStartRaiseDay(int _roomNo) { return GetDate("StartRaiseDay_" + _roomNo); }
    public static void SaveStartRaiseDay(int _roomNo, DateTime _date) { SetDate("StartRaiseDay_" + _roomNo, _date); }

    //-------------------------------------------------------
    // 部屋ごとのアイテム
    //-------------------------------------------------------

    public static int LoadPossessionFood(int _roomNo, FoodID _id)
    {
        // The key carries both numbers: room 2 with food value 3 gives "PossessionFood_2_3". The
        // underscore keeps room 12 with food 3 apart from room 1 with food 23, so each room keeps
        // its own count of each food.
        return PlayerPrefs.GetInt("PossessionFood_" + _roomNo + "_" + (int)_id, 0);
    }
    public static void SavePossessionFood(int _roomNo, FoodID _id, int _count)
    {
        PlayerPrefs.SetInt("PossessionFood_" + _roomNo + "_" + (int)_id, _count);
    }

    public static int LoadPossessionMagicItem(int _roomNo, MagicItemId _id)
    {
        // This count lives under its own key, apart from the owned flag that IsBuy and
        // SaveBuyMagicItem use, so setting one never changes the other.
        return PlayerPrefs.GetInt("PossessionMagicItem_" + _roomNo + "_" + (int)_id, 0);
    }
    public static void SavePossessionMagicItem(int _roomNo, MagicItemId _id, int _count)
    {
        PlayerPrefs.SetInt("PossessionMagicItem_" + _roomNo + "_" + (int)_id, _count);
    }

    // おもちゃは持っているかどうかだけを保存する
    public static bool IsBuy(int _roomNo, ToyID _id) { return GetBool("BuyToy_" + _roomNo + "_" + (int)_id); }
    public static void SaveBuyToy(int _roomNo, ToyID _id) { SetBool("BuyToy_" + _roomNo + "_" + (int)_id, true); }
    public static void SaveThrowToy(int _roomNo, ToyID _id) { SetBool("BuyToy_" + _roomNo + "_" + (int)_id, false); }

    public static bool IsBuy(int _roomNo, MagicItemId _id) { return GetBool("BuyMagicItem_" + _roomNo + "_" + (int)_id); }
    public static void SaveBuyMagicItem(int _roomNo, MagicItemId _id, bool _state)
    {
        SetBool("BuyMagicItem_" + _roomNo + "_" + (int)_id, _state);
    }

    //-------------------------------------------------------
    // ガチャ・図鑑
    //-------------------------------------------------------

    // ガチャで引いたキャラクターは DeleteGachaCache まで残す
    public static bool IsCachingGachaCharacter() { return PlayerPrefs.HasKey("GachaCharacter"); }
    /// <summary>
    /// IsCachingGachaCharacter tests only whether the key exists, so a cached CharacterID.none
    /// still counts as cached. This getter returns CharacterID.none both for that case and for an
    /// empty cache.
    /// </summary>
    public static CharacterID GetCacheCharacterIDOnGacha() { return (CharacterID)PlayerPrefs.GetInt("GachaCharacter", (int)CharacterID.none); }
    public static void SaveGetCharacterFromGacha(CharacterID _id) { PlayerPrefs.SetInt("GachaCharacter", (int)_id); }
    public static void DeleteGachaCache() { PlayerPrefs.DeleteKey("GachaCharacter"); }

    public static bool IsGetCharacterState(CharacterID _id, Growth _growth)
    {
        // There is one flag per character and growth stage: character 4 at growth value 2 uses
        // "GetCharacter_4_2", independent of that character's other stages.
        return GetBool("GetCharacter_" + (int)_id + "_" + (int)_growth);
    }
    public static void SaveGetCharacterState(CharacterID _id, Growth _growth, bool _value)
    {
        SetBool("GetCharacter_" + (int)_id + "_" + (int)_growth, _value);
    }
}
