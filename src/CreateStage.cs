/*
 * In scene 3, spawns the hill or the river prefab according to the saved subStageNum, then
 * destroys itself in every scene. Any other subStageNum spawns nothing.
 */
using UnityEngine;

public class CreateStage : MonoBehaviour {

	private int subStageNum;

	private int sceneNum;

	public GameObject hill;
	public GameObject river;

	// Use this for initialization
	void Start () {

		sceneNum=Application.loadedLevel;

		if(sceneNum==3){
			subStageNum=PlayerPrefs.GetInt("subStageNum");
			if(subStageNum==0){
				GameObject obj=Instantiate(hill)as GameObject;
				obj.transform.position=obj.transform.position;
			} else if(subStageNum==1){
				GameObject obj=Instantiate(river)as GameObject;
				obj.transform.position=obj.transform.position;
			}
		}

		Destroy(gameObject);

	}

}
