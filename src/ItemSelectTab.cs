/*
 * Base for the item window's tabs, each of which tints itself and switches panels. Reset fills
 * button from the same object when the component is added or reset in the editor.
 */
using UnityEngine;
using UnityEngine.UI;

public abstract class ItemSelectTab : MonoBehaviour,ITabButton {

    [SerializeField]
    protected Button button;


    public abstract void ColorForGray();

    public abstract void ColorForWhite();


    public abstract void OnPushTab();

    protected virtual void Reset()
        {
            button = GetComponent<Button>();
        }


}
