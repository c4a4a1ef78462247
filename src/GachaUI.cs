/*
 * Drives the screens after a gacha draw: keeping the drawn character in a room or a case,
 * returning it, and going back to the gacha. Most choices go through InfomationWindow, whose yes,
 * no and ok actions chain into the next step. Place changes go through UI.UiFade callbacks that
 * are set before FadeStart. The drawn character is read from Gacha.DrawingCharacterCache, and
 * presentItem carries a gift from the share prompt until a room is registered. During the
 * tutorial, GameMode notifications turn the stock and pet-shop buttons off.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GachaUI : GameUI, INotify<GameMode>
	{
		[SerializeField]
		PlayGachaComfirmationWindow comfirmationWindow;

		[SerializeField]
		Transform gachaBottomButtons;

		[SerializeField]
		Button ForRoomButton;

		[SerializeField]
		Button ForStockButton;

		[SerializeField]
		Button ForPetShop;

		public static GachaUI Current { get; private set; }

		/// <summary>
		/// Reads through Current, so it is valid only after Awake has run.
		/// </summary>
		public static PlayGachaComfirmationWindow ComfirmationWindow
			{
				get { return Current.comfirmationWindow; }
			}

		/// <summary>
		/// Set by the share prompt, delivered to the next room registered, then cleared.
		/// </summary>
		IBuyable presentItem;

		const string BASE_MAX_ROOM_TEXT = "部屋が満室です。 \n今部屋にいる子とお別れして、\nこの子を連れて帰りますか？";
		const string BASE_FULL_ROOM_TEXT = "部屋が満室です。\n新たに、○○円で部屋を借りて、\nこの子を連れて帰りますか？";
		const string BASE_FULL_STOCK_CASE_TEXT = "新たに、○○円でケースを借りて、\nこの子を預けますか？";
		const string BASE_RETURN_CHARACTER_TEXT = "この子をお店に返します。\nよろしいですか？";

		void Awake()
			{
				// Current is set before Initialize, so static callers see the instance as soon as
				// Awake runs.
				Current = this;
				Initialize();
			}

		void Start()
			{
				GameManager.AddOnChangeGameMode(this);
				GameManager.Reflesh();
			}

		public void OnPushReturnButton()
			{
				// The place change runs only after the forward fade finishes.
				UI.UiFade.SetOnFinishForward(GoToPetShop);
				UI.UiFade.FadeStart();
			}

		void GoToPetShop()
			{
				PlaceManager.ChangeingPlace(Place.PetShop);
			}

		public void SetActiveGachaBottomButtons(bool _value)
			{
				gachaBottomButtons.gameObject.SetActive(_value);
				// Whatever _value is, the stock button stays grayed and disabled until at least
				// one case is released.
				bool enable = (StockInfoManager.GetReleasedStockCount() != 0);
				SetEnableForStockButton(enable);
			}

		void SetEnableForStockButton(bool _value)
			{
				if (_value)
					{
						ForStockButton.image.color = Color.white;
						ForStockButton.enabled = true;
					}
				else
					{
						ForStockButton.image.color = Color.gray;
						// Turns off the Button component itself, so it ignores taps while grayed.
						// Interactable is left to OnChange.
						ForStockButton.enabled = false;
					}
			}

		public void OnPushReturnCharacterButton()
			{
				// The crying face shows while the question is open. No restores the smile, while
				// Yes deletes the character and returns to the gacha after a 0.1 second delay.
				Gacha.DrawingCharacterCache.ChangeExpression(Expression.cry);
				InfomationWindow.ShowWindow(WindowMode.choose);
				InfomationWindow.SetText(BASE_RETURN_CHARACTER_TEXT);
				InfomationWindow.AddOnPushYesButtonAction(() =>
					{
						Gacha.DeleteGetCharacter();
						StartCoroutine(this.DelayMethod(ReturnToGacha, 0.1f));
					});
				InfomationWindow.AddOnPushNoButtonAction(() =>
					{
						Gacha.DrawingCharacterCache.ChangeExpression(Expression.smile);
					});
			}

		public void OnPushCarryHomeButton()
			{
				// Only IsAllStayReleasedOnly decides the branch; isAllReleases is computed but
				// never read.
				bool isAllReleases = RoomInfoManager.IsAllReleased();
				bool isAllStayesReleasedOnly = RoomInfoManager.IsAllStayReleasedOnly();

				// When every released room is occupied, the player is asked to part with a
				// resident. Otherwise the character goes straight into an empty released room.
				if (isAllStayesReleasedOnly)
					{
						InfomationWindow.ShowWindow(WindowMode.choose);
						InfomationWindow.SetText(BASE_MAX_ROOM_TEXT);
						InfomationWindow.AddOnPushYesButtonAction(() => ShowByeCharacterOnRoomUI());
						var infoWindow = InfomationWindow.Current;
						infoWindow.SetActiveUI(true);
					}
				else
					{
						int emptyRoomNoReleasedOnly = RoomInfoManager.GetEmptyRoomNoReleasedOnly();
						RegistCharacterForRoom(emptyRoomNoReleasedOnly);
					}
			}

		public void OnPushStockButton()
			{
				bool isAllReleases = StockInfoManager.IsAllReleased();
				bool isAllStayesReleasedOnly = StockInfoManager.IsAllStayReleasedOnly();


				// The same choice as for rooms, made over the cases.
				if (isAllStayesReleasedOnly)
					{ //預けられない場合
						InfomationWindow.ShowWindow(WindowMode.choose);
						InfomationWindow.SetText("空いているケースがありません。 \n今ケースにいる子とお別れして、\nこの子を預けますか？");
						InfomationWindow.AddOnPushYesButtonAction(() => ShowByeCharacterOnStockUI());

						var infoWindow = InfomationWindow.Current;
						infoWindow.SetActiveUI(true);
					}
				else
					{ //まだ預けられる場合
						int emptyStockNoReleasedOnly = StockInfoManager.GetEmptyStockNoReleasedOnly();
						RegistCharacterForStock(emptyStockNoReleasedOnly);
					}
			}


		void ShowLackMoneyWindow()
			{
				InfomationWindow.ShowWindow(WindowMode.comfirmation);
				InfomationWindow.SetText("所持金が足りません。");
			}

		void ShowByeCharacterOnRoomUI()
			{
				UI.UiFade.SetOnFinishForward(
					() =>
					{
						ByeCharacterOnRoomUI.ChangeMode(RoomSelectMode.exchange);
						ByeCharacterOnRoomUI.Current.SetActiveUI(true);
					} );
				UI.UiFade.FadeStart();
			}

		void ShowByeCharacterOnStockUI()
			{
				UI.UiFade.SetOnFinishForward(
					() =>
					{
						ByeCharacterOnStockUI.Current.SetActiveUI(true);
					} );
				UI.UiFade.FadeStart();
			}


		void DirectRentalRoomAndRegistCharacter()
			{
				// The released-room count before renting becomes the number of the new room, and
				// that count minus one is the price index. For example, with 2 rooms released,
				// RoomPriceList[1] is charged and room 2 is released and filled.
				int releasedRoomCount = RoomInfoManager.GetReleasedRoomCount();
				int price = GameData.RoomPriceList[releasedRoomCount - 1];
				MoneyData.UseMoney(price);
				RoomInfoManager.SetReleases(releasedRoomCount, true);
				RegistCharacterForRoom(releasedRoomCount);
			}

		void DirectRentalStockAndRegistCharacter()
			{
				int releasedStockCount = StockInfoManager.GetReleasedStockCount();
				// Unlike rooms, the price index is the count itself. For example, with 1 case
				// released, StockPriceList[1] is charged and case 1 is released and filled.
				int price = GameData.StockPriceList[releasedStockCount];
				MoneyData.UseMoney(price);
				StockInfoManager.SetRelease(releasedStockCount, true);
				RegistCharacterForStock(releasedStockCount);
			}


		void RegistCharacterForRoom(int _roomNo)
			{
				CharacterID id = Gacha.DrawingCharacterCache.ChracterId;
				float growth = GameData.GetInitialHungryValue(id);
				float handling = GameData.GetInitialLoveryValue(id);
				// The room stay, character info and library baby entry are all written before any
				// window is shown.
				RoomInfoManager.SetStayCharacter(_roomNo, id);
				CharacterInfoManager.RegistCharacterInfo(_roomNo, id, growth, handling);
				LibraryInfoManager.SetState(id, Growth.baby, true);

				// In the tutorial, the main room image is swapped and the gacha resumes at once
				// without asking. In normal mode, the player is asked whether to go to the room.
				if (GameManager.GameMode == GameMode.Tutorial)
					{
						ReSetMainRoomCharacterImge(MainRoom.Current, id);
						ReturnToGacha();
					}
				if (GameManager.GameMode == GameMode.Normal)
					{
						AskGoToRoom(_roomNo, id);
					}
                // A gift taken in the share prompt goes to this same room and is then cleared, so
                // it is not given twice.
                if (presentItem == null)
                    return;
                presentItem.Present(_roomNo);
                presentItem = null;
			}

		void AskGoToRoom(int _roomNo, CharacterID _id)
			{
				string name = _id.EnumToString();
				string text = name + "を部屋に送りました。\n部屋に移動しますか？";
				InfomationWindow.ShowWindow(WindowMode.choose);
				InfomationWindow.SetText(text);
				InfomationWindow.AddOnPushYesButtonAction(() => GoToRoom(_roomNo));
				InfomationWindow.AddOnPushNoButtonAction(() =>
					{
						StartCoroutine(this.DelayMethod(ReturnToGacha, 0.1f));
					});
			}

		void GoToRoom(int _roomNo)
			{
				// When the forward fade ends, the draw UI is hidden and the place changes. When
				// the reverse fade starts, the room is switched and saved. When the reverse fade
				// ends, an interstitial ad is shown.
				UI.UiFade.SetOnFinishForward(() =>
					{
						HideChooseUI();
						PlaceManager.ChangeingPlace(Place.MainRoom);
					});

				UI.UiFade.SetOnStartReverse(() =>
					{
						MainRoom.ChangeRoomInfo(_roomNo);
						SaveData.SaveNowOnRoomNo(_roomNo);
					});

				UI.UiFade.SetOnFinishReverse(AdManager.ShowNendAdInterstitial);
				UI.UiFade.FadeStart();
			}

		void ReSetMainRoomCharacterImge(IChangeChracterable _change, CharacterID _id)
			{
				_change.ExChangeCharacter(_id);
			}

		#region 倉庫関係のメソッド

		void RegistCharacterForStock(int _stockNo)
			{
				CharacterID id = Gacha.DrawingCharacterCache.ChracterId;
				// Case registration only records the stay. Unlike RegistCharacterForRoom, it
				// writes no initial values and no library entry.
				StockInfoManager.SetStayCharacter(_stockNo, id);

				AskGoToStock(id);
			}

		void AskGoToStock(CharacterID _id)
			{
				string name = _id.EnumToString();
				string text = name + "をケースに預けました。\nケースを見に行きますか？";
				InfomationWindow.ShowWindow(WindowMode.choose);
				InfomationWindow.SetText(text);
				InfomationWindow.AddOnPushYesButtonAction(GoToStock);
				InfomationWindow.AddOnPushNoButtonAction(() => StartCoroutine(this.DelayMethod(ReturnToGacha, 0.1f)));
			}

		void GoToStock()
			{
				// After the fade, the draw UI is hidden, the place becomes the pet shop and the
				// stock selection opens.
				UI.UiFade.SetOnFinishForward(() =>
					{
						HideChooseUI();
						PlaceManager.ChangeingPlace(Place.PetShop);
						StockSelectUI.Current.SetActiveUI(true);
					});
				UI.UiFade.FadeStart();
			}

		#endregion

		public static void HideChooseUI()
			{
				Current.gachaBottomButtons.gameObject.SetActive(false);
				Gacha.DeleteGetCharacter();
				// Macshine may be null, so its filter is hidden only when it is present.
				if (Gacha.Macshine != null)
					{
						Gacha.Macshine.HideBlackFilter();
					}
				GetCharacterEffect.Current.StopParticleEffect();
			}

		public static void ReturnToGacha()
			{
				Debug.Log("move check Return To Gacha !!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!");
				// Clears the draw UI before CallFirstView decides which prompt to show next.
				HideChooseUI();
				Current.CallFirstView();
			}

		public void CallFirstView()
			{
				// Nothing is shown in the tutorial or while a drawn character is still cached in
				// save data.
				if (GameManager.GameMode == GameMode.Tutorial) return;
				if (SaveData.IsCachingGachaCharacter()) return;
				bool isAllStayesReleasedOnly = RoomInfoManager.IsAllStayReleasedOnly();
				// Requiring at least one released case means that having none never counts as a
				// full stock. For example, 0 released cases gives false whatever
				// IsAllStayReleasedOnly returns.
				bool isFullStock = StockInfoManager.IsAllStayReleasedOnly() && StockInfoManager.GetReleasedStockCount() >= 1;

				Debug.Log("value check =============" + isAllStayesReleasedOnly + " !!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!");
				Debug.Log("value check =============" + isFullStock + " !!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!");
				// Full storage only adds a notice first, and that notice's OK button still leads
				// to ShowAskWindow.
				if (isFullStock || isAllStayesReleasedOnly)
					{
						CaseFull(isAllStayesReleasedOnly, isFullStock);
					}
				else
					{
						ShowAskWindow();
					}
				Gacha.Macshine.PlayGuidHandMotion();
				Debug.Log("call first view ennnnnnnnnnnnnddddddd !!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!");
			}

		void CaseFull(bool _isFullRoom, bool _isFullStock)
			{
				string roomStr = "部屋";
				string stockStr = "ケース";
				string contentStr = "がいっぱいです。\n※キャラクターを入れ替えることはできます";
				string contents = string.Empty;
				// CaseFull is reached only with at least one flag true, so one of these branches
				// always sets contents. For example, a full room with a stock that is not full
				// gives the room word followed by the full message.
				if (_isFullRoom && _isFullStock)
					{
						contents = PublicMethod.StringBuild(roomStr, "、", stockStr, contentStr);
					}
				else if (_isFullRoom && !_isFullStock)
					{
						contents = PublicMethod.StringBuild(roomStr, contentStr);
					}
				else if (!_isFullRoom && _isFullStock)
					{
						contents = PublicMethod.StringBuild(stockStr, contentStr);
					}

				InfomationWindow.ShowWindow(WindowMode.comfirmation);
				InfomationWindow.SetText(contents);
				InfomationWindow.AddOnPushOkButtonAction(ShowAskWindow);
			}


		public void ShowAskWindow()
			{
				int money = GameData.GachaPrice;
				// The format groups thousands with the current culture's separator. For example,
				// 1500 becomes 1,500 under a culture that uses commas.
				string moneyStr = string.Format("{0:#,0}", money);
				//文章を変更
				ComfirmationWindow.SetText(moneyStr);
				ComfirmationWindow.gameObject.SetActive(true);

			}

		void AskShere()
			{
				string shereString = "皆にシェアすると、ランダムで\nおもちゃをプレゼント！\nつぶやきますか？";
				InfomationWindow.ShowWindow(WindowMode.choose);
				InfomationWindow.SetText(shereString);
				InfomationWindow.AddOnPushYesButtonAction(() =>
					{
						CentralManager.Social.ShareTextAndMostNearImage();
                        // The gift is taken before renting, so RegistCharacterForRoom delivers it
                        // to the newly rented room.
                        presentItem = RoomShopUI.GetPresentItem();


                        DirectRentalRoomAndRegistCharacter();
						ReturnToGacha();
					});
				InfomationWindow.AddOnPushNoButtonAction(() =>
					{
						// Declining the share still rents a room and registers the character, just
						// without a gift.
						DirectRentalRoomAndRegistCharacter();
						ReturnToGacha();
					});
			}

		public void OnChange(GameMode _notified)
			{
				// Modes other than these two leave both buttons as they are.
				switch (_notified)
				{
					case GameMode.Normal:
						ForStockButton.interactable = true;
						ForPetShop.interactable = true;
						break;
					case GameMode.Tutorial:
						ForStockButton.interactable = false;
						ForPetShop.interactable = false;
						break;
			
				}
			}
	}
