/*
 * Runs a callback after a delay, with zero, one or two arguments, by starting a coroutine on the
 * instance that Awake stores in Current. The arguments are captured at call time and passed
 * unchanged after the wait.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CommonAsync : MonoBehaviour {

    public static CommonAsync Current
    {
        get;
        private set;
    }

    void Awake()
    {
        Current = this;
    }

    public void DelayMethod(Action _action,float _waitTime)
    {
        StartCoroutine(Delay(_action, _waitTime));
    }

    public void DelayMethod<T>(Action<T> _action,T _t, float _waitTime)
    {
        StartCoroutine(Delay(_action,_t, _waitTime));
    }

    public void DelayMethod<T1,T2>(Action<T1, T2> _action,T1 _t1,T2 _t2, float _waitTime)
    {
        StartCoroutine(Delay(_action,_t1, _t2, _waitTime));
    }

    IEnumerator Delay(Action _action, float _waitTime)
    {
        // WaitForSeconds uses scaled time, so a time scale of zero holds the call, and
        // deactivating or destroying this object drops any pending calls.
        yield return new WaitForSeconds(_waitTime);
        _action();
    }

    IEnumerator Delay<T>(Action<T> _action,T _t, float _waitTime)
    {
        yield return new WaitForSeconds(_waitTime);
        _action(_t);
    }

    IEnumerator Delay<T1,T2>(Action<T1,T2> _action,T1 _t1, T2 _t2, float _waitTime)
    {
        yield return new WaitForSeconds(_waitTime);
        _action(_t1,_t2);
    }

}
