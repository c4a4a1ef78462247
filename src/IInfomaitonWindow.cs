/*
 * Callers give the window its text and the actions for its Yes, No and OK buttons.
 */
using System;
using UnityEngine.UI;

/// <summary>
/// Yes/NoボタンとそれらのActionおよび単数の説明文の表示をする窓を定義します。
/// </summary>
public interface IInfomaitonWindow {
  void SetText(Text _text);
  void SetOnPushYesButton(Action _action);
  void SetOnPushNoButton(Action _action);
  void SetOnPushOkButton( Action _action);
}
