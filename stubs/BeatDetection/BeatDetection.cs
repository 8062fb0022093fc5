// Stand-in for the beat detection package's BeatDetection: plain, holds the last kick/snare/hi-hat counts and the level.
using UnityEngine;

public class BeatDetection : MonoBehaviour {
	public int soundIntKick;
	public int soundIntSnare;
	public int soundIntHat;
	public float level;
}
