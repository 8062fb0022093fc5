/*
 * Gives the object random upward kicks every 0.1 to 0.6 seconds while its audio fades in and its
 * pitch climbs toward 1.2, dropping 0.02 per kick; it destroys itself at start when tagged Genkan
 * and CarNumber is nonzero.
 */
using UnityEngine;


public class LoadingCar : MonoBehaviour {
	
	AudioSource audioS;
	float moveTime;
	
	void Start () {
		if(PlayerPrefs.GetInt("CarNumber") != 0 && gameObject.tag == "Genkan"){
			Destroy(gameObject);
		}
		audioS = GetComponent<AudioSource>();
		audioS.pitch = 1f;
	}
	
	void Update () {
		if(audioS.volume < 1) audioS.volume += Time.deltaTime * 0.3f;
		if(audioS.pitch < 1.2f) audioS.pitch += Time.deltaTime * 0.1f;
		
		if(moveTime <= 0){
			moveTime = Random.Range(0.1f,0.6f);
			GetComponent<Rigidbody>().AddForce(0,Random.Range(30,60),0);
			audioS.pitch -= 0.02f;
		}else{
			moveTime -= Time.deltaTime;
		}
	}

}
