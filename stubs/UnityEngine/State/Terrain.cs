// Stand-in for Unity's Terrain, TerrainData and SplatPrototype: state only. `splatPrototypes`
// hands out copies and takes copies, so edits show only once written back, as in Unity.
using System;

namespace UnityEngine {
	public sealed class SplatPrototype {
		public Texture2D texture { get; set; }
		public Vector2 tileSize { get; set; } = new Vector2(15f, 15f);
		public Vector2 tileOffset { get; set; }

		internal SplatPrototype Copy() { return (SplatPrototype)MemberwiseClone(); }
	}

	public sealed class TerrainData : Object {
		SplatPrototype[] splats = new SplatPrototype[0];

		public SplatPrototype[] splatPrototypes {
			get { return Copy(splats); }
			set { splats = Copy(value); }
		}

		static SplatPrototype[] Copy(SplatPrototype[] a) {
			return a == null ? new SplatPrototype[0] : Array.ConvertAll(a, p => p == null ? null : p.Copy());
		}
	}

	public sealed class Terrain : Behaviour {
		public TerrainData terrainData { get; set; } = new TerrainData();

		// The last enabled terrain of the scene (in the scene's order), null if none.
		public static Terrain activeTerrain {
			get {
				Object[] all = FindObjectsOfType(typeof(Terrain));
				return all.Length > 0 ? (Terrain)all[all.Length - 1] : null;
			}
		}
	}
}
