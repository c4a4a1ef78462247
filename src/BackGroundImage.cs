/*
 * Switches the background between a normal image and a movie image whenever ModeManager reports a
 * new BGMode. Start registers this object as a listener. OnChange then picks one of three setters,
 * and each setter activates exactly one image object and hides the other two.
 */
using UnityEngine;
using UnityEngine.UI;

public class BackGroundImage : MonoBehaviour, INotify<BGMode>
{
    [SerializeField]
    private Image normalImage;

    [SerializeField]
    private RawImage arImage;

    [SerializeField]
    private RawImage movieImage;

    private Texture2D arTexture;

    private void Start()
    {
        ModeManager.AddOnChangeAction(this);
    }

    public void OnChange(BGMode _notified)
    {
        // AR and Shot give the same result and show movieImage; a value outside these three cases
        // leaves the current images unchanged.
        switch (_notified)
        {
            case BGMode.Normal:
                SetNormalModeStyle();
                break;

            case BGMode.AR:
                SetARModeStyle();
                break;

            case BGMode.Shot:
                SetShotModeStyle();
                break;
        }
    }

    private void SetNormalModeStyle()
    {
        //スキンの切りかえ
        normalImage.gameObject.SetActive(true);
        arImage.gameObject.SetActive(false);
        movieImage.gameObject.SetActive(false);
    }

    private void SetARModeStyle()
    {
        //スキンの切りかえ
        normalImage.gameObject.SetActive(false);
        arImage.gameObject.SetActive(false);
        movieImage.gameObject.SetActive(true);
    }

    private void SetShotModeStyle()
    {
        //スキンの切りかえ
        normalImage.gameObject.SetActive(false);
        arImage.gameObject.SetActive(false);
        movieImage.gameObject.SetActive(true);
    }
}
