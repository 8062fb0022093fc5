// Stand-in for the MegaBook package's MegaBookBuilder (a page-turning book mesh): state only, the page shown and LengthSegs.
using UnityEngine;

public class MegaBookBuilder : MonoBehaviour {
	public float page;
	public int LengthSegs;
}
