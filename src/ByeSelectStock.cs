/*
 * Keeps one stock slot's display in step with StockInfoManager and handles swapping the slot's
 * character for the one just drawn from the gacha. Awake reads the slot number from the object's
 * name, and Start registers this slot's callbacks with StockInfoManager, which fill or clear the
 * icon and info text and enable or disable the buttons. Selecting an occupied slot asks for
 * confirmation. On yes, the slot is overwritten with Gacha.DrawingCharacterCache's character.
 * After a short delay, the player chooses between the stock screen and the gacha, each reached
 * through a UiFade transition.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using static UI;

public class ByeSelectStock : MonoBehaviour
{
	/// <summary>
	/// Slot index parsed from the GameObject name in Awake; it is the key for every
	/// StockInfoManager call.
	/// </summary>
	private int stockNo;
	private const string BASE_COFIRMATION_TEXT = "が居るケースと入れ替えます。\nよろしいですか？";

	private StockIconFrame stockIconFrame;
	private StockInfoFrame stockInfoFrame;

	/// <summary>
	/// Last id passed to OnStayingCharacterIntoStock; CharacterID.none means the slot is empty.
	/// </summary>
	public	CharacterID	characterId
	{
		get;private set;
	}

	private void Awake()
	{
		stockIconFrame = GetComponentInChildren<StockIconFrame>(true);
		stockInfoFrame = GetComponentInChildren<StockInfoFrame>(true);

		// The digits after the prefix become the slot number, e.g. "StockContainer3" gives 3; any
		// other suffix makes int.Parse throw a FormatException.
		stockNo = int.Parse(name.Replace("StockContainer",string.Empty));
	}

	void Start()
	{
		
		// Both callbacks are registered before Reflesh is called for this slot.
		StockInfoManager.SetEventForCharacterID(stockNo,OnStayingCharacterIntoStock);
		StockInfoManager.SetEventForReleases(stockNo,OnReleasesStock);
		StockInfoManager.Reflesh(stockNo);
		Debug.Log("stockNo ===="+ stockNo+"================ " + characterId);
	}

	private void OnReleasesStock(bool _value)
	{
		if(_value == true)
		{
			stockIconFrame.IconButton.interactable = true;	
			stockInfoFrame.InfoButton.interactable = true;
		}
		else
		{
			stockIconFrame.IconButton.interactable = false;	
			stockInfoFrame.InfoButton.interactable = false;	
		}
	}

	/// <summary>
	/// For none, the icon object is deactivated, which OnSelectStock later reads as an empty slot;
	/// otherwise the icon, name, type and personality are looked up in GameData.
	/// </summary>
	private void OnStayingCharacterIntoStock(CharacterID _id)
	{
		characterId = _id;
		if(_id == CharacterID.none)
		{
			stockIconFrame.IconImage.gameObject.SetActive(false);
			stockInfoFrame.AllDisableText();
		}
		else
		{
			stockIconFrame.IconImage.gameObject.SetActive(true);
			stockInfoFrame.AllEnableText();

			Sprite iconSprite = GameData.GetIconSprite(_id);
			stockIconFrame.SetIconSprite(iconSprite);

			string characterName = GameData.GetCharacterName(_id);
			string characterType = GameData.GetCatType(_id);
			string personality = GameData.GetParsonality(_id);

			stockInfoFrame.SetNameText(characterName);
			stockInfoFrame.SetTypeText(characterType);
			stockInfoFrame.SetParsonalitytext(personality);
		}

	}
	public void OnSelectStock()
	{
		// The icon's active state is the occupancy flag, so pressing an empty slot does nothing.
		bool isIconImageEnable = stockIconFrame.IconImage.gameObject.activeSelf;
		if(!isIconImageEnable)
			return;
		
		InfomationWindow.ShowWindow(WindowMode.choose);
		string characterName = characterId.EnumToString();
		string cofirmationText = characterName + BASE_COFIRMATION_TEXT;
		InfomationWindow.SetText(cofirmationText);
		InfomationWindow.AddOnPushYesButtonAction(ExChangeCharacter);
		InfomationWindow.AddOnPushNoButtonAction(()=>
		{
			InfomationWindow.HideWindow();
		});
	}
	/// <summary>
	/// The outgoing name is captured before the slot is written, because the slot then holds the
	/// new character.
	/// </summary>
	private void ExChangeCharacter()
	{
		
		Exchange<string> exchange = new Exchange<string>();
		exchange.SetPrevious(characterId.EnumToString());

		// The slot is cleared to none first, then set to the character cached by the gacha draw.
		StockInfoManager.SetStayCharacter(stockNo,CharacterID.none);
		CharacterID nowCharacter = Gacha.DrawingCharacterCache.ChracterId;
		StockInfoManager.SetStayCharacter(stockNo,nowCharacter);
		exchange.SetNew(nowCharacter.EnumToString()); 
		// AskGoToStock runs 0.1 seconds later with the name pair.
		CommonAsync.Current.DelayMethod(AskGoToStock,exchange,0.1f);
	}

	private void AskGoToStock(Exchange<string> _exchange)
	{
		const string CONFIRMATION_TEXT  = "aaaとお別れして、\nbbbをケースに預けました。\nケースを見ますか？";
		const string EXCHANGING_TAG  = "aaa";
		const string NEW_GET_TAG  = "bbb";

		string preCharacterName = _exchange.Previous;
		string nowCharacterName = _exchange.New;
		// The placeholder tokens are swapped for the outgoing and incoming names in that order.
		string confirmationText  = CONFIRMATION_TEXT.Replace(EXCHANGING_TAG,preCharacterName).Replace(NEW_GET_TAG,nowCharacterName);

		InfomationWindow.ShowWindow(WindowMode.choose);
		InfomationWindow.SetText(confirmationText);
		InfomationWindow.AddOnPushYesButtonAction(GoToStock);
		InfomationWindow.AddOnPushNoButtonAction(GoToGacha);
	}

	private void GoToStock()
	{
		// Both fade callbacks are set before FadeStart: the UIs are hidden once the screen is
		// covered, and the place changes as the fade reverses.
		UiFade.SetOnFinishForward(()=>
		{
			ByeCharacterOnStockUI.Current.SetActiveUI(false);	
			GachaUI.HideChooseUI();
		});

		UiFade.SetOnStartReverse(()=>
		{
			PlaceManager.ChangeingPlace(Place.PetShop);
			StockSelectUI.Current.SetActiveUI(true);
		});

		UiFade.FadeStart();
	}

	private void GoToGacha()
	{
		UiFade.SetOnFinishForward(()=>
		{
			ByeCharacterOnStockUI.Current.SetActiveUI(false);	
			GachaUI.ReturnToGacha();
		});
		UiFade.FadeStart();
	}
}
