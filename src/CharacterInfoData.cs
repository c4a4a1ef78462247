/*
 * Holds one room's character state as observable values: hunger, lovery, growth value, growth
 * stage and feeling. It drains hunger and lovery over time. Running is the per-tick entry point.
 * It stops when no character stays in the room or growth is halted. Otherwise Decreasing lowers
 * hunger first, lowers lovery only once hunger is empty, and saves each change. LoveryValueChecker
 * works out the feeling from lovery after each drain and again at construction.
 */
using UnityEngine;

public class CharacterInfoData : IUpdatable
{
  NotificationObject<float> hungryValue     = new NotificationObject<float>();
  NotificationObject<float> loveryValue     = new NotificationObject<float>();
  NotificationObject<float> growthValue     = new NotificationObject<float>();
  NotificationObject<Growth> growthState    = new NotificationObject<Growth>();
  NotificationObject<FeelingTpye> feeling   = new NotificationObject<FeelingTpye>();

  /// <summary>
  /// Pauses only the drain and is separate from IsStopGrowth. It starts as true.
  /// </summary>
  bool isDecreasing                         = true;

  public CharacterInfoData(int _roomNo, CharacterID _id, float _hungryValue, float _loveryValue, float _growthValue, Growth _state, bool _stopGrowth)
  {
    RoomNo                      = _roomNo;
    StayCharacter               = _id;
    hungryValue.Value           = _hungryValue;
    loveryValue.Value           = _loveryValue;
    growthValue.Value           = _growthValue;
    growthState.Value           = _state;
    IsStopGrowth                = _stopGrowth;
    // The feeling is worked out here so that it matches the starting lovery before any tick.
    LoveryValueChecker();
  }

  public int                        RoomNo          { get; private set; }
  public CharacterID                StayCharacter   { get; set; }
  public NotificationObject<float>  HungryValue     { get { return hungryValue;   } }
  public NotificationObject<float>  LoveryValue     { get { return loveryValue;   } }
  public NotificationObject<float>  GrowthValue     { get { return growthValue;   } }
  public NotificationObject<Growth> GrowthState     { get { return growthState;   } }
  public NotificationObject<FeelingTpye> Feeling    { get { return feeling;       } }
  public bool                       IsStopGrowth    { get; private set; }


  public void Running()
  {
    if(StayCharacter == CharacterID.none)
    {
      return;
    }

    if(IsStopGrowth)
    {
      return;
    }
    Decreasing();
  }

  void Decreasing()
  {
    if(!isDecreasing)
    {
      return;
    }

    float hungry  = hungryValue.Value;
    float lovery  = LoveryValue.Value;

    // A fully grown adult no longer drains.
    bool isAlreadyMax = growthState.Value == Growth.adult
                     && growthValue.Value >= 0.999f;

    if(isAlreadyMax)
    {
      return;
    }

    // Example with a drain rate of 0.05: hunger 0.03 becomes -0.02, is clamped to 0 and saved.
    // From the next tick on, lovery drains instead.
    if(hungry > 0)
    {
      hungry        -= GameData.PerDicreasingHungryValue;
      hungry        =  Mathf.Clamp(hungry, 0, 1);
      hungryValue.Value       =  hungry;
      SaveData.SaveHungryValue(RoomNo, hungry);
    }
    else
    {
      lovery    -= GameData.PerDicreasingLoveryValue;
      lovery    =  Mathf.Clamp(lovery, 0, 1);
      loveryValue.Value   =  lovery;
      SaveData.SaveLoveryValue(RoomNo, lovery);
    }

    LoveryValueChecker();
  }

  void LoveryValueChecker()
  {
    float lovery  = loveryValue.Value;
    // The bands are: 0.33 or less is cry, 0.66 or more is like, anything between is soso. For
    // example, 0.40 gives soso and 0.70 gives like.
    if(lovery <= 0.33f)
    {
      ChangeFeeling(FeelingTpye.cry);
    }
    else
    if(lovery >= 0.66f)
    {
      ChangeFeeling(FeelingTpye.like);
    }
    else
    {
      ChangeFeeling(FeelingTpye.soso);
    }
  }

  void ChangeFeeling(FeelingTpye _tpye)
  {
    // Writes nothing to the notification object when the feeling has not changed.
    if(feeling.Value == _tpye)
    {
      return;
    }

    feeling.Value = _tpye;
  }

  public void SetActiveDecreasing(bool _value)
  {
    isDecreasing = _value;
  }

  public void SetStopGrowth(bool _value)
  {
    IsStopGrowth     = _value;
  }
}
