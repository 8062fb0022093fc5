// Stand-in for the Old TV filter package's image effects OLDTVScreen and OLDTVTube: behaviours with nothing to draw.
using UnityEngine;

public class OLDTVScreen : MonoBehaviour {
}

public class OLDTVTube : MonoBehaviour {
}
