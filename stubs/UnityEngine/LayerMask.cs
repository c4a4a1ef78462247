// Stand-in for Unity's UnityEngine.LayerMask (headless): a layer bit mask; names are Unity's built-in layers only.
namespace UnityEngine
{
	public struct LayerMask
	{
		static readonly string[] builtIn = { "Default", "TransparentFX", "Ignore Raycast", null, "Water", "UI" };

		int m_Mask;

		public int value { get { return m_Mask; } set { m_Mask = value; } }

		public static implicit operator int(LayerMask mask) { return mask.m_Mask; }
		public static implicit operator LayerMask(int intVal) { LayerMask m; m.m_Mask = intVal; return m; }

		// -1 for a name that is not a layer, as in Unity.
		public static int NameToLayer(string layerName)
		{
			for (int i = 0; i < builtIn.Length; i++) if (builtIn[i] != null && builtIn[i] == layerName) return i;
			return -1;
		}

		public static string LayerToName(int layer) { return layer >= 0 && layer < builtIn.Length ? builtIn[layer] ?? "" : ""; }
	}
}
