// Host-side part of the color picker stand-in: the user picking a color on a picker, and the color it shows.
namespace UnityEngine {
	public static partial class Host {
		public static void PickColor(ColorPicker picker, Color color) {
			picker.Pick(color);
		}

		public static Color PickerColor(ColorPicker picker) {
			return picker.color;
		}
	}
}
