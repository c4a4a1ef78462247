/*
 * Base for stages, which are shown or hidden by activating their GameObject.
 */
using UnityEngine;

public abstract class StageBase : MonoBehaviour
{
    public virtual void SetActiveStage(bool _value)
    {
        gameObject.SetActive(_value);
    }
}
