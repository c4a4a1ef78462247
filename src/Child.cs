/*
 * Child stage of a character, supplying its faces and lines. Most reactions pick a line set from
 * the room's current lovery through ChooseSerifForLoveryValue and set the matching face. They then
 * take a line from SerifData.ChildSerifList, indexed by the staying character's id, and show it in
 * the serif area. Hate reactions always use the sad set and the cry face. Hunger, fullness and
 * goodbye lines leave the face unchanged.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UniRx.Triggers;
using UniRx;
using UniRx.Async;

public class Child : Creature
{
  void Awake()
  {
    Initialize();
  }

  public override void Cry()
  {
    Debug.Log("Cry face ==================== Child");
    ShowCryFace();
  }

  public override void Normally()
  {
    Debug.Log("Normally face ==================== Child");
    ShowNormalFace();
  }

  public override void Smile()
  {
    Debug.Log("Smile face ==================== Child");
    ShowSmileFace();
  }

  public override void Talk(IGetSerifable _getSerifable, SerifSituation _situation, int _serifNo)
  {
    // MyId comes from the character staying in the current room, so the list entry read is that
    // character's.
    int myId                          = (int)MyId;
    ChildSerifData     childData       = SerifData.ChildSerifList[myId];
    // This asks for a numbered line from the given strategy instead of a random one. The face is
    // not changed.
    string             serif          = _getSerifable.GetSerif(childData, _situation, _serifNo);

    SerifAreaUI.ShowSerifText(serif, SerifMode.Once);
  }

  public override void OnEatFood()
  {
    IGetSerifable normalOrHappy       = ChooseSerifForLoveryValue();
    ChangeExpressionForAttitude(normalOrHappy);

    int myId                          = (int)MyId;
    string serif                       = normalOrHappy.GetRandomSerif(SerifData.ChildSerifList[myId], SerifSituation.OnGetFood);

    SerifAreaUI.ShowSerifText(serif, SerifMode.Once);
  }

  public override void OnEatHateFood()
  {
    // Disliked food always uses the sad set, whatever the lovery, so the face becomes cry.
    IGetSerifable hate                = sadSerif;
    ChangeExpressionForAttitude(hate);
    int myId                          = (int)MyId;
    string serif                       = hate.GetRandomSerif(SerifData.ChildSerifList[myId], SerifSituation.OnGetFood);

    SerifAreaUI.ShowSerifText(serif, SerifMode.Once);
  }

  public override void OnPlayToy()
  {
    IGetSerifable normalOrHappy       = ChooseSerifForLoveryValue();
    ChangeExpressionForAttitude(normalOrHappy);
    int myId                          = (int)MyId;
    string serif                       = normalOrHappy.GetRandomSerif(SerifData.ChildSerifList[myId], SerifSituation.OnGetPlay);

    SerifAreaUI.ShowSerifText(serif, SerifMode.Once);
  }

  public override void OnPlayHateToy()
  {
    IGetSerifable hate                = sadSerif;
    ChangeExpressionForAttitude(hate);
    int myId                          = (int)MyId;
    string serif                       = hate.GetRandomSerif(SerifData.ChildSerifList[myId], SerifSituation.OnGetPlay);

    SerifAreaUI.ShowSerifText(serif, SerifMode.Once);
  }

  public override void OnCommunicate()
  {
    IGetSerifable normalOrHappy       = ChooseSerifForLoveryValue();
    ChangeExpressionForAttitude(normalOrHappy);
    int myId                          = (int)MyId;
    string serif                       = normalOrHappy.GetRandomSerif(SerifData.ChildSerifList[myId], SerifSituation.OnGetCommunicate);

    SerifAreaUI.ShowSerifText(serif, SerifMode.Once);
  }

  public override void ImHungry()
  {
    int myId    = (int)MyId;
    // Returns a fixed line per character, not a random or mood-based one.
    string serif = SerifData.ChildSerifList[myId].HungrySerif;
    SerifAreaUI.ShowSerifText(serif, SerifMode.Once);
  }

  public override void ImFully()
  {
    int myId    = (int)MyId;
    string serif = SerifData.ChildSerifList[myId].FullySerif;
    SerifAreaUI.ShowSerifText(serif, SerifMode.Once);
  }

  public override void IWontGoodBye()
  {
    // The line follows lovery, but the face is left to the caller. Character.Goodbye sets the cry
    // face right after this. The line uses Goodbye mode instead of Once.
    IGetSerifable normalOrHappy       = ChooseSerifForLoveryValue();
    int myId                          = (int)MyId;
    string serif                      = normalOrHappy.GetRandomSerif(SerifData.ChildSerifList[myId], SerifSituation.OnGoodBye);

    SerifAreaUI.ShowSerifText(serif, SerifMode.Goodbye);
  }

  public override void OnTapReaction()
  {
    Reaction();
  }

  void Reaction()
  {
    IGetSerifable normalOrHappy       = ChooseSerifForLoveryValue();
    ChangeExpressionForAttitude(normalOrHappy);
    int myId                          = (int)MyId;
    string serif                       = normalOrHappy.GetRandomSerif(SerifData.ChildSerifList[myId], SerifSituation.OnTapReaction);

    SerifAreaUI.ShowSerifText(serif, SerifMode.Once);
  }

  void AdReaction()
  {
    int myId       = (int)MyId;
    string serif    = SerifData.ChildSerifList[myId].AdSerif;
    string name     = GameManager.PlayerName;
    // Puts the player name into the ○○ placeholder of the child's ad line, which is shown in the
    // separate ad serif area.
    serif           = serif.Replace("○○", name);

    AdSerifAreaUI.ShowSerifText(serif);
  }
}
