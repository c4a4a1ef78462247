/*
 * Shows a value as the fill of an Image; Unity clamps fillAmount to 0 through 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class ProgressBar : MonoBehaviour, ISetValueable<float> {

	/// <summary>
	/// 表示するゲージ.
	/// </summary>
	/// <value>The bar.</value>
	[SerializeField] private Image bar;

	private void Reset()
	{
		bar = GetComponent<Image>();
	}

	public void SetValue(float _value)
	{
		bar.fillAmount = _value;
	}
}
