/*
 * Event data holding a drawn line's start and end points, fixed when it is constructed.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace DranoRia.TurboSlicer.Examples.Oranges {
	
	public class LineDrawnEventArgs : EventArgs {
		
		public LineDrawnEventArgs(Vector2 start, Vector2 end) {
			this.Start = start;
			this.End = end;
		}
		
		public Vector2 Start { get; private set; }
		public Vector2 End { get; private set; }
		
	}
	
}
