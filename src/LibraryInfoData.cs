/*
 * Records, for one character, whether each of its three growth stages has been obtained. Each flag
 * is a NotificationObject<bool> created with the object and never replaced, so listeners attached
 * through the getters stay attached when the values change.
 */
using UnityEngine;

public class LibraryInfoData
{
    /// <summary>
    /// 誰の情報か
    /// </summary>
    private CharacterID characterID;
    /// <summary>
    /// 赤ちゃん状態になったかどうか
    /// </summary>
	private NotificationObject<bool> isGetBaby = new NotificationObject<bool>();
	/// <summary>
    /// 子供状態になったかどうか
    /// </summary>
    private NotificationObject<bool> isGetChild = new NotificationObject<bool>();
    /// <summary>
    /// 大人状態になったかどうか
    /// </summary>
    private NotificationObject<bool> isGetAdult = new NotificationObject<bool>();

	public LibraryInfoData(){}
	/// <summary>
	/// Sets the flags through Value, the same path that later changes take.
	/// </summary>
	public LibraryInfoData(CharacterID _id,bool _isGetBaby,bool _isGetChild,bool _isGetAdult)
	{
		this.characterID = _id;
		this.isGetBaby.Value = _isGetBaby;
		this.isGetChild.Value = _isGetChild;
		this.isGetAdult.Value = _isGetAdult;
	}

	public CharacterID CharacterId
	{
		get { return this.characterID; }
	}
	public NotificationObject<bool> IsGetBaby
    {
        get { return this.isGetBaby; }
    }
    public NotificationObject<bool> IsGetChild
    {
        get {
            return this.isGetChild;
        }
    }
    public NotificationObject<bool> IsGetAdult
    {
        get { return this.isGetAdult; }
    }
}
