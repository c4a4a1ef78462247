/*
 * Base class for drawn characters. It holds an observable Expression, and each change to it goes
 * to one of three face methods that subclasses implement.
 */
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;


using UniRx;
using UniRx.Triggers;

public abstract class DrawCharacterBase : MonoBehaviour
{
  [SerializeField] protected CharacterID        characterID;

  protected List<Image>         expressiveImageList     = new List<Image>();
  protected NotificationObject<Expression> expression   = new NotificationObject<Expression>();
  public CharacterID ChracterId
  {
    get
    {
      return characterID;
    }
  }
  protected virtual void Initialize()
  {
    // This uses assignment, not +=, so it replaces any handler already on the action.
    // ChangeExpression only sets the value, so the face changes through this handler.
    expression.action = OnChangeExpression;
  }

  public virtual void ChangeExpression(Expression _expression)
  {
    expression.Value      = _expression;
  }

  protected virtual void OnChangeExpression(Expression _expression)
  {
    // An Expression outside the three cases changes no face.
    switch(_expression)
    {
      case Expression.nomal:
        OnNomalExpression();
        break;
      
      case Expression.smile:
        OnSmileExpression();
        break;
      
      case Expression.cry:
        OnCryExpression();
        break;
    }
  }

  public abstract void FirstSay();
  protected abstract void OnNomalExpression();
  protected abstract void OnSmileExpression();
  protected abstract void OnCryExpression();
}
