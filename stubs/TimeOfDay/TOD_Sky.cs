// Stand-in for the Time of Day package's TOD_Sky: the sky of the scene, here only its date and clock (Cycle).
using System;
using UnityEngine;

[Serializable]
public class TOD_Cycle {
	public int Year = 2000;
	public int Month = 1;
	public int Day = 1;
	public float Hour = 12f;
}

public class TOD_Sky : MonoBehaviour {
	public TOD_Cycle Cycle = new TOD_Cycle();
}
