/*
 * Sets the application's target frame rate once in Start, sixty by default.
 */
using UnityEngine;

namespace DranoRia.TurboSlicer.Examples {
	public class FramerateController : MonoBehaviour {
		
		public int targetFramerate = 60;
		
		// Use this for initialization
		void Start () {
			Application.targetFrameRate = targetFramerate;
		}
		
	}
	
}
