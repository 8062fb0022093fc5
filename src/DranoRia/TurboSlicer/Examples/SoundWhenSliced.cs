/*
 * While enabled, listens to its Sliceable's Sliced event and, if a clip is set, plays it from a
 * new GameObject at this position that is destroyed once the clip's length has passed.
 */
using UnityEngine;

namespace DranoRia.TurboSlicer.Examples {
	[RequireComponent(typeof(Sliceable))]
	public class SoundWhenSliced : MonoBehaviour {
		
		public AudioClip clip;
		
		private Sliceable sliceable;
		
		private void Awake() {
			this.sliceable = this.gameObject.GetComponent<Sliceable>();
		}
		
		protected void OnEnable() {
			// The handler is removed again in OnDisable, so a disabled component plays nothing.
			this.sliceable.Sliced += Sliceable_Sliced;
		}
		
		protected void OnDisable() {
			this.sliceable.Sliced -= Sliceable_Sliced;
		}
		
		private void Sliceable_Sliced(object sender, SliceEventArgs e) {
			if (this.clip != null) {
				GameObject new_audioSource = new GameObject();
				new_audioSource.transform.position = this.transform.position;
				
				AudioSource source = new_audioSource.AddComponent<AudioSource>();
				source.clip = this.clip;
				source.Play();
				
				Destroy(new_audioSource, clip.length);
			} 
		}
		
	}
	
}
