/*
 * Base for debug panels that set the list-box-selected entry to zero or maximum.
 */
using UnityEngine;

public abstract class DebugDataSetting : MonoBehaviour
{
	[SerializeField]
	protected ListBox listBox;

	public	abstract	void	OnPushToZeroButton();
	public	abstract	void	OnPushToMaxButton();
}
