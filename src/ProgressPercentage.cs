/*
 * Shows a 0 to 1 fraction as a number of percent.
 */
using UnityEngine;
using UnityEngine.UI;

public class ProgressPercentage : MonoBehaviour, ISetValueable<float>
{

	// 割合0~1fの値をパーセンテージにして表示.
	[SerializeField] private Text percentageText;

	private void Reset()
	{
		percentageText = GetComponent<Text>();
	}

	public void SetValue(float _value)
	{
		// 0.5 becomes "50"; no rounding or percent sign is added.
		float _percentage = _value * 100;

		string _text = _percentage.ToString();
		percentageText.text = _text;
	}
}
