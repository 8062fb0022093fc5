/*
 * Plays a random voice clip on this object's AudioSource and throws a random creature prefab out
 * from the main camera at 5 units per second.
 */
using UnityEngine;

public class YukkuriSpawn02 : MonoBehaviour
{
	public AudioClip[] audioclips;

	public GameObject[] yukkuriBody;

	// Start is called before the first frame update
	void Start()
	{

	}

	public void OnClick()
	{
		GetComponent<AudioSource>().clip = audioclips[Random.Range(0, audioclips.Length)];
		GetComponent<AudioSource>().Play();

		Vector3 spawnPos = Camera.main.transform.position + Camera.main.transform.forward * 2.5f;
		spawnPos.y = 5;


		// Both arrays must be non-empty. The creature spawns one unit ahead of the camera, 0.5 up
		// and up to 0.1 to the side.
		GameObject newObj = Instantiate(yukkuriBody[Random.Range(0, yukkuriBody.Length)], Camera.main.transform.position + Camera.main.transform.right * Random.Range(-0.1f, 0.1f) + Camera.main.transform.forward + Camera.main.transform.up * 0.5f, Camera.main.transform.rotation);
		newObj.GetComponent<Rigidbody>().velocity = Camera.main.transform.forward * 5;
		Destroy(newObj.GetComponent<YukkuriMain>().gacha.gameObject);
	}
}
