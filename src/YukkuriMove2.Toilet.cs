/*
 * Advances the yukkuri's unkoTime each time it is called and releases it at set thresholds. Timers
 * tick by Time.deltaTime, and several conditions add to unkoTime. From 550, UnkoShot fires
 * periodically. From 570, the yukkuri either gets launched (when reqCostume is set or onaraPos
 * holds a child) or does a final UnkoShot.
 */
using UnityEngine;

public partial class YukkuriMove2 : MonoBehaviour {

	void Unko() {
		// toileTarget is cleared only once toileGoTime has run out.
		if(toileGoTime>0){
			toileGoTime-=Time.deltaTime;
		}else{
			if(toileTarget!=null){
				toileTarget = null;
			}
		}
		if(onaraGamanTime>10){ //おなら我慢オーバー
			onaraGamanTime = 10;
		}
		if(reqCostume ==0 && onaraPos.childCount ==0){ //白い状態かつ乗せてないとき
			if(onaraGamanTime > 0){ //おなら我慢してる
				// While holding, unkoTime is capped at 550, which keeps it below the 570 release
				// point.
				if(unkoTime>550){
					unkoTime=550;
				}
				onaraGamanTime-=Time.deltaTime;
				if(onaraGamanTime<0){
					onaraGamanTime=0;
				}
			}else{
				onaraGamanTime = 0;
			}
		}
		// && binds tighter than ||, so this reads as (eatTime>0 && unkoTime<550) ||
		// onaraGamanTime>0 || kanjouTime<-30.
		if(eatTime>0 && unkoTime < 550 || onaraGamanTime > 0 || kanjouTime < -30)//食べてるならたまる
			unkoTime+=Time.deltaTime*1f;

		if(healthTime > 0){
			if(unkoTime<570){ //そんなにたまってないとき
				float ekimo = 1;
				// A negative kanjouTime raises ekimo. For example, kanjouTime -20 gives ekimo 21,
				// so unkoShotTime fills 21 times faster.
				if(kanjouTime<0)ekimo -= kanjouTime;
				if(unkoTime>=550){ // う～★ MAX MODE
					if(seikaku < 50||(seikaku>=50&&!inRoom)||onaraGamanTime>0||kanjouTime<-30||sutoresu>=80||seikaku>=50&&toileGoTime>3){
						unkoTime += Time.deltaTime;
					}
					if(sleepTime>490 && !iamBaby)sleepTime = Random.Range(0,400);
					if(seikaku < 50||onaraGamanTime>0||kanjouTime<-30||sutoresu>=80||seikaku>=50&&toileGoTime>3){
						// A shot fires when unkoShotTime reaches 5, and the timer then restarts at
						// a random 0–2.5.
						if(unkoShotTime >= 5){
							onaraTime*=0.5f;
							UnkoShot();
							unkoShotTime = Random.Range(0.0f,2.5f);
						}else{
							onaraTime-=Time.deltaTime*10;
							unkoShotTime += ((((Time.deltaTime*ekimo)/6)*(0.005f*(100-seikaku)))+onaraGamanTime);
						}
					}
				}else{
					if(onaraGamanTime>0){ //おなら我慢中(100%ためる)
						unkoTime+=Time.deltaTime+onaraGamanTime*Time.deltaTime*100;
					}
					if(seikaku < 50||(seikaku>=50&&!inRoom)){
						unkoTime += Time.deltaTime;
					}else if(sleepTime<490){
						if(seikaku < 50||(seikaku>=50&&!inRoom)){
							unkoTime += Time.deltaTime;
						}
					}
				}
			}else{ //う～★状態
				// reqCostume 98 does not count as wearing a costume here.
				if(reqCostume>0 && reqCostume != 98 ||  onaraPos.childCount > 0){
					onaraGamanTime += taichou/2;
					if(reqCostume>0)reqCostume = 99;
					rigidY.AddForce(
					Vector3.up * taichou*Random.Range(100,200)
					+Vector3.right * taichou*Random.Range(-200,200)
					+Vector3.forward *taichou* Random.Range(-200,200)
					);
					damageTime += 6;
					onaraTime = 0;
					KakegoeSelect();
					// unkoTime restarts at a random 0–100 rather than 0.
					unkoTime = Random.Range(0.0f,100.0f);
					yogoreTime = 20;
					if(kanjouTime >= 0){
						kanjouTime = -10;
					}else{
						kanjouTime -= 15;
					}
				}else{
					animator.SetBool("UnkoFlag",false);
					UnkoShot();
					unkoTime = 0;
				}
			}
		}
	}
}
