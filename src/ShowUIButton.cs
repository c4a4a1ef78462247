/*
 * Does the reverse of the hide button: it restores the UI layer, sets the rendering state to show
 * and shows the banner ad. It listens to rendering state changes so it is visible only while the
 * UI is hidden.
 */
using UnityEngine;

public class ShowUIButton : GameUIButton,INotify<UIRenderingState>
{
    /// <summary>
    /// Registers itself first and then deactivates. OnChange is a plain method call, so it still
    /// runs while the object is inactive, and that is how the button comes back.
    /// </summary>
    private void Start()
    {
        // 自分を通知先として登録
        UI.AddOnChangeRenderingState(this);

        // エディター上最初はUIを隠す。
        gameObject.SetActive(false);
    }

    #region Main(Public)
    public override void OnPush()
    {
        UI.RenderingControl.SetCullingMask("UI", true);

        // ＵＩの表示状態を"show"に設定
        UI.ChangeRenderingState(UIRenderingState.show);

        // バナー広告を表示
        AdManager.ShowBottomBanner();
    }

    public void OnChange(UIRenderingState _notified)
    {
        // A show state hides this button, and a hide state makes it visible so the UI can be
        // brought back.
        switch (_notified)
        {
            case UIRenderingState.show:
                gameObject.SetActive(false);
                break;
            case UIRenderingState.hide:
                gameObject.SetActive(true);
                break;
        }
    }
    #endregion
}
