// Stand-in for Unity's AudioSource and AudioClip: no sound is made. A source plays from Play()
// until its clip's length has passed in game time (Time.time, at the rate of |pitch|); a looping
// source plays until Stop(). PlayOneShot clips count as playing too.
using System;

namespace UnityEngine {
	public class AudioClip : Object {
		public int samples { get; private set; }
		public int channels { get; private set; }
		public int frequency { get; private set; }
		public float length { get { return frequency > 0 ? (float)samples / frequency : 0f; } }

		AudioClip() {}

		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) {
			AudioClip c = new AudioClip();
			c.name = name;
			c.samples = lengthSamples;
			c.channels = channels;
			c.frequency = frequency;
			return c;
		}
	}

	public class AudioSource : Behaviour {
		AudioClip clipRef;
		float pitchValue = 1f;
		bool playing;
		float position, since, oneShotsEnd = float.NegativeInfinity;

		public float volume { get; set; } = 1f;
		public bool loop { get; set; }
		public float minDistance { get; set; } = 1f;

		// A new clip stops what the source was playing.
		public AudioClip clip {
			get { return clipRef; }
			set { if (!ReferenceEquals(value, clipRef)) playing = false; clipRef = value; }
		}
		public float pitch {
			get { return pitchValue; }
			set { position = Position(); since = Time.time; pitchValue = value; }
		}
		public float time {
			get {
				if (!PlayingClip()) return 0f;
				float p = Position();
				return loop && clipRef.length > 0f ? p % clipRef.length : p;
			}
			set { position = value; since = Time.time; }
		}
		public bool isPlaying { get { return PlayingClip() || (isActiveAndEnabled && Time.time < oneShotsEnd); } }

		public void Play() {
			if (!isActiveAndEnabled) return;
			playing = true;
			position = 0f;
			since = Time.time;
		}
		public void Stop() {
			playing = false;
			oneShotsEnd = float.NegativeInfinity;
		}
		public void PlayOneShot(AudioClip clip) { PlayOneShot(clip, 1f); }
		public void PlayOneShot(AudioClip clip, float volumeScale) {
			if (clip == null || !isActiveAndEnabled || pitchValue == 0f) return;
			oneShotsEnd = Math.Max(oneShotsEnd, Time.time + clip.length / Math.Abs(pitchValue));
		}

		float Position() { return position + (Time.time - since) * Math.Abs(pitchValue); }
		bool PlayingClip() {
			if (!playing || clipRef == null || !isActiveAndEnabled) return false;
			return loop || Position() < clipRef.length;
		}
	}
}
