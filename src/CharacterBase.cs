/*
 * Base class for a room character. It holds the character's id, its three stage objects and its
 * observable growth level. It declares the care, reaction and growth methods that a concrete
 * character must implement. Reaction turns a feeling into one of three reaction methods, and the
 * Show*Style methods choose which stage object is active.
 */
using UnityEngine;

public abstract class CharacterBase : MonoBehaviour
{
  [SerializeField] protected CharacterID  characterId;
  protected Baby  baby;
  protected Child child;
  protected Adult adult;
  /// <summary>
  /// Observable growth stage. Character attaches OnGrowEvent to its action and assigns Value to
  /// change the stage.
  /// </summary>
  protected NotificationObject<Growth>  growthLevel = new NotificationObject<Growth>();

  protected int preMainRoomNo;

  protected abstract void Initialize();
  public abstract void Eat(FoodIcon _food);
  public abstract void Play(ToyIcon _toy);
  public abstract void Get(OtherItemIcon _other);
  public abstract void AnySay(string _serif);
  public abstract void Communicate();
  public abstract void Goodbye();
  protected abstract void SpendingEnergy();

  protected abstract void OnGrowEvent(Growth _growth);
  public abstract void NormalReaction();
  public abstract void LikeRection();
  public abstract void CryReaction();

  protected abstract void OnChangeGrowthValue(float _value);
  protected abstract void GrowthUp();

  /// <summary>
  /// Each stage object is exposed both as a speech interface and as a face interface, so every
  /// stage type must implement both.
  /// </summary>
  public ITalkable          BabyTalk      { get   { return baby;  } }
  public IExpressiveable    BabyFace      { get   { return baby;  } }
  public ITalkable          ChildTalk     { get   { return child; } }
  public IExpressiveable    ChildFace     { get   { return child; } }
  public ITalkable          AdultTalk     { get   { return adult; } }
  public IExpressiveable    AdultFace     { get   { return adult; } }
  public CharacterID        CharacterId   { get   { return characterId; } }

  public virtual void SetGrowthLevel(Growth _growth)
  {
    growthLevel.Value = _growth;
  }

  /// <summary>
  /// A feeling outside the three cases triggers no reaction.
  /// </summary>
  protected virtual void Reaction(FeelingTpye _feelingTpye)
  {
    switch(_feelingTpye)
    {
      case FeelingTpye.like:
        LikeRection();
        break;
      
      case FeelingTpye.soso:
        NormalReaction();
        break;
      
      case FeelingTpye.cry:
        CryReaction();
        break;
    }
  }

  /// <summary>
  /// Each Show*Style method leaves exactly one stage object active.
  /// </summary>
  protected virtual void ShowBabyStyle()
  {
    child.gameObject.SetActive(false);
    adult.gameObject.SetActive(false);
    baby.gameObject.SetActive(true);
  }
  protected virtual void ShowChildStyle()
  {
    baby.gameObject.SetActive(false);
    child.gameObject.SetActive(true);
    adult.gameObject.SetActive(false);
  }
  protected virtual void ShowAdultStyle()
  {
    baby.gameObject.SetActive(false);
    child.gameObject.SetActive(false);
    adult.gameObject.SetActive(true);
  }
}
