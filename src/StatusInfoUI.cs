/*
 * Shows three animated gauges, for love, hunger and growth, for the character of the current main
 * room. Start subscribes to main-room changes. On each change, the value handlers move from the
 * previous room number to the new one and the manager is refreshed for that room. A value change
 * tweens a gauge's fill from its present amount to the new value. When the tween finishes, the
 * fill is set to the value the manager reports at that moment, so a change skipped during the
 * tween still ends up shown.
 */
using UnityEngine;
using uTools;
using UnityEngine.UI;
using UnityEngine.Events;

// ステータスの情報を持つ.
public class StatusInfoUI : GameUI {

	public static StatusInfoUI Current {
		get;
		private set;
	}

	[SerializeField]
	NamePlate namePlate;

	// 好感度のゲージ.
	[SerializeField]
	uTweenImage loveryGauge;

	// 満腹度のゲージ.
	[SerializeField]
	uTweenImage hungryGauge;

	// 成長度のゲージ.
	[SerializeField]
	uTweenImage growthGauge;

	[SerializeField]
	CharacterInfoCatIcon catIcon;

	public NamePlate NamePlate {
		get {
			return namePlate;
		}
	}

	void Reset () {
		catIcon = GetComponentInChildren<CharacterInfoCatIcon>(true);
	}

	void Awake () {
		Initialize();
		Current = this;
	}

	void Start () {
		MainRoom.AddChangeMainRoomNoEvent( OnChangeMainRoom );
		MainRoom.Reflesh();

		// それぞれのUI側にセットすると処理が煩雑になるのでここに記載する.
		loveryGauge.onFinished.AddListener( AgreeLoveryValue );
		hungryGauge.onFinished.AddListener( AgreeHungryValue );
		growthGauge.onFinished.AddListener( AgreeGrowthValue );
	}

	/// <summary>
	/// Starts at 0, so the first room change removes handlers for room 0 before adding those for
	/// the new room.
	/// </summary>
	int preMainRoomNo;
	void OnChangeMainRoom ( int _roomNo ) {
		CharacterInfoManager.DeleteEventForAllValue();

		CharacterInfoManager.RemoveEventForLoveryValue( preMainRoomNo, OnChangeLoveryValue );
		CharacterInfoManager.RemoveEventForHungryValue( preMainRoomNo, OnChangeHungryValue );
		CharacterInfoManager.RemoveEnvetForGrowthValue( preMainRoomNo, OnChangeGrowthValue );
		CharacterInfoManager.AddEventForLoveryValue( _roomNo, OnChangeLoveryValue);
		CharacterInfoManager.AddEventForHungryValue( _roomNo, OnChangeHungryValue);
		CharacterInfoManager.AddEvnetForGrowthValue( _roomNo, OnChangeGrowthValue);
		CharacterInfoManager.Reflesh( _roomNo );

		// Stored only after subscribing, so the next change can unsubscribe from exactly this
		// room.
		preMainRoomNo = _roomNo;
	}

	void OnChangeLoveryValue ( float _value ) {
		// A gauge is retweened only while its tween component is not active and enabled. Otherwise
		// the change is left to the finish handler, which reads the latest value.
		if ( loveryGauge.isActiveAndEnabled ) {
			return;
		}

		// For example, with the fill at 0.3 and a new value of 0.8, the tween runs from 0.3 to 0.8
		// after ResetToBeginning rewinds it.
		loveryGauge.from = loveryGauge.cacheImage.fillAmount;
		loveryGauge.to = _value;
		loveryGauge.ResetToBeginning();
		loveryGauge.PlayForward();
	}

	void OnChangeHungryValue ( float _value ) {
		if ( hungryGauge.isActiveAndEnabled ) {
			return;
		}
		hungryGauge.from = hungryGauge.cacheImage.fillAmount;
		hungryGauge.to = _value;
		hungryGauge.ResetToBeginning();
		hungryGauge.PlayForward();
	}

	void OnChangeGrowthValue ( float _value ) {
		if ( growthGauge.isActiveAndEnabled ) {
			return;
		}
		growthGauge.from = growthGauge.cacheImage.fillAmount;
		growthGauge.to = _value;
		growthGauge.ResetToBeginning();
		growthGauge.PlayForward();
	}

	void AgreeLoveryValue () {
		loveryGauge.cacheImage.fillAmount = CharacterInfoManager.GetLoveryValue();
	}

	void AgreeHungryValue () {
		hungryGauge.cacheImage.fillAmount = CharacterInfoManager.GetHungryValue();
	}

	void AgreeGrowthValue () {
		growthGauge.cacheImage.fillAmount = CharacterInfoManager.GetGrowthValue();
	}





	#region Addition

		// 満腹度アニメーション終了時のイベントを追加する.
		public static void AddOnFinishTweenOfHungryGauge ( UnityAction _action ) {
			// Listeners added through these helpers run alongside the Agree handler set in Start.
			// Removing one leaves the others in place.
			Current.hungryGauge.onFinished.AddListener( _action );
		}

		// 成長度アニメーション終了時のイベントを追加する.
		public static void AddOnFinishTweenOfGrowthGauge ( UnityAction _action ) {
			Current.growthGauge.onFinished.AddListener( _action );
		}

		// 満腹度アニメーション終了時のイベントを削除する.
		public static void RemoveOnFinishTweenOfHungryGauge ( UnityAction _action ) {
			Current.hungryGauge.onFinished.RemoveListener( _action );
		}

		// 成長度アニメーション終了時のイベントを削除する.
		public static void RemoveOnFinishTweenOfGrowthGauge ( UnityAction _action ) {
			Current.growthGauge.onFinished.RemoveListener( _action );
		}

	#endregion
}
