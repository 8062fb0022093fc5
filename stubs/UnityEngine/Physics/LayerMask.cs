// Stand-in for Unity's LayerMask: a bit mask of layers that converts to and from int. A serialized
// LayerMask field starts at 0 (Nothing) until the host sets it.
namespace UnityEngine {
	public struct LayerMask {
		int m_Mask;

		public int value { get { return m_Mask; } set { m_Mask = value; } }

		public static implicit operator int(LayerMask mask) { return mask.m_Mask; }
		public static implicit operator LayerMask(int intVal) { LayerMask m; m.m_Mask = intVal; return m; }
	}
}
