using UnityEngine;
//木とかのオブジェはカメラから30m以上離れると削除して、GCを軽くする
public class DestroyTree : MonoBehaviour {

	float timer=0;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		timer += Time.deltaTime;
		if (timer > 0.1f)
		{
			timer = 0;
			if (Vector3.Distance(transform.position, Camera.main.transform.position) > 30.0f)
			{
				Destroy(gameObject);
			}
		}
	}
}
