/*
 * Takes a UI Text, start and finish events, and a typeface animator to play a text effect.
 */
using UnityEngine.UI;
using UnityEngine.Events;

public interface ISetEffectTextable
{
    void SetText(Text _text);
    void OnStartTextEffect(UnityEvent _event);
    void OnFinishTextEffect(UnityEvent _event);
    void PlayEffect(TypefaceAnimator _textAnimator);
}
