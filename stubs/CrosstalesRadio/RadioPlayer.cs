// Stand-in for the Crosstales Radio package's RadioPlayer (an internet radio): no sound, Play/Stop set isAudioPlaying.
using UnityEngine;

namespace Crosstales.Radio {
	public class RadioPlayer : MonoBehaviour {
		public bool isAudioPlaying { get; private set; }

		public void Play() {
			isAudioPlaying = true;
		}

		public void Stop() {
			isAudioPlaying = false;
		}
	}
}
