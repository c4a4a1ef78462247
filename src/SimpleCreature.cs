/*
 * Base for a figure with normal, smile and cry faces, where each face method shows exactly one of
 * them. In the editor, Reset fills the three fields from child Images named normal, smile and cry.
 * A later match of the same name overwrites an earlier one.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
///  顔の種類を変えられる生き物
/// </summary>
public abstract class SimpleCreature : MonoBehaviour ,IExpressiveable
{
	[SerializeField]
	protected Image normalFace;
	[SerializeField]
	protected Image smileFace;
	[SerializeField]
	protected Image cryFace;

	void Reset()
	{
		GetReference();
	}

	void GetReference()
	{
		List<Image> images = transform.GetAllChildren<Image>(true);

		for(int i = 0; i < images.Count; i++)
		{
			switch(images[i].name)
			{
			case "normal":normalFace = images[i]; break;
			case "smile": smileFace = images[i]; break;
			case "cry":    cryFace = images[i]; break;
			}
		}
	}

	public void Normally()
	{
		normalFace.SetActive(true);
		smileFace.SetActive(false);
		cryFace.SetActive(false);
	}

	public void Smile()
	{
		normalFace.SetActive(false);
		smileFace.SetActive(true);
		cryFace.SetActive(false);
	}

	public void Cry()
	{
		normalFace.SetActive(false);
		smileFace.SetActive(false);
		cryFace.SetActive(true);
	}
}
