/*
 * A character speaks a line fetched through IGetSerifable for a situation and line number, or
 * reacts to eating, playing, communicating, hunger, fullness and goodbye.
 */
using UnityEngine;

public interface ITalkable
{
    void Talk(IGetSerifable _getSerifable, SerifSituation _situation,int _serifNo);
    void OnEatFood();
    void OnEatHateFood();
    void OnPlayToy();
    void OnPlayHateToy();
    void OnCommunicate();
    void ImHungry();
    void ImFully();
    void IWontGoodBye();
}
