/*
 * Destroys its GameObject lifetime seconds after Start, three by default.
 */
using UnityEngine;

namespace DranoRia.TurboSlicer.Examples {
	public class Fate : MonoBehaviour {
		
		public float lifetime = 3f;
		
		// Use this for initialization
		void Start () {
			Destroy(this.gameObject, lifetime);
		}
		
	}
	
}
