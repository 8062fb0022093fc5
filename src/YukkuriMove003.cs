/*
 * Makes a creature hop in bursts while turning toward a sampled camera position. Update runs two
 * timers: one re-samples the camera every 5 to 10 seconds, and the other, sped up by gearSpeed,
 * fires a Rigidbody push.
 */
using UnityEngine;

public class YukkuriMove003 : MonoBehaviour
{
	//踏んでいる地面情報

	private RaycastHit hit;

	[SerializeField] LayerMask hitGround;

	private bool grounded;

	//回転時間
	private float moveTiming;

	private float maxMoveTiming = 4;

	private float targetTime; //狙いを変更するまでの時間

	//加速係数

	private float gearSpeed;

	private Vector3 targetPos;

	private Rigidbody myRigid;

	void Start()
	{
		transform.rotation = Quaternion.Euler(0, UnityEngine.Random.Range(0, 360), 0);
		myRigid = GetComponent<Rigidbody>();
		targetPos = Camera.main.transform.position;
		targetTime = UnityEngine.Random.Range(0f, 5f);
	}


	void Update()
	{
		//狙いの更新計算

		if (targetTime > 10)
		{
			// Restarting between 0 and 5 means the next re-sample comes after 5 to 10 seconds.
			targetTime = UnityEngine.Random.Range(0f, 5f);
			targetPos = Camera.main.transform.position;
		}

		else
		{
			targetTime += Time.deltaTime;
		}

		if (moveTiming > maxMoveTiming)
		{
			moveTiming = 0;
			grounded = Physics.SphereCast(transform.position, 0.3f, transform.forward * 10, out hit);
			myRigid.AddForce(Vector3.up * 80 + transform.forward * 40);
		}

		else
		{
			//加速度計算

			if (gearSpeed > 3)
			{
				gearSpeed = 0;
			}

			else
			{
				gearSpeed += Time.deltaTime * 0.2f;
			}

			moveTiming += Time.deltaTime + gearSpeed * Time.deltaTime;

			//カメラ方向へ旋回する計算

			transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(targetPos - transform.position), Time.deltaTime * 2);
		}


	}
}
