/*
 * A UI graphic that draws nothing but reports every raycast as a hit, giving an invisible touch
 * area.
 */
using UnityEngine;
using UnityEngine.UI;

namespace DranoRia.TurboSlicer.Examples.Oranges {
	public class PseudoGraphic : MaskableGraphic {
		
		public override bool Raycast(Vector2 sp, Camera eventCamera) { return true; }
		public override void Rebuild(CanvasUpdate update) {}
		
	}
	
}
