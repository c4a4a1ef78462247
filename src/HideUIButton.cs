/*
 * Hides the game UI by removing the UI layer from the culling mask, setting the rendering state to
 * hide, and hiding the bottom banner ad.
 */
using UnityEngine;

public class HideUIButton : GameUIButton
{
    //---Main(Public)--------------
    public override void OnPush()
    {
        UI.RenderingControl.SetCullingMask("UI",false);
        // ＵＩの表示状態を"hide"に設定
        UI.ChangeRenderingState(UIRenderingState.hide);

        // バナー広告を非表示
        AdManager.HideBottomBanner();
    }
}
