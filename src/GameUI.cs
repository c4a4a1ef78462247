/*
 * Base for screens whose visible content lives in a child GameUIBase. Subclasses call Initialize
 * in Awake, after which SetActiveUI shows or hides that child while this object itself stays
 * active.
 */
using UnityEngine;

public abstract class GameUI : MonoBehaviour {

    protected GameUIBase UiBase { get; set; }

    protected virtual void Initialize()
        {
            // Searches this object and its children, inactive ones included. If none is found, or
            // Initialize was never called, SetActiveUI throws a NullReferenceException.
            UiBase = GetComponentInChildren<GameUIBase>(true);
        }

    public virtual void SetActiveUI(bool _value)
        {
            UiBase.gameObject.SetActive(_value);
        }
}
