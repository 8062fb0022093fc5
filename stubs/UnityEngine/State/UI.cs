// Stand-in for Unity's uGUI (UnityEngine.UI Graphic, MaskableGraphic, Text, Image, Selectable,
// Button, Toggle, InputField; UnityEngine.Canvas; UnityEngine.EventSystems.UIBehaviour): state
// only, nothing is laid out or drawn. A Button's onClick and a Toggle's onValueChanged are called
// when the host invokes them or when isOn changes.
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.EventSystems {
	public class UIBehaviour : MonoBehaviour {}
}

namespace UnityEngine {
	public sealed class Canvas : Behaviour {
		public Camera worldCamera { get; set; }
	}
}

namespace UnityEngine.UI {
	public enum CanvasUpdate { Prelayout, Layout, PostLayout, PreRender, LatePreRender, MaxUpdateValue }

	public class Graphic : UIBehaviour {
		public virtual Color color { get; set; } = Color.white;

		public virtual bool Raycast(Vector2 sp, Camera eventCamera) { return isActiveAndEnabled; }
		public virtual void Rebuild(CanvasUpdate update) {}
	}

	public class MaskableGraphic : Graphic {}

	public class Text : MaskableGraphic {
		public virtual string text { get; set; } = "";
	}

	public class Image : MaskableGraphic {
		public Sprite sprite { get; set; }
	}

	public class Selectable : UIBehaviour {}

	public class Button : Selectable {
		public class ButtonClickedEvent : UnityEvent {}

		// Get-only (readonly): a copy made by Instantiate gets its own listeners.
		public ButtonClickedEvent onClick { get; } = new ButtonClickedEvent();
	}

	public class Toggle : Selectable {
		public class ToggleEvent : UnityEvent<bool> {}

		bool on;

		public ToggleEvent onValueChanged { get; } = new ToggleEvent();
		public bool isOn {
			get { return on; }
			set { if (on == value) return; on = value; onValueChanged.Invoke(value); }
		}
	}

	public class InputField : Selectable {
		public string text { get; set; } = "";
	}
}
