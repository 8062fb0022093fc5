// Stand-in for the Crosstales Radio package's RadioPlayer (an internet radio): no sound, Play/Stop (and PlayOnStart) set isAudioPlaying.
using UnityEngine;

namespace Crosstales.Radio {
	public class RadioPlayer : MonoBehaviour {
		public bool PlayOnStart;
		public bool isAudioPlaying { get; private set; }

		void Start() {
			if (PlayOnStart) Play();
		}

		public void Play() {
			isAudioPlaying = true;
		}

		public void Stop() {
			isAudioPlaying = false;
		}
	}
}
