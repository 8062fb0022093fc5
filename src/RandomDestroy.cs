using UnityEngine;

public class RandomDestroy : MonoBehaviour {
	public bool onStart = false;

	// Use this for initialization
	void Start () {
		if(onStart && Random.Range(0,3) == 1){
			Destroy(gameObject);
		}
	}
}
