// Stand-in for Unity Standard Assets' DepthOfField image effect: nothing drawn, holds focalLength.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects {
	public class DepthOfField : MonoBehaviour {
		public float focalLength;
	}
}
