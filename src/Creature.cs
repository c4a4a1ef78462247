/*
 * Base class for a stage object such as Child. It switches among three face images, keeps one
 * instance of each line strategy and turns the room's lovery into a strategy. Its interface
 * methods are empty virtuals that stages override.
 */
using UnityEngine;
using UnityEngine.UI;

using UniRx.Triggers;
using UniRx;

public class Creature : MonoBehaviour, IExpressiveable, ITalkable, IReactionable
{
  protected Image   bodyImage;
  [SerializeField] protected Image   normalFace;
  [SerializeField] protected Image   smileFace;
  [SerializeField] protected Image   cryFace;

  protected IGetSerifable     normalSerif       = new NormallySerif();
  protected IGetSerifable     loveSerif         = new HappySerif();
  protected IGetSerifable     sadSerif          = new SadSerif();

  /// <summary>
  /// Id of the character staying in the current main room, not a value stored on this object.
  /// </summary>
  protected CharacterID MyId
  {
    get
    {
      return MainRoom.NowRoomStayCharacter.CharacterId;
    }
  }

  protected virtual void Initialize()
  {
    bodyImage                  = GetComponent<Image>();
    // SetNativeSize resizes the body's rect to the pixel size of its sprite.
    bodyImage.SetNativeSize();
  }

  protected virtual void ShowNormalFace()
  {
    normalFace.gameObject.SetActive(true);
    smileFace.gameObject.SetActive(false);
    cryFace.gameObject.SetActive(false);
  }

  protected virtual void ShowSmileFace()
  {
    normalFace.gameObject.SetActive(false);
    smileFace.gameObject.SetActive(true);
    cryFace.gameObject.SetActive(false);
  }

  protected virtual void ShowCryFace()
  {
    normalFace.gameObject.SetActive(false);
    smileFace.gameObject.SetActive(false);
    cryFace.gameObject.SetActive(true);
  }

  protected IGetSerifable ChooseSerifForLoveryValue()
  {
    float lovery  = CharacterInfoManager.GetLoveryValue();

    // Below 0.33 gives sad, 0.66 or more gives happy, and anything else gives normal. The lower
    // bound is strict, so lovery of exactly 0.33 gives the normal set here while
    // CharacterInfoData's feeling is already cry.
    if(lovery < 0.33f)
    {
      return sadSerif;
    }
    else
    if(lovery >= 0.66f)
    {
      return loveSerif;
    }

    return normalSerif;
  }

  protected void ChangeExpressionForAttitude(IGetSerifable _attitude)
  {
    // The comparison is by reference, so only this object's own three strategy instances change
    // the face. Any other instance leaves the face as it is.
    if(_attitude == normalSerif)
    {
      Normally();
    }
    else
    if(_attitude == loveSerif)
    {
      Smile();
    }
    else
    if(_attitude == sadSerif)
    {
      Cry();
    }
  }

  #region IReactionable

  public virtual void Talk(IGetSerifable _getSerifable, SerifSituation _situation, int _serifNo)
  {
  }
  public virtual void ImFully()
  {
  }
  public virtual void IWontGoodBye()
  {
  }

  #endregion

  #region IExpressiveable

  public virtual void Normally()
  {
  }
  public virtual void Smile()
  {
  }
  public virtual void Cry()
  {
  }

  #endregion
  #region ITalkable

  public virtual void OnTapReaction()
  {
  }

  public virtual void ImHungry()
  {
  }

  public virtual void OnEatFood()
  {
  }

  public virtual void OnPlayToy()
  {
  }

  public virtual void OnCommunicate()
  {
  }

  public virtual void OnEatHateFood()
  {
  }

  public virtual void OnPlayHateToy()
  {
  }

  #endregion
}
