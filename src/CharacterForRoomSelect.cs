/*
 * Shows a character's baby, child or adult figure with a face that matches its mood, following one
 * room's data in CharacterInfoManager. Initialize stores the room number, subscribes this object
 * to that room's growth and feeling events, and then applies the current growth and feeling.
 * OnDestroy unsubscribes using the same room number. A growth change swaps the active stage,
 * points expressive at it and reapplies the feeling, because each stage has its own faces.
 */
using UnityEngine;
using UnityEngine.UI;

public class CharacterForRoomSelect : MonoBehaviour ,INotify<Growth>,INotify<FeelingTpye> {

	/// <summary>
	/// キャラクターの赤ちゃん状態
	/// </summary>
	[SerializeField]
	SimpleBaby baby;
	/// <summary>
	/// キャラクターの子供状態
	/// </summary>
	[SerializeField]
	SimpleChild child;
	/// <summary>
	/// キャラクターの大人状態
	/// </summary>
	[SerializeField]
	SimpleAdult adult;
	/// <summary>
	/// 更新する（顔を変える）インターフェース
	/// </summary>
	IExpressiveable expressive;
	[SerializeField]
	CharacterID characterId;

	/// <summary>
	/// Room whose data this object follows; Initialize sets it, and OnDestroy reuses it to remove
	/// the same subscriptions.
	/// </summary>
	int stayingRoomNo;

	/// <summary>
	/// キャラクターの名前
	/// </summary>
	public string CharacterName {
		get;
		private set;
	}

	public CharacterID CharacterID
	{
		get{ return characterId; }
	}

	/// <summary>
	/// Editor-time autofill that searches children including inactive ones, so stages hidden by the
	/// Show methods are still found.
	/// </summary>
	void Reset()
	{
		baby = GetComponentInChildren<SimpleBaby>(true);
		child = GetComponentInChildren<SimpleChild>(true);
		adult = GetComponentInChildren<SimpleAdult>(true);
	}

	void Awake()
	{
		this.CharacterName = CharacterExtention.EnumToString(characterId);
	}

	void OnDestroy()
	{
		CharacterInfoManager.RemoveEventForGrowthLevel(stayingRoomNo, (INotify<Growth>)this);
		CharacterInfoManager.RemoveEventForFeelingChange(stayingRoomNo, this);
	}

	/// <summary>
	/// Growth is applied before feeling because OnChange(FeelingTpye) does nothing until
	/// ChangeLooks has set expressive.
	/// </summary>
	public void Initialize(int _roomNo)
	{
		stayingRoomNo = _roomNo;

		CharacterInfoManager.AddEventForGrowthLevel(_roomNo, (INotify<Growth>)this);
		CharacterInfoManager.AddEventForFeelingChange(_roomNo, this);

		var growth = CharacterInfoManager.GetGrowthLevel(stayingRoomNo);
		ChangeLooks(growth);

		var feel = CharacterInfoManager.GetFeeling(stayingRoomNo);
		OnChange(feel);
	}

	public void OnChange(Growth _notified)
	{
		ChangeLooks(_notified);
		// The new stage takes the current face.
		OnChange(CharacterInfoManager.GetFeeling(stayingRoomNo));
	}

	public void OnChange(FeelingTpye _notified)
	{
		// Until a stage has been chosen there is no face to change, so the mood is ignored.
		if(expressive == null)
		{
			return;
		}

		switch(_notified)
		{
		case FeelingTpye.soso: expressive.Normally(); break;
		case FeelingTpye.like: expressive.Smile(); break;
		case FeelingTpye.cry:  expressive.Cry(); break;
		}
	}

	/// <summary>
	/// グロースレベル変更時に呼ばれる関数。画像変更を行う
	/// </summary>
	/// <param name="_growth">グロースレベル</param>
	public void ChangeLooks(Growth _growth)
	{
		// Only sets which stage is active; OnChange(Growth) then reapplies the face.
		switch (_growth)
		{
		case Growth.baby:
			expressive = baby;
			ShowBaby();
			break;
		case Growth.child:
			expressive = child;
			ShowChild();
			break;
		case Growth.adult:
			expressive = adult;
			ShowAdult();
			break;
		}
	}

	/// <summary>
	/// 赤ちゃんの絵を表示
	/// </summary>
	void ShowBaby()
	{
		baby.gameObject.SetActive(true);
		child.gameObject.SetActive(false);
		adult.gameObject.SetActive(false);
	}

	/// <summary>
	/// 子供の絵を表示
	/// </summary>
	void ShowChild()
	{
		baby.gameObject.SetActive(false);
		child.gameObject.SetActive(true);
		adult.gameObject.SetActive(false);
	}

	/// <summary>
	/// 大人の絵を表示
	/// </summary>
	void ShowAdult()
	{
		baby.gameObject.SetActive(false);
		child.gameObject.SetActive(false);
		adult.gameObject.SetActive(true);
	}
}
