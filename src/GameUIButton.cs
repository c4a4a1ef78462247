/*
 * An abstract base for buttons that keeps a reference to the Button component and leaves the press
 * action to OnPush in each subclass.
 */
using UnityEngine;
using UnityEngine.UI;

// Buttonコンポーネントを持つことを要求する
[RequireComponent(typeof(Button))]
public abstract class GameUIButton : MonoBehaviour, IPushable
{
    [SerializeField]
    protected Button button;
    public Button Button { get { return button; } }

    public abstract void OnPush();

    protected virtual void Reset()
    {
        // Unity calls Reset in the editor when the component is added or reset, which fills the
        // serialized field so it need not be assigned by hand.
        button = GetComponent<Button>();
    }
}
