/*
 * Shows the cat staying in the room being visited. The cat is loaded from save data on Awake and
 * again whenever the main room number changes. The static handlers reach the one image through
 * Current.
 */
using UnityEngine;
using GALTABEX.UnityLib.UI;
using UnityEngine.Events;


/// <summary>
/// 今いる部屋のUi
/// </summary>
public class NowOnRoom : MonoBehaviour
{
    private static NowOnRoom Current { get; set; }
    private static int nowVisitRoomNo;
    [SerializeField]
    private UnityEngine.UI.Image catImage;

    void Awake()
    {
        // Set before the subscription and Initialize below, because OnChangeVisitedRoomNo is
        // static and dereferences Current.
        Current = this;
        MainRoom.AddChangeMainRoomNoEvent(OnChangeVisitedRoomNo);

        Initialize();
    }

    private void Initialize()
    {
        // セーブからインスタンス変数を取得
        int roomNo = SaveData.LoadNowOnRoomNo();

        // 訪れたルーム番号がかわったと処理を行う
        OnChangeVisitedRoomNo(roomNo);
    }

    /// <summary>
    /// 訪れた部屋番号が変わった時の処理
    /// </summary>
    /// <param name="_roomNo"></param>
    private static void OnChangeVisitedRoomNo(int _roomNo)
    {
        CharacterID id = SaveData.LoadStayCharacterInRoom(_roomNo);
        SetNowOnRoomImages(id);
    }

    /// <summary>
    /// 今いるルームのイメージのセット
    /// </summary>
    /// <param name="_id"></param>
    private static void SetNowOnRoomImages(CharacterID _id)
    {
        // CharacterID.none means the room is empty, so the image is hidden instead of being given
        // a sprite.
        if (_id == CharacterID.none)
        {
            Current.catImage.SetActive(false);
        }
        else
        {
            // アクティブ化
            Current.catImage.SetActive(true);

            // 画像のスプライトをセットする
            Current.catImage.sprite = GameData.GetCatIconSprite(_id);
        }
    }

    /// <summary>
    /// The RoomSelect UI is switched off only when the forward fade finishes; FadeStart then runs
    /// the fade.
    /// </summary>
    public void OnReturnRoom()
    {
        // フェードを処理を登録
        UI.UiFade.SetOnFinishForward(() =>
         {
             // RoomSelect UIを無効化する
             RoomSelectUI.Current.SetActiveUI(false);
         });
        UI.UiFade.FadeStart();
    }
}
