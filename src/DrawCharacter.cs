/*
 * A tappable character picture that switches among three face images and opens the character info
 * panel when tapped. Awake gathers the face images, and Start wires the button to OnTapCharacter.
 * FirstSay shows the character's birth line with a smile.
 */
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

using UniRx;
using UniRx.Triggers;
using System.Linq;

public class DrawCharacter : DrawCharacterBase, IDrawCharacter
{
  [SerializeField, HideInInspector] Button             button;

  /// <summary>
  /// Editor context-menu action that fills the hidden serialized button reference from this
  /// GameObject.
  /// </summary>
  [ContextMenu("Get Button Reference")]
  void GetButtonReference()
  {
    button  = GetComponent<Button>();
  }

  void Awake()
  {
    Initialize();

    // Collects every child Image, inactive ones included, and drops this object's own Image. The
    // faces that remain are in hierarchy order: index 0 is normal, 1 is smile and 2 is cry, which
    // is how the expression methods below use them. Fewer than three faces makes those methods
    // throw.
    List<Image> faceImages =  transform.GetComponentsInChildren<Image>(true)
                                  .ToList();
    faceImages.RemoveAll( t =>  t == GetComponent<Image>());
    expressiveImageList = faceImages;
  }

  void Start()
  {
    button.onClick.AddListener(OnTapCharacter);
  }

  public override void FirstSay()
  {
    string firstSerif = SerifData.GetBornSerif(characterID);

    SerifAreaUI.ShowSerifText(firstSerif, SerifMode.Once);
    OnSmileExpression();
  }

  protected override void OnCryExpression()
  {
    expressiveImageList[0].gameObject.SetActive(false);
    expressiveImageList[1].gameObject.SetActive(false);
    expressiveImageList[2].gameObject.SetActive(true);
  }

  protected override void OnNomalExpression()
  {
    expressiveImageList[0].gameObject.SetActive(true);
    expressiveImageList[1].gameObject.SetActive(false);
    expressiveImageList[2].gameObject.SetActive(false);
  }

  protected override void OnSmileExpression()
  {
    expressiveImageList[0].gameObject.SetActive(false);
    expressiveImageList[1].gameObject.SetActive(true);
    expressiveImageList[2].gameObject.SetActive(false);
  }

  public void Get()
  {
  }

  public void Charge()
  {
  }

  public void Bye()
  {
  }

  public void Comfirmation()
  {
  }

  public void OnTapCharacter()
  {
    Debug.Log("move check ========================== on tap character ");
    // Always opens the info panel at the baby stage.
    CharacterInfoUI.Current.ShowCharacterInfo(characterID, Growth.baby);
  }
}
