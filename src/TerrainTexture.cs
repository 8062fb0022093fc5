/*
 * Rain-and-soil sandbox on the active terrain: holding the mouse starts rain and builds
 * groundPower, each 10 points moving the soil one subLevel, six subLevels making one groundLevel,
 * while deep water or no rain wears it back down. Each change shows groundTextures[subLevel] on
 * splat layer 5 minus groundLevel, and the water object's width tracks groundLevel and its depth
 * waterPower.
 */
using UnityEngine;

public class TerrainTexture : MonoBehaviour {

	public int groundLevel;
	public int subLevel;
	public float groundPower;
	public Texture2D[] groundTextures;
	private SplatPrototype[] spl;
	public GameObject waterObj;
	public float waterPower;
	public GameObject rainObj;
	private GameObject rain;

	// Use this for initialization
	void Start () {
		// 地形テクスチャ取得
		spl = Terrain.activeTerrain.terrainData.splatPrototypes;
		// All six layers start with the first texture at offset -100, the state the code uses as
		// not shown, so the terrain needs at least six splat layers.
		spl[0].texture = groundTextures[0];
		spl[1].texture = groundTextures[0];
		spl[2].texture = groundTextures[0];
		spl[3].texture = groundTextures[0];
		spl[4].texture = groundTextures[0];
		spl[5].texture = groundTextures[0];
		// 表示無し化
		spl[0].tileOffset = new Vector2(-100,-100);
		spl[1].tileOffset = new Vector2(-100,-100);
		spl[2].tileOffset = new Vector2(-100,-100);
		spl[3].tileOffset = new Vector2(-100,-100);
		spl[4].tileOffset = new Vector2(-100,-100);
		spl[5].tileOffset = new Vector2(-100,-100);
		ChangeTexture();
	}
	
	// Update is called once per frame
	void Update () {
		if(groundLevel < 5) {
			// マウス押下で雨スタート・地盤上昇
			if(Input.GetMouseButton(0)) {
				if(rain == null) {
					rain = (GameObject)Instantiate(rainObj);
					rain.transform.position = Vector3.zero;
				}
				if(waterPower < 1.2f) {
					waterPower += Time.deltaTime*0.01f;
				}
				// Build-up slows as subLevel rises: at subLevel 3 it gains 0.7 per second, so one
				// step takes about 14 seconds of holding.
				groundPower += Time.deltaTime*(1-subLevel*0.1f);
			} else {
				if(waterPower >= 0.1f) {
					waterPower -= Time.deltaTime*0.04f;
				}
			}
			// 地殻を増やす
			if(groundPower >= 10) {
				groundPower = 0;
				subLevel++;
				if(subLevel > 5) {
					subLevel = 0;
					// At subLevel 5 a further step wraps to subLevel 0 of the next groundLevel.
					groundLevel++;
				}
				ChangeTexture();
			}
		}
		// Once waterPower reaches 0.76, the soil erodes even during rain, half a point per second,
		// 20 seconds per step.
		if(waterPower >= 0.76f) {
			// 地殻を減らす
			if(groundPower > -10) {
				groundPower -= Time.deltaTime*0.5f;
			} else {
				groundPower = 0;
				if(groundLevel == 0 && subLevel == 0) {
					subLevel = 0;
				} else {
					subLevel--;
				}
				// Going down, reaching subLevel 0 also drops a groundLevel: from level 2, sub 1
				// one step gives 1, 0 and the next 0, 0.
				if(subLevel <= 0) {
					subLevel = 0;
					groundLevel--;
					if(groundLevel <= 0) {
						groundLevel = 0;
					}
				}
				ChangeTexture();
			}
		}
		// With no rain object the soil erodes at the same rate, and this and the branch above can
		// both run in one frame.
		if(rain == null) {
			if(groundPower > -10) {
				groundPower -= Time.deltaTime*0.5f;
			} else {
				groundPower = 0;
				if(groundLevel == 0 && subLevel == 0) {
					subLevel = 0;
				} else {
					subLevel--;
				}
				if(subLevel <= 0) {
					subLevel = 0;
					groundLevel--;
					if(groundLevel <= 0) {
						groundLevel = 0;
					}
				}
				ChangeTexture();
			}
		}
		// 水位上昇
		waterObj.transform.localScale = new Vector3(6*(1+groundLevel),6*(1+groundLevel),waterPower);
	}
	void ChangeTexture () {
		// The layer index counts down, so groundLevel 0 draws on layer 5 and groundLevel 5 on
		// layer 0; groundTextures needs an entry for each subLevel 0 to 5.
		spl[5-groundLevel].texture = groundTextures[subLevel];
		spl[5-groundLevel].tileOffset = Vector2.zero;
		Terrain.activeTerrain.terrainData.splatPrototypes = spl;
	}
}
