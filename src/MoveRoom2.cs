/*
 * Drives the player's rigidbody from keyboard axes, on-screen axes and mouse buttons. Axis input,
 * or the left button held with the cursor still (timed by MoveOkCheck), moves along the camera's
 * view; the right button backs away; releasing everything stops or drops the body. Speed grows
 * with height above ground, and a sphere cast pushes back from nearby hand colliders.
 */
using UnityEngine;

public class MoveRoom2 : MonoBehaviour
{
	public float moveSpeed = 5.0f;
	private Vector3 moveDirection = Vector3.zero;

	float footTimeScale = 1.0f;
	public GameObject handObjL;
	public GameObject handObjR;
	public float catchTimeL;
	public float catchTimeR;
	public Vector3 localCamPos;
	Collider myColl;
	/// <summary>
	/// Not assigned in this class; at its default of 0, every mouse path is active.
	/// </summary>
	int controllType;
	[SerializeField]
	LayerMask touchLayer;
	[SerializeField]
	LayerMask handCollLayer;
	[SerializeField]
	LayerMask whatIsGround;
	[SerializeField]
	LayerMask whatIsGround02;

	bool checkStart = false;
	bool osoraFlag = false;

	Rigidbody rigidbodyP;
	public GameObject camTarget;
	bool moveOk;
	public float moveOkTime;
	Vector3 oldMousePos;
	float moveTime;

	AudioSource audioS;//フットAudio
	float footTime;

	float clicked;
	// Use this for initialization
	void Start()
	{
		myColl = GetComponent<Collider>();
		rigidbodyP = GetComponent<Rigidbody>();
		camTarget = GameObject.FindWithTag("LookMe");
		localCamPos = camTarget.transform.localPosition;

		var audioSources = GetComponents<AudioSource>();
		audioS = audioSources[0];
	}
	RaycastHit hit;
	// Update is called once per frame
	void Update()
	{
		// Sums keyboard and cross-platform values, so either source moves the player.
		float luH = Input.GetAxis("Horizontal") + UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Horizontal");
		float luV = Input.GetAxis("Vertical") + UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Vertical");
		if (controllType != 1)
		{
			MoveOkCheck();
		}
		moveDirection = Vector3.zero;



		moveTime += Time.deltaTime;
		// Movement runs once the mouse has been held still over 0.2 s, while the right button is
		// down, or whenever an axis is nonzero.
		if (moveOkTime > 0.2f && controllType != 1 || Input.GetMouseButton(1) && controllType != 1||luH !=0 || luV != 0)
		{
			if (controllType != 1 && Input.GetMouseButton(0)&& !Input.GetMouseButton(1) || luH != 0 || luV != 0)
			{
				// Slerp clamps t to 1, so the body snaps to face the camera target.
				transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(camTarget.transform.position -transform.position), 999f);
				// Velocity is rewritten only every 0.1 s, and the last value persists in between.
				if (moveTime > 0.1f)
				{
					moveTime = 0;
					if (luH != 0 || luV != 0)
					{

						if (Physics.Raycast(transform.position, Vector3.down, out hit, 3.0f, whatIsGround))
						{
							// Height plus 0.2 scales speed: standing 1 unit above ground gives
							// 1.2, so moveSpeed 5 moves at 6 per unit of axis.
							float luFootScale = transform.position.y - hit.point.y + 0.2f;
							footTimeScale = luFootScale;
							// Above 1.1 with pitch under 80 or within 270–340, the upward speed is
							// 1.2 instead of 0.1.
							if (luFootScale > 1.1f && transform.eulerAngles.x < 80 || luFootScale > 1.1f && transform.eulerAngles.x <= 340 && transform.eulerAngles.x >= 270)
							{
								moveDirection = Camera.main.transform.forward * (moveSpeed * luFootScale) * luV + transform.right * (moveSpeed * luFootScale) * luH + Vector3.up * 1 + Vector3.up * 0.2f;

							}
							else
							{
								moveDirection = Camera.main.transform.forward * (moveSpeed * luFootScale) * luV + transform.right * (moveSpeed * luFootScale) * luH + Vector3.up * 0.1f;

							}
						}
						else
						{
							// With no ground within 3 units, horizontal speed uses a fixed 1.5
							// factor and the body falls at twice moveSpeed.
							moveDirection = Camera.main.transform.forward *(moveSpeed*1.5f) * luV + transform.right * (moveSpeed * 1.5f) * luH + Vector3.down * (moveSpeed* 2);

						}
					}
					else
					{
						if (Physics.Raycast(transform.position, Vector3.down, out hit, 3.0f, whatIsGround))
						{
							float luFootScale = transform.position.y - hit.point.y + 0.2f;
							footTimeScale = luFootScale;
							if (luFootScale > 1.1f && transform.eulerAngles.x < 80 || luFootScale > 1.1f && transform.eulerAngles.x <= 340 && transform.eulerAngles.x >= 270)
							{
								moveDirection = Camera.main.transform.forward * (moveSpeed * luFootScale) + Vector3.up * 1 + Vector3.up * 0.2f;
							}
							else
							{
								moveDirection = Camera.main.transform.forward * (moveSpeed * luFootScale) + Vector3.up * 0.1f;
							}
						}
						else
						{
							moveDirection = Camera.main.transform.forward * (moveSpeed * 1.5f) + Vector3.down * (moveSpeed * 2);
						}

					}


					rigidbodyP.velocity = moveDirection;
				}
			}
			else if(controllType !=1 && Input.GetMouseButton(1))
			{
				transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(camTarget.transform.position - transform.position), 999f);
				if (moveTime > 0.1f)
				{
					moveTime = 0;

					if (Physics.Raycast(transform.position, Vector3.down, out hit, 3.0f, whatIsGround))
					{
						float luFootScale = transform.position.y - hit.point.y + 0.2f;
						footTimeScale = luFootScale;
						if (luFootScale > 1.1f && transform.eulerAngles.x < 80|| luFootScale > 1.1f && transform.eulerAngles.x <= 340 && transform.eulerAngles.x >= 270)
						{
							// Same rule as forward motion, but along the reversed camera forward.
							moveDirection = -Camera.main.transform.forward * (moveSpeed * luFootScale) + Vector3.up * 1 + Vector3.up * 0.2f;
						}
						else
						{
							moveDirection = -Camera.main.transform.forward * (moveSpeed * luFootScale) + Vector3.up * 0.1f;
						}
											
					}
					else
					{
						moveDirection = -Camera.main.transform.forward * (moveSpeed * 1.5f) + Vector3.down * (moveSpeed * 2);
					}

					rigidbodyP.velocity = moveDirection;
				}

			}
		}

		// With no button and no axis input, the body stops if ground lies within 3 units and
		// otherwise falls at 8.
		if (controllType !=1 &&!Input.GetMouseButton(0) && !Input.GetMouseButton(1) && luH == 0 && luV == 0 || controllType == 1 && luH == 0 && luV == 0)
		{

			footTime = 0;
			if (Physics.Raycast(transform.position, Vector3.down, 3.0f, whatIsGround))
			{

				rigidbodyP.velocity = new Vector3(0, 0, 0);
			}
			else
			{
				rigidbodyP.velocity = new Vector3(0, -8, 0);
			}

		}



		// Runs last, so a hit overrides any velocity set above with a slow backward push.
		if (Physics.SphereCast(Camera.main.transform.position, 0.1f, transform.forward, out hit, 0.6f, handCollLayer))
		{
			rigidbodyP.velocity = -transform.forward * 1.0f;
		}
	}

	public void Clicked()
	{
		clicked = 0.5f;
	}

	/// <summary>
	/// Times a mouse button held with the cursor unmoved: the value grows while still, resets if
	/// the cursor moves before 0.2 s, is clamped to 0–0.35 and returns to 0 on release.
	/// </summary>
	void MoveOkCheck()
	{
		if (!osoraFlag)
		{
			if (checkStart)
			{
				if (Input.GetMouseButtonDown(0) || Input.GetMouseButtonDown(1))
				{
					oldMousePos = Input.mousePosition;
				}
				if (Input.GetMouseButton(0) && oldMousePos == Input.mousePosition || Input.GetMouseButton(1) && oldMousePos == Input.mousePosition)
				{
					moveOkTime += Time.deltaTime;
				}
				else if (moveOkTime < 0.2f)
				{
					moveOkTime = 0;
				}
				else if (!Input.GetMouseButton(0) && !Input.GetMouseButton(1))
				{
					moveOkTime -= Time.deltaTime;
				}

				oldMousePos = Input.mousePosition;
				if (moveOkTime > 0.35f)
				{
					moveOkTime = 0.35f;
				}
				if (moveOkTime < 0)
				{
					moveOkTime = 0;
				}
			}
			else
			{
				// Tracking begins only after a fresh press, so a button already down does not
				// count.
				if (Input.GetMouseButtonDown(0) || Input.GetMouseButtonDown(1))
				{
					checkStart = true;
				}
			}



			if (Input.GetMouseButtonUp(0) || Input.GetMouseButtonUp(1))
			{
				moveOkTime = 0;
			}
		}
		else
		{
			// When osoraFlag is set, tracking stops until the next press.
			checkStart = false;
			moveOk = false;
		}
	}

}
