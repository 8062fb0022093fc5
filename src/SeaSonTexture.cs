/*
 * Maps the month from YukkuriSpawn to one of seven season sets, swaps the terrain's splat textures
 * and each material's main texture to that set, then destroys its own object. Each new instance
 * applies the season once, so it can be spawned again whenever the month changes.
 */
using UnityEngine;

public class SeaSonTexture : MonoBehaviour {

	/// <summary>
	/// Working copy of the terrain's splat layers, edited and then written back; only filled when
	/// spring has entries.
	/// </summary>
	SplatPrototype[] spl;
	/// <summary>
	/// Season 1 to 7; it stays 0 for a month outside 1 to 12, and then ChangeTexture changes
	/// nothing.
	/// </summary>
	private int reqTex;
	//地形テクスチャ
	public Texture2D[] spring;
	/// <summary>
	/// Each terrain set is written into spl by index, so it may not have more entries than the
	/// terrain has splat layers.
	/// </summary>
	public Texture2D[] sakura;
	public Texture2D[] summer;
	public Texture2D[] autum;
	public Texture2D[] cold;
	public Texture2D[] winter;
	public Texture2D[] earySpring;
	//オブジェクトテクスチャ
	public Material[] mat;
	/// <summary>
	/// matX[i] goes to mat[i], so each of these arrays needs at least mat.Length entries.
	/// </summary>
	public Texture2D[] matSpring;
	public Texture2D[] matSakura;
	public Texture2D[] matSummer;
	public Texture2D[] matAutum;
	public Texture2D[] matCold;
	public Texture2D[] matWinter;
	public Texture2D[] matEarySpring;

	void Start () {
		//地形テクスチャ取得
		if (spring.Length > 0) {
			// An empty spring array acts as the switch that skips all terrain work in every
			// season, leaving spl null.
			spl = Terrain.activeTerrain.terrainData.splatPrototypes;
		}
		//オブジェクトテクスチャ取得
		int month = Camera.main.GetComponent<YukkuriSpawn>().month;
		// Months map to sets: 3, 5 and 6 spring; 4 cherry blossom; 7 and 8 summer; 9 and 10
		// autumn; 11 early cold; 12 and 1 winter; 2 early spring.
		if(month == 3 || month == 5 || month == 6) {
			reqTex = 1;
		} else if (month == 4) {
			reqTex = 2;
		} else if (month == 7 || month == 8) {
			reqTex = 3;
		} else if (month == 9 || month == 10) {
			reqTex = 4;
		} else if (month == 11) {
			reqTex = 5;
		} else if (month == 12 || month == 1) {
			reqTex = 6;
		} else if (month == 2) {
			reqTex = 7;
		}
		ChangeTexture();
		// Destroying the object straight after the change makes each instance a one-shot.
		Destroy(gameObject);
	}
	
	void Update () {
	
	}
	void ChangeTexture () {
		// Every branch saves a layer's tileSize and tileOffset before swapping its texture and
		// writes them back after, so each layer ends with its original tiling.
		Vector2 tileSize = new Vector2(0,0);
		Vector2 tileOffset = new Vector2(0,0);
		if(reqTex == 1) {//春
			if (spring.Length > 0) {
				for(int i = 0; i < spring.Length; i++) {
					tileSize = spl[i].tileSize;
					tileOffset = spl[i].tileOffset;
					spl[i].texture = spring[i];
					spl[i].tileSize = tileSize;
					spl[i].tileOffset = tileOffset;
				}
			}
			for(int i = 0; i < mat.Length; i++) {
				mat[i].mainTexture = matSpring[i];
			}
		} else if(reqTex == 2) {//桜
			if (spring.Length > 0) {
				for(int i = 0; i < sakura.Length; i++) {
					tileSize = spl[i].tileSize;
					tileOffset = spl[i].tileOffset;
					spl[i].texture = sakura[i];
					spl[i].tileSize = tileSize;
					spl[i].tileOffset = tileOffset;
				}
			}
			for(int i = 0; i < mat.Length; i++) {
				mat[i].mainTexture = matSakura[i];
			}
		} else if(reqTex == 3) {//夏
			if (spring.Length > 0) {
				for(int i = 0; i < summer.Length; i++) {
					tileSize = spl[i].tileSize;
					tileOffset = spl[i].tileOffset;
					spl[i].texture = summer[i];
					spl[i].tileSize = tileSize;
					spl[i].tileOffset = tileOffset;
				}
			}
			for(int i = 0; i < mat.Length; i++) {
				mat[i].mainTexture = matSummer[i];
			}
		} else if(reqTex == 4) {//秋
			if (spring.Length > 0) {
				for(int i = 0; i < autum.Length; i++) {
					tileSize = spl[i].tileSize;
					tileOffset = spl[i].tileOffset;
					spl[i].texture = autum[i];
					spl[i].tileSize = tileSize;
					spl[i].tileOffset = tileOffset;
				}
			}
			for(int i = 0; i < mat.Length; i++) {
				mat[i].mainTexture = matAutum[i];
			}
		} else if(reqTex == 5) {//初冬
			if (spring.Length > 0) {
				for(int i = 0; i < cold.Length; i++) {
					tileSize = spl[i].tileSize;
					tileOffset = spl[i].tileOffset;
					spl[i].texture = cold[i];
					spl[i].tileSize = tileSize;
					spl[i].tileOffset = tileOffset;
				}
			}
			for(int i = 0; i < mat.Length; i++) {
				mat[i].mainTexture = matCold[i];
			}
		} else if(reqTex == 6) {//冬
			if (spring.Length > 0) {
				for(int i = 0; i < winter.Length; i++) {
					tileSize = spl[i].tileSize;
					tileOffset = spl[i].tileOffset;
					spl[i].texture = winter[i];
					spl[i].tileSize = tileSize;
					spl[i].tileOffset = tileOffset;
				}
			}
			for(int i = 0; i < mat.Length; i++) {
				mat[i].mainTexture = matWinter[i];
			}
		} else if(reqTex == 7) {//早春
			if (spring.Length > 0) {
				for(int i = 0; i < earySpring.Length; i++) {
					tileSize = spl[i].tileSize;
					tileOffset = spl[i].tileOffset;
					spl[i].texture = earySpring[i];
					spl[i].tileSize = tileSize;
					spl[i].tileOffset = tileOffset;
				}
			}
			for(int i = 0; i < mat.Length; i++) {
				mat[i].mainTexture = matEarySpring[i];
			}
		}
		//反映
		if (spring.Length > 0) {
			// Edits to spl reach the terrain only when the whole array is assigned back here.
			Terrain.activeTerrain.terrainData.splatPrototypes = spl;
		}
	}
}
