using UnityEngine;

public class FrameRate : MonoBehaviour {

	// Use this for initialization
	void Awake () {
		{
			QualitySettings.vSyncCount = 0;
			Application.targetFrameRate = -1;//最大描画数指定
		}
	}
}
