// Stand-in for Unity's renderers (Renderer, MeshRenderer, SkinnedMeshRenderer, SpriteRenderer),
// Material, Shader, Texture/Texture2D, Sprite and Light: state only, nothing is drawn.
// `renderer.material` / `materials` give the renderer its own copies, made once, as in Unity.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public class Renderer : Component {
		Material[] mats = new Material[0];

		public bool enabled { get; set; } = true;

		public Material sharedMaterial { get { return mats.Length > 0 ? mats[0] : null; } set { SetSlot(0, value); } }
		public Material[] sharedMaterials {
			get { return (Material[])mats.Clone(); }
			set { mats = value == null ? new Material[0] : (Material[])value.Clone(); }
		}
		public Material material { get { return Own(0); } set { SetSlot(0, value); } }
		public Material[] materials {
			get { for (int i = 0; i < mats.Length; i++) Own(i); return (Material[])mats.Clone(); }
			set { sharedMaterials = value; }
		}

		Material Own(int i) {
			if (i >= mats.Length || mats[i] == null) return null;
			if (!ReferenceEquals(mats[i].owner, this)) {
				Material m = new Material(mats[i]);
				m.name = mats[i].name + " (Instance)";
				m.owner = this;
				SetSlot(i, m);
			}
			return mats[i];
		}
		// Copy on write: a copy of this renderer may still hold the same array.
		void SetSlot(int i, Material m) {
			Material[] a = new Material[Math.Max(mats.Length, i + 1)];
			Array.Copy(mats, a, mats.Length);
			a[i] = m;
			mats = a;
		}
	}

	public class MeshRenderer : Renderer {}

	public class SkinnedMeshRenderer : Renderer {}

	public class SpriteRenderer : Renderer {
		public Sprite sprite { get; set; }
		public Color color { get; set; } = Color.white;
	}

	public class Material : Object {
		internal Renderer owner;

		public Shader shader { get; set; }
		public Color color { get; set; } = Color.white;
		public Texture mainTexture { get; set; }

		/// <summary>
		/// Copies only the name, shader, color and main texture, unlike Unity's copy constructor,
		/// which copies every property of the source material.
		/// </summary>
		public Material(Shader shader) { this.shader = shader; }
		public Material(Material source) {
			name = source.name;
			shader = source.shader;
			color = source.color;
			mainTexture = source.mainTexture;
		}
	}

	public class Shader : Object {
		static readonly Dictionary<string, Shader> found = new Dictionary<string, Shader>();

		Shader() {}

		/// <summary>
		/// Always gives a shader, creating one for any new name, unlike Unity, which returns null
		/// when no shader of that name exists.
		/// </summary>
		public static Shader Find(string name) {
			Shader s;
			if (!found.TryGetValue(name, out s)) {
				s = new Shader();
				s.name = name;
				found[name] = s;
			}
			return s;
		}
	}

	public class Texture : Object {
		public int width { get; protected set; }
		public int height { get; protected set; }
	}

	public class Texture2D : Texture {
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class Sprite : Object {
		public Texture2D texture { get; private set; }
		public Rect rect { get; private set; }
		public Rect textureRect { get { return rect; } }

		Sprite() {}

		/// <summary>
		/// The pivot is ignored here, while in Unity it sets the sprite's pivot.
		/// </summary>
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) {
			Sprite s = new Sprite();
			s.texture = texture;
			s.rect = rect;
			return s;
		}
	}

	public enum LightShadows { None, Hard, Soft }

	public class Light : Behaviour {
		public Color color { get; set; } = Color.white;
		public LightShadows shadows { get; set; }
	}
}
