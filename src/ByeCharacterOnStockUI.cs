/*
 * A singleton screen that hides itself when its return button is pressed, after the shared
 * fade-out finishes.
 */
using UnityEngine;

public class ByeCharacterOnStockUI : GameUI
{
    //---Properties(Public)------------------------------------------------
    // このクラスのシングルトンインスタンス
    static public ByeCharacterOnStockUI Current { get; private set; }

    //---ユニティ系(Private)------------------------------------------------

    private void Awake()
    {
        // Current is set in Awake, so other scripts can use the static accessor as soon as this
        // object wakes.
        Current = this;
        Initialize();
    }

    //----------カスタム系(全クラス共通利用)------------------------

    public void OnPushReturnButton()
    {
        UI.UiFade.SetOnFinishForward
        (
            () =>
            {
                SetActiveUI(false);
            }
        );

        UI.UiFade.FadeStart();
    }
}
