// Stand-in for the ListBox UI asset's ListBox (headless): a picker; the host's `pick` command sets valueInt.
using UnityEngine;

public class ListBox : MonoBehaviour {
	public int valueInt;
}
