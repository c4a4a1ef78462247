/*
 * ScriptableObject asset that bundles the player, address and game setting sections. Its read-only
 * properties return each section object, so one asset supplies all three.
 */
using UnityEngine;

/// <summary>
/// ゲーム全体で共通して使われる設定情報
/// プレイヤーに関わる設定情報
/// リンクアドレス情報
/// ゲームパラメータに関わる設定情報
/// </summary>
public class SettingData : ScriptableObject
{
    //プレイヤーに関わる設定情報
    [SerializeField]
    private PlayerSettingData playerSettingData;

    //リンクアドレス情報
    [SerializeField]
    private AddressData addressData;

    //ゲームに関わる設定情報
    [SerializeField]
    private GameSettingData gameSettingData;

    public PlayerSettingData PlayerSettingData
    {
        get { return playerSettingData; }
    }

    public AddressData AddressData
    {
        get { return addressData; }
    }

    public GameSettingData GameSettingData
    {
        get { return gameSettingData; }
    }
}
