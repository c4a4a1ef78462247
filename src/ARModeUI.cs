/*
 * Shows its UI only in Shot mode. The shot button hides the "UI" culling layer and captures under
 * MainRoom.AR_ROOM_NAME; when ScreenShot reports the capture is finished, the layer comes back and
 * the mode returns to AR. The return button picks AR or Normal mode and then pauses the web
 * camera.
 */
using UnityEngine;

public class ARModeUI : GameUI,INotify<BGMode>
{
    private void Awake()
    {
        Initialize();
    }

    private void Start()
    {
        ModeManager.AddOnChangeAction(this);
    }

    //***********************
    public void OnChange(BGMode _mode)
    {
        switch (_mode)
        {
            case BGMode.Normal: SetActiveUI(false); break;
            case BGMode.AR: SetActiveUI(false); break;
            case BGMode.Shot: SetActiveUI(true); break;
        }
    }

    //*********************************
    public void OnPushShotButton()
    {
        // UIを消してAR画像を撮り、撮り終えたらARモードに戻る
        UI.RenderingControl.SetCullingMask("UI", false);
        // The finish callback is added before Capture starts, so it is in place when the capture
        // ends.
        GetComponent<ScreenShot>().AddOnFinish(OnFinishCaptureing);
        GetComponent<ScreenShot>().Capture(MainRoom.AR_ROOM_NAME);
    }

    private void OnFinishCaptureing()
    {
        UI.RenderingControl.SetCullingMask("UI", true);
        ModeManager.ChangeMode(BGMode.AR);
    }

    //**************************
    public void OnPushReturnButton()
    {
        bool captureAr = MainRoom.IsARCaptured();

        if (captureAr)
            ModeManager.ChangeMode(BGMode.AR);
        else
            ModeManager.ChangeMode(BGMode.Normal);
        
        WebCameraController.Pause();
    }
}
