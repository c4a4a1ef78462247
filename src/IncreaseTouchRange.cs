/*
 * A Graphic that clears its mesh, so it draws nothing yet keeps its rect as a raycast target for
 * taps.
 */
using UnityEngine;
using UnityEngine.UI;

public class IncreaseTouchRange : Graphic
	{
		protected override void OnPopulateMesh(VertexHelper vh)
			{
				base.OnPopulateMesh(vh);
				vh.Clear();
			}
	}
