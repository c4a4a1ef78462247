/*
 * Drives one stock slot. The slot number comes from the GameObject name; Start subscribes to
 * StockInfoManager for that slot's released flag and staying character and then asks for a
 * refresh, and OnDestroy unsubscribes. The character handler fills the icon and texts and keeps
 * characterId, which the take-home flow later registers into a room through RoomInfoManager and
 * CharacterInfoManager. When every room is taken, the flow fades to ByeCharacterOnRoomUI and hands
 * this object over as the exchange source.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class StockSelect : MonoBehaviour,IStockSelect 
{
    private int stockNo;
    public CharacterID characterId { get; private set; }

    private StockIconFrame stockIconFrame;
    private StockInfoFrame stockInfoFrame;

    private const string BASE_FULL_ROOM_TEXT = "部屋が満室です。\n新たに、○○円で部屋を借りて、\nこの子を連れて帰りますか？";

    //**********************************
    private void Awake()
    {
        stockIconFrame = GetComponentInChildren<StockIconFrame>(true);
        stockInfoFrame = GetComponentInChildren<StockInfoFrame>(true);

        // For a GameObject named "StockContainer3" this leaves "3", so stockNo is 3; int.Parse
        // throws a FormatException if what remains is not an integer.
        string no = name.Replace("StockContainer", string.Empty);

        stockNo = int.Parse(no);
    }

    //***********************************
    private void Start()
    {
        StockInfoManager.SetEventForCharacterID(stockNo, OnStayingCharacterIntoStock);
        StockInfoManager.SetEventForReleases(stockNo, OnReleasesStock);
        // Handlers are attached first so that whatever Reflesh publishes for this slot reaches
        // them.
        StockInfoManager.Reflesh(stockNo);
    }

    private void OnDestroy()
    {
        StockInfoManager.RemoveEvnetForCharacterID(stockNo, OnStayingCharacterIntoStock);
        StockInfoManager.RemoveEventForReleases(stockNo, OnReleasesStock);
    }

    //***********************************************
    private void OnReleasesStock(bool _value)
    {
        if (_value)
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


    //****************************************************
    private void OnStayingCharacterIntoStock(CharacterID _id)
    {
        characterId = _id;

        // An empty slot hides the icon image, which OnSelectStock reads as there being no
        // character to take.
        if(_id == CharacterID.none)
        {
            stockIconFrame.IconImage.gameObject.SetActive(false);
            stockInfoFrame.AllDisableText();
            return;
        }

        stockIconFrame.IconImage.gameObject.SetActive(true);
        stockInfoFrame.AllEnableText();

        Sprite iconSprite = GameData.GetIconSprite(_id);
        stockIconFrame.SetIconSprite(iconSprite);

        string characterName = GameData.GetCharacterName(_id);
        string catType = GameData.GetCatType(_id);
        string parsona = GameData.GetParsonality(_id);

        stockInfoFrame.SetNameText(characterName);
        stockInfoFrame.SetTypeText(catType);
        stockInfoFrame.SetParsonalitytext(parsona);
    }

    //*******************************
    public void OnSelectStock()
    {
        // The icon image's active state stands for an occupied slot, as set in
        // OnStayingCharacterIntoStock.
        bool imageReleased = stockIconFrame.IconImage.gameObject.activeSelf;

        if (!imageReleased)
            return;

        bool allRoomsStayed = RoomInfoManager.IsAllStayReleasedOnly();

        if (allRoomsStayed)
        {
            InfomationWindow.ShowWindow(WindowMode.choose);
            InfomationWindow.SetText("部屋が満室です。 \n今部屋にいる子とお別れして、\nこの子を連れて帰りますか？");
            // Yes leads through a fade to the room exchange screen.
            InfomationWindow.AddOnPushYesButtonAction(ShowByeCharacterOnRoomUI);
            InfomationWindow.Current.SetActiveUI(true);
        }

        else
        {
            InfomationWindow.ShowWindow(WindowMode.choose);
            InfomationWindow.SetText("この子を連れて帰りますか？");
            InfomationWindow.AddOnPushYesButtonAction(() => {
                // Registration reads characterId, so it runs while the field still holds this
                // slot's character, and the stock is emptied after it.
                int roomNo = RoomInfoManager.GetEmptyRoomNoReleasedOnly();
                Debug.Log("room no ================== " + roomNo);
                RegistCharacterForRoom(roomNo);
                StockInfoManager.SetStayCharacter(stockNo, CharacterID.none);
                HideInfomationWindow();
            });
            InfomationWindow.AddOnPushNoButtonAction(HideInfomationWindow);
           
        }
    }

    //********************************
    private void DirectRentalRoomAndRegistCharacter()
    {
        int roomCount = RoomInfoManager.GetReleasedRoomCount();
        // The price index is one below the released count: with 2 released rooms this charges
        // RoomPriceList[1] and then releases and fills room 2. A count of 0 would index -1 and
        // throw.
        int money = GameData.RoomPriceList[roomCount - 1];
        MoneyData.UseMoney(money);

        RoomInfoManager.SetReleases(roomCount, true);
        RegistCharacterForRoom(roomCount);
    }

    //********************************
    private void RegistCharacterForRoom(int _roomNo)
    {
        float hungry = GameData.GetInitialHungryValue(characterId);
        float lovery = GameData.GetInitialLoveryValue(characterId);

        // The initial hungry and lovery values come from GameData for this character before both
        // managers record it.
        RoomInfoManager.SetStayCharacter(_roomNo, characterId);
        CharacterInfoManager.RegistCharacterInfo(_roomNo, characterId, hungry, lovery);
    }

    //*****************************
    private void HideInfomationWindow()
    {
        InfomationWindow.HideWindow();
    }

    //*********************************
    private void ShowByeCharacterOnRoomUI()
    {
        UI.UiFade.SetOnFinishForward(() =>
        {
            HideInfomationWindow();
            // These steps sit inside the fade's forward-finish callback, so the window closes and
            // the exchange screen opens only when that part of the fade ends.
            ByeCharacterOnRoomUI.ChangeMode(RoomSelectMode.exchange);
            // Handing over this object lets the exchange screen reach GetCharacterId and
            // DeleteCharacter through IStockSelect.
            ByeCharacterOnRoomUI.ExChangeCharacterInfo = this;
            ByeCharacterOnRoomUI.Current.SetActiveUI(true);
        });
        UI.UiFade.FadeStart();
    }

    //***************************************
    public CharacterID GetCharacterId()
    {
        return characterId;
    }

    //*********************************
    public void DeleteCharacter()
    {
        // Only the stock record is cleared here; no room is touched.
        StockInfoManager.SetStayCharacter(stockNo, CharacterID.none);
    }
}
