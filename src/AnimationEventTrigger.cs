/*
 * Invokes an inspector-assigned UnityEvent whenever OnFinishExcute is called; OnFinish exposes it
 * so code can add listeners.
 */
using UnityEngine;
using UnityEngine.Events;

public class AnimationEventTrigger : MonoBehaviour {

    [SerializeField]
    UnityEvent onFinish;

    public UnityEvent OnFinish
    {
        get { return onFinish; }
    }

    public void OnFinishExcute()
    {
        if(onFinish == null){return ;}
        onFinish.Invoke();
    }
}
