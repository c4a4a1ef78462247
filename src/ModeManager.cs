/*
 * Holds one static background mode that every caller shares and exposes it through BGMode. Objects
 * attach change handlers to it, and ChangeMode writes the new value into the shared
 * NotificationObject.
 */
using UnityEngine;
using UnityEngine.Events;

public class ModeManager : MonoBehaviour
{

    public static ModeManager Current { get; private set; }

    static NotificationObject<BGMode> bgMode = new NotificationObject<BGMode>();

    public static BGMode BGMode { get { return bgMode.Value; } }

    #region MonoBehaviour

    void Awake()
    {
        // Each Awake overwrites Current, so if two instances exist, the last one to wake is the
        // one returned.
        Current = this;
    }//Awake()

    #endregion

    #region メソッド

    #region イベント

    public static void AddOnChangeAction(IBGModeable _modeable)
    {
        // Passing the same object to RemoveOnChangeAction detaches the handler, because a method
        // group bound to the same target yields an equal delegate.
        bgMode.action += _modeable.OnChangeMode;
    }//AddOnChangeAction()


    public static void RemoveOnChangeAction(IBGModeable _modeable)
    {
        bgMode.action -= _modeable.OnChangeMode;
    }//RemoveOnChangeAction()

    public static void AddOnChangeAction(INotify<BGMode> _modeable)
    {
        bgMode.action += _modeable.OnChange;
    }//AddOnChangeAction()

    public static void RemoveOnChangeAction(INotify<BGMode> _modeable)
    {
        bgMode.action -= _modeable.OnChange;
    }//RemoveOnChangeAction()

    #endregion


    /// <summary>
    /// 引数のモードに変更します
    /// </summary>
    /// <param name="_mode"></param>
    public static void ChangeMode(BGMode _mode)
    {
        // Writes into the static object, so this works without any ModeManager instance having
        // woken.
        bgMode.Value = _mode;
    }//ChangeMode()

    #endregion
}//ModeManager
