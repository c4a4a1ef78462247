/*
 * Builds coroutines that wait a given number of seconds and then invoke an action with zero, one
 * or two arguments. Nothing runs until the returned enumerator is passed to StartCoroutine.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public static class MonoBehaviorExtentsion
{
    #region Delaynization
    public static IEnumerator DelayMethod(this MonoBehaviour _mono, System.Action _action, float _waitTime)
    {
        // WaitForSeconds counts scaled time, so a Time.timeScale of 0 stalls the action
        // indefinitely.
        yield return new WaitForSeconds(_waitTime);
        _action();
    }

    public static IEnumerator DelayMethod<T>(this MonoBehaviour _mono, Action<T> _action, T _t, float _waitTime)
    {
        yield return new WaitForSeconds(_waitTime);
        _action(_t);
    }

    public static IEnumerator DelayMethod<T1, T2>(this MonoBehaviour _mono, Action<T1, T2> _action, T1 _t1, T2 _t2, float _waitTime)
    {
        yield return new WaitForSeconds(_waitTime);
        _action(_t1, _t2);
    }
    #endregion
}
