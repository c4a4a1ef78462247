/*
 * Sends one fraction to both the bar and the percentage text, so both show the same progress.
 */
using UnityEngine;
using UnityEngine.UI;

public class ProgressBarUI : MonoBehaviour
{
	[SerializeField] private ProgressBar bar;
	[SerializeField] private ProgressPercentage percentage;
	private void Reset()
	{
		bar = GetComponentInChildren<ProgressBar>(true);
		percentage = GetComponentInChildren<ProgressPercentage>(true);
	}

	private void Start()
	{
		// なんかしらないけど勝手にUIが大きくなってしまって調整できない問題発生
		GetComponent<RectTransform>().localScale = Vector3.one;
	}

	/// <summary>
	/// Expects a fraction, such as 0.5 for half.
	/// </summary>
	public void SetPercentage(float _value)
	{
		bar.SetValue(_value);
		percentage.SetValue(_value);
	}
}
