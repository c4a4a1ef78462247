/*
 * Holds a stock slot's icon button and icon image, both set in the Inspector. It swaps the icon
 * sprite or tints the button gray or white.
 */
using UnityEngine;
using UnityEngine.UI;

public class StockIconFrame : MonoBehaviour
{
    [SerializeField]
    private Button iconButton = null;
    public Button IconButton { get { return iconButton; } }

    [SerializeField]
    private Image iconImage = null;
    public Image IconImage { get { return iconImage; } }

    //**************************
    private void Awake()
    {

    }


    //********************************
    public void SetIconSprite(Sprite _sprite)
    {
        iconImage.sprite = _sprite;
    }

    //**********************************
    public void ButtonColorToGlay()
    {
        // Only the button's own image is tinted; the icon sprite keeps its color.
        iconButton.image.color = Color.gray;
    }

    //*************************************
    public void ButtonColorToWhite()
    {
        iconButton.image.color = Color.white;
    }
}
