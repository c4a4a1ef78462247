/*
 * Text panel of a stock slot. It fills or toggles the name, type and personality texts together
 * and tints its own Button gray or white.
 */
using UnityEngine;
using UnityEngine.UI;

public class StockInfoFrame : MonoBehaviour
{
    /// <summary>
    /// This field is not serialized but taken from this GameObject in Awake. InfoButton is
    /// therefore null until Awake has run, and the tint methods need a Button on this object.
    /// </summary>
    private Button frame;
    public Button InfoButton { get { return frame; } }

    [SerializeField]
    private Text nameText = null;
    public Text NameText { get { return nameText; } }

    [SerializeField]
    private Text typeText = null;
    public Text TypeText { get { return typeText; } }

    [SerializeField]
    private Text parsonalityText = null;
    public Text ParsonalityText { get { return parsonalityText; } }

    //*********************************
    private void Awake()
    {
        frame = GetComponent<Button>();
    }

    //****************************
    public void SetNameText(string _name)
    {
        nameText.text = _name;
    }

    //*********************************
    public void SetTypeText(string _type)
    {
        typeText.text = _type;
    }

    //*********************************
    public void SetParsonalitytext(string _parson)
    {
        parsonalityText.text = _parson;
    }

    //*********************************
    public void AllEnableText()
    {
        // Enabling only shows the components; the text content stays as it was last set.
        nameText.enabled = true;
        typeText.enabled = true;
        parsonalityText.enabled = true;
    }

    //****************************
    public void AllDisableText()
    {
        // Disabling hides the texts without clearing them, so enabling them again shows the old
        // strings.
        nameText.enabled = false;
        typeText.enabled = false;
        parsonalityText.enabled = false;
    }

    //*******************************
    public void ButtonColorToGray()
    {
        frame.image.color = Color.gray;
    }

    //*********************************
    public void ButtonColorToWhite()
    {
        frame.image.color = Color.white;
    }
}
