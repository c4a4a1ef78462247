/*
 * Runs the room's character. It loads the saved growth stage and shows one stage object (baby,
 * child or adult). Feeding, play, talk and goodbye go to that stage through the expression and
 * talkable fields. Each care action first changes the room's values in CharacterInfoManager, then
 * picks a face and a line. When the growth gauge tween ends full, the code either starts the
 * evolution effect, whose white-out calls GrowthUp to advance the stage, or, at adult, shows a
 * completion message once and then asks whether to share. Start and OnDestroy add and remove the
 * same callbacks.
 */
using System;

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class Character : CharacterBase
{
  /// <summary>
  /// These hold the current stage's face and speech. They are set only in OnGrowEvent, so they stay
  /// null until a growth level has been handled.
  /// </summary>
  IExpressiveable expression;
  ITalkable       talkable;

  /// <summary>
  /// These are line-selection strategies, one per feeling, that GetSerifType returns.
  /// </summary>
  IGetSerifable   normallySerif    = new NormallySerif();
  IGetSerifable   happySerif       = new HappySerif();
  IGetSerifable   sadSerif         = new SadSerif();

  private void Awake()
  {
    Initialize();
  }

  /// <summary>
  /// OnGrowEvent is attached and the three stage children are found, inactive ones included, before
  /// the saved level is assigned. Handling a level activates one of baby, child or adult, and it
  /// needs all three references to do so.
  /// </summary>
  protected override void Initialize()
  {
    growthLevel.action += OnGrowEvent;

    baby  = GetComponentInChildren<Baby>(true);
    child = GetComponentInChildren<Child>(true);
    adult = GetComponentInChildren<Adult>(true);

    growthLevel.Value = SaveData.LoadGrowthLevel(MainRoom.NowVisitRoomNo.Value);
  }

  void Start()
  {
    CharacterInfoManager.AddEvnetForGrowthValue(MainRoom.NowMainRoomNo, OnChangeGrowthValue);
    CharacterInfoManager.AddEventForGrowthLevel(MainRoom.NowMainRoomNo, OnGrowEvent);
    StatusInfoUI.AddOnFinishTweenOfGrowthGauge(OnFinishGrowthGaugeTween);


    // Each stage goes back to its normal face when either speech area hides. All three stages are
    // registered because the active stage can change later.
    SerifAreaUI.AddOnHideUI(baby.Normally);
    SerifAreaUI.AddOnHideUI(child.Normally);
    SerifAreaUI.AddOnHideUI(adult.Normally);

    AdSerifAreaUI.AddOnHideUI(baby.Normally);
    AdSerifAreaUI.AddOnHideUI(child.Normally);
    AdSerifAreaUI.AddOnHideUI(adult.Normally);

    // Advancing the stage waits for the evolution effect's white-out instead of happening when the
    // gauge fills.
    RevolutionEffect.AddOnWhiteOut(GrowthUp);
  }

  void OnDestroy()
  {
    // These calls remove exactly the callbacks added in Start, so the static UI and manager no
    // longer keep references to this object.
    CharacterInfoManager.RemoveEnvetForGrowthValue(MainRoom.NowMainRoomNo, OnChangeGrowthValue);
    CharacterInfoManager.RemoveEventForGrowthLevel(MainRoom.NowMainRoomNo, OnGrowEvent);
    StatusInfoUI.RemoveOnFinishTweenOfGrowthGauge(OnFinishGrowthGaugeTween);


    SerifAreaUI.RemoveOnHideUI(baby.Normally);
    SerifAreaUI.RemoveOnHideUI(child.Normally);
    SerifAreaUI.RemoveOnHideUI(adult.Normally);

    AdSerifAreaUI.RemoveOnHideUI(baby.Normally);
    AdSerifAreaUI.RemoveOnHideUI(child.Normally);
    AdSerifAreaUI.RemoveOnHideUI(adult.Normally);

    RevolutionEffect.RemoveOnWhiteOut(GrowthUp);
  }

  public override void Eat(FoodIcon _food)
  {
    GameDataBase.FoodPreference status = GameData.GetPreferenceData(characterId, _food.FoodID);

    int roomNo = MainRoom.NowMainRoomNo;
    // A satiated character refuses the food. Lovery drops by 0.12 and none of the food's values
    // are applied. For example, lovery 0.50 becomes 0.38 if the manager adds the amount as given.
    if(CharacterInfoManager.Satiates(roomNo))
    {
      CharacterInfoManager.AddLoveryValue(roomNo, -0.12f);
      Reaction(FeelingTpye.cry);
      // ImFully in Child only shows text, so the cry face set just before stays on screen.
      talkable.ImFully();
      return;
    }

    // Disliked food still gives its energy and growth, but it also costs 0.12 lovery.
    if(status.feelingTpye == FeelingTpye.cry)
    {
      CharacterInfoManager.AddLoveryValue(roomNo, -0.12f);
      CharacterInfoManager.AddEnegryValue(roomNo, status.enegryValue);
      CharacterInfoManager.AddGrowthValue(roomNo, status.growthValue);
      Reaction(FeelingTpye.cry);
      talkable.OnEatHateFood();
    }
    else
    {
      // Liked or neutral food gives energy and growth but leaves lovery unchanged.
      CharacterInfoManager.AddEnegryValue(roomNo, status.enegryValue);
      CharacterInfoManager.AddGrowthValue(roomNo, status.growthValue);
      talkable.OnEatFood();
    }
  }

  public override void Play(ToyIcon _toy)
  {
    GameDataBase.ToyPreference status = GameData.GetPreferenceData(characterId, _toy.ToyID);
    int roomNo = MainRoom.NowMainRoomNo;
    // A hungry character refuses to play. It loses 0.12 lovery and none of the toy's values are
    // applied.
    if(CharacterInfoManager.Hungers(roomNo))
    {
      CharacterInfoManager.AddLoveryValue(roomNo, -0.12f);
      Reaction(FeelingTpye.cry);
      talkable.ImHungry();
    }
    else if(status.feelingTpye == FeelingTpye.cry)
    {
      CharacterInfoManager.AddLoveryValue(roomNo, -0.12f);
      // useEnegryValue is passed to AddEnegryValue as stored, so its sign decides whether play
      // costs energy or gives it.
      CharacterInfoManager.AddEnegryValue(roomNo, status.useEnegryValue);
      CharacterInfoManager.AddGrowthValue(roomNo, status.growthValue);
      Reaction(FeelingTpye.cry);
      talkable.OnPlayHateToy();
    }
    else
    {
      CharacterInfoManager.AddEnegryValue(roomNo, status.useEnegryValue);
      // Only a toy that is not disliked adds its own lovery value; food never does.
      CharacterInfoManager.AddLoveryValue(roomNo, status.loveryValue);
      CharacterInfoManager.AddGrowthValue(roomNo, status.growthValue);
      talkable.OnPlayToy();
    }
  }

  public override void Get(OtherItemIcon _other)
  {
  }

  public override void Communicate()
  {
    talkable.OnCommunicate();
  }

  public override void Goodbye()
  {
    // The face is set to cry after the goodbye line. Child's IWontGoodBye changes no face, so cry
    // is what remains.
    talkable.IWontGoodBye();
    CryReaction();
  }

  public override void AnySay(string _serif)
  {
    SerifAreaUI.ShowSerifText(_serif, SerifMode.Once);
  }

  public override void NormalReaction()
  {
    expression.Normally();
  }

  public override void LikeRection()
  {
    expression.Smile();
  }

  public override void CryReaction()
  {
    expression.Cry();
  }

  protected override void OnGrowEvent(Growth _growth)
  {
    // Growth.none matches no case. The shown stage and the expression and talkable targets then
    // stay as they were.
    switch(_growth)
    {
      case Growth.baby:
        ShowBabyStyle();
        expression  = baby;
        talkable    = baby;
        break;

      case Growth.child:
        ShowChildStyle();
        expression  = child;
        talkable    = child;
        break;

      case Growth.adult:
        ShowAdultStyle();
        expression  = adult;
        talkable    = adult;
        break;
    }
  }
  protected override void SpendingEnergy()
  {
  }

  protected override void OnChangeGrowthValue(float _value)
  {
  }

  void OnFinishGrowthGaugeTween()
  {
    // Nothing happens in the opening scene. Elsewhere, a gauge at 0.999 or more counts as full.
    if(PlaceManager.NowOnPlace == Place.OpenningScene)
    {
      return;
    }

    float growthValue = CharacterInfoManager.GetGrowthValue();

    if(growthValue >= 0.999f
    && growthLevel.Value != Growth.adult)
    {
      // This takes the Growth value one above the current one, so the members must be declared in
      // stage order. Adult is excluded here, so baby gives child and child gives adult.
      Growth nextGrowth = growthLevel.Value + 1;

      Debug.Log("check plus growth ================== " + nextGrowth);
      // The level itself does not change here. The library entry and the evolution count are
      // written now, and GrowthUp runs later on the effect's white-out.
      RevolutionEffect.PlayRevolutionEffect();
      LibraryInfoManager.SetState(characterId, nextGrowth, true);
      SaveData.SaveEvolutionCount(SaveData.GetEvolutionCount() + 1);
    }
    else 
    if(growthValue >= 0.999f
    && growthLevel.Value == Growth.adult)
    {
      TextEffectCheck();
    }
  }
  private void TextEffectCheck()
  {
    // This returns early once AskShare has saved the share flag for the room, so the message
    // appears only once per room.
    if(SaveData.IsSavedShareOnAdultMax(MainRoom.NowMainRoomNo))
    {
      return;
    }

    // If a line is still animating, the serif area switches to Long mode and the completion
    // message waits for a tap on the text. Otherwise it is shown at once.
    if(SerifAreaUI.IsPlaingEffect)
    {
      SerifAreaUI.ChangeSerifMode(SerifMode.Long);
      SerifAreaUI.AddOnTapSerifAreaAction(OnCompleateGrowth);
    }
    else
    {
      OnCompleateGrowth();
    }
  }

  void OnCompleateGrowth()
  {
    // Clearing all tap actions also removes this method when a tap called it. Then AskShare is set
    // to run when the serif area hides, and a screen capture is set to run when the text effect
    // finishes.
    SerifAreaUI.AllRemoveOnTapTextArea();
    SerifAreaUI.AddOnHideUI(AskShare);
    SerifAreaUI.Current.SetOnFinishTextEffect(CentralManager.GameCapture.Capture);

    string feelingText = string.Empty;
    string charactorName  = characterId.EnumToString();

    // aaa and bbb are placeholders for the character's display name and the feeling text. A
    // feeling outside the three cases replaces bbb with an empty string.
    string serif = "aaaが限界まで成長し、\nbbbな性格になりました。";
    switch(CharacterInfoManager.GetFeeling(MainRoom.NowMainRoomNo))
    {
      case FeelingTpye.like:
        feelingText = "デレ";
        break;
      
      case FeelingTpye.soso:
        feelingText = "普通";
        break;
      
      case FeelingTpye.cry:
        feelingText = "ツン";
        break;
    }
    string showSerif                                      = serif.Replace("aaa", charactorName).Replace("bbb", feelingText);
    SerifAreaUI.ShowSerifText(showSerif, SerifMode.Once);
    SerifAreaUI.ChangeSerifMode(SerifMode.Once);
  }

  void AskShare()
  {
    // The flag is saved before the window opens, so TextEffectCheck never repeats the message for
    // this room, even if the player declines.
    SaveData.SaveSharedAdultMax(MainRoom.NowMainRoomNo, true);
    SerifAreaUI.Current.RemoveOnFinishTextEffect(CentralManager.GameCapture.Capture);

    string charactorName  = characterId.EnumToString();
    string windowMessage  = charactorName + "が限界まで成長したことを、\n皆に知らせますか？";
    string shareText      = charactorName + "が成長しきったよ！！";

    InfomationWindow.ShowWindow(WindowMode.choose);
    InfomationWindow.SetText(windowMessage);
    InfomationWindow.AddOnPushYesButtonAction(() =>
    {
      CentralManager.Social.ShareAnyTextAndMostNearImage(shareText);
    });

    // AskShare removes itself from the hide event, so the prompt runs once per completion message.
    SerifAreaUI.RemoveOnHideUI(AskShare);
  }

  protected override void GrowthUp()
  {
    Growth nextGrowth = Growth.none;
    // Only baby and child have a next stage. From adult or none, the level becomes Growth.none.
    switch(growthLevel.Value)
    {
      case Growth.baby:
        nextGrowth = Growth.child;
        break;

      case Growth.child:
        nextGrowth = Growth.adult;
        break;
    }

    growthLevel.Value = nextGrowth;
    CharacterInfoManager.SetGrowthLevel(MainRoom.NowMainRoomNo, nextGrowth);
    // The room's growth value goes back to 0, so the gauge starts the new stage empty.
    CharacterInfoManager.SetGrowthValue(MainRoom.NowMainRoomNo, 0f);
  }

  /// <summary>
  /// Soso, and any feeling other than like or cry, falls back to normallySerif.
  /// </summary>
  IGetSerifable GetSerifType(FeelingTpye _feeling)
  {
    switch(_feeling)
    {
      case FeelingTpye.like:
        return happySerif;
      
      case FeelingTpye.cry:
        return sadSerif;
    }

    return normallySerif;
  }
}
