/*
 * Tints every collected image white when enabled and black when disabled, so a disabled character
 * shows as a black shape.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.UI;

public class LibraryCharacter : MonoBehaviour
{
	[SerializeField] private List<Image> imageList = new List<Image>();
	
	private void Reset()
	{
		// GetComponentsInChildren also returns an Image on this object itself and on inactive
		// children.
		imageList =
			GetComponentsInChildren<Image>(true).ToList();
		
		ResetTransform();
	}
	
	public void SetEnable(bool _value)
	{
		if (_value)
		{
			SetColorForWhite();
		}
		else
		{
			SetColorForBlack();
		}
	}
	
	private void SetColorForWhite()
	{
		for (int i=0; i < imageList.Count; i++)
		{
			imageList[i].color = Color.white;
		}
	}
	
	private void SetColorForBlack()
	{
		for (int i=0; i < imageList.Count; i++)
		{
			imageList[i].color = Color.black;
		}
	}
	
	[ContextMenu("ResetTransform")]
	private void ResetTransform()
	{
		// Only the first image is moved, to (0, -2), and scaled to 0.23.
		imageList[0].rectTransform.anchoredPosition = Vector2.up * -2;
		imageList[0].rectTransform.localScale = Vector3.one * 0.23f;
	}
}
