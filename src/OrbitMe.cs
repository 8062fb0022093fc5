/*
 * Rotates or pans this object from drags, with eased-out inertia, and positions the main camera
 * from it. All modes run only while the Horizontal2 and Vertical2 axes are zero and youCantRotate
 * is false. thisIsRotation tilts on mouse drags, and the default mode orbits, places the camera
 * and pulls it in front of ground hits when kantsuu is set. mioroshi pans inside the minX..maxX
 * and minY..maxY box. Pitch accumulates in rotationY, and yaw is folded back into originalRotation
 * each frame. Needs MoveRoom on this object and YukkuriSpawn on the main camera.
 */
using UnityStandardAssets.CrossPlatformInput;
using UnityEngine;
using UnityStandardAssets.ImageEffects;

public class OrbitMe : MonoBehaviour
{
	/// <summary>
	/// When true, Update does nothing and the view stays frozen.
	/// </summary>
	public bool youCantRotate;
	float screenHeight;
	/// <summary>
	/// Read once in Start; 1 selects the axis-driven orbit in the default mode.
	/// </summary>
	int controllType;
	public bool thisIsRotation;
	/// <summary>
	/// Pan mode: the rotation follows height, and drags move the position within the min/max
	/// limits.
	/// </summary>
	public bool mioroshi;
	public float maxY;
	public float minY;
	public float maxX;
	public float minX;
	Quaternion mioroshiRot;
	//Boolean
	public bool kantsuu;
	/// <summary>
	/// Sideways camera offset along this object's right axis.
	/// </summary>
	public float PositionX;
	[SerializeField] private LayerMask whatIsGround;          // A mask determining what is ground to the character

	/// <summary>
	/// Counts the frames a drag has lasted. Input is only applied after a few frames (more than 3
	/// for mouse, more than 1 for axes), so short taps do not turn the view.
	/// </summary>
	int holdTimer;
	private float yaxis;
	private float xAxis;
	/// <summary>
	/// Drag speeds are set from input while dragging and eased toward zero otherwise, which gives
	/// the inertia.
	/// </summary>
	float vertSpeed;
	float horiSpeed;
	/// <summary>
	/// Accumulated pitch in degrees, kept within -maximumTilt..-minimumTilt (default -30..30).
	/// </summary>
	float rotationY;
	public float originalDistance = 2.0f;
	public float minimumTilt = -30.0f;
	public float maximumTilt = 30.0f;
	/// <summary>
	/// Base rotation that the pitch is applied on top of; its yaw is refreshed from the transform
	/// each frame so horizontal turns persist.
	/// </summary>
	public Quaternion originalRotation;
	GameObject player;
	public float rotationSpeed;
	public float lerpSpeed;
	MoveRoom mroom;
	
	void Start()
	{
		controllType = Camera.main.GetComponent<YukkuriSpawn>().controllType;
		mroom = GetComponent<MoveRoom>();
		player = GameObject.FindWithTag("Player");
		originalRotation = transform.rotation;
		mioroshiRot = transform.rotation;
		screenHeight = Screen.height;
	}
	
	void Update()
	{
		// Any input on the second stick skips all drag handling for this frame.
		if (CrossPlatformInputManager.GetAxis("Horizontal2") == 0 && CrossPlatformInputManager.GetAxis("Vertical2") == 0 && youCantRotate == false) {
			if (thisIsRotation == true) {
				// horiSpeed is set to zero here, so this mode only changes pitch.
				if (Input.GetMouseButton(0) && holdTimer > 3 && !Input.GetMouseButton(1)) {
					yaxis = -Input.GetAxis("Mouse Y");
					vertSpeed = yaxis;
					xAxis = Input.GetAxis("Mouse X");
					horiSpeed = 0;
				} else {
					// Eases toward zero by deltaTime times lerpSpeed; e.g. lerpSpeed 5 at 60 fps
					// removes about 8% per frame.
					float turnSpeed = (Time.deltaTime * lerpSpeed);
					vertSpeed = Mathf.Lerp(vertSpeed, 0, turnSpeed);
					horiSpeed = Mathf.Lerp(horiSpeed, 0, turnSpeed);
				}
				// Releasing the left button or using the right one resets the hold count, so the
				// next drag has to wait again.
				if (Input.GetMouseButtonUp(0) || Input.GetMouseButton(1) || Input.GetMouseButtonDown(1)) {
					holdTimer = 0;
				}
				
				// For example, yaxis 0.5 with rotationSpeed 4 subtracts 1.6 degrees of pitch.
				rotationY += vertSpeed * -rotationSpeed * 0.8f;
				
				rotationY = ClampAngle(rotationY, -maximumTilt, -minimumTilt);
				
				// Pitch is rebuilt from rotationY each frame rather than added to the current
				// rotation, so it cannot drift.
				Quaternion localRotation = Quaternion.AngleAxis(rotationY, Vector3.left);
				
				// Calculate the new rotation for the camera
				Quaternion newRotation = originalRotation * localRotation;
				
				// Set the camera's rotation
				transform.localRotation = newRotation;
				// Yaw is applied about world up after the pitch, and the new yaw is then copied
				// into originalRotation.
				transform.Rotate(0, horiSpeed * rotationSpeed, 0, Space.World);
				originalRotation.eulerAngles = new Vector3(originalRotation.eulerAngles.x,transform.localEulerAngles.y,originalRotation.eulerAngles.z);
				if (Input.GetMouseButton(0) && !Input.GetMouseButton(1)) {
					holdTimer++;
				}
			} else if (mioroshi == false) {
				// The axis-driven orbit runs only when controllType is 1, toyGunDontMoveTime has
				// run out and Binta is inactive; otherwise the mouse-button orbit below runs.
				if (controllType == 1 && mroom.toyGunDontMoveTime <= 0 && mroom.Binta.active == false) {
					// These locals shadow the xAxis field, which is written through this.xAxis.
					float xAxis = CrossPlatformInputManager.GetAxis("Mouse X");
					float yAxis = CrossPlatformInputManager.GetAxis("Mouse Y") * 0.4f;
					// Each frame the camera is reset to originalDistance behind in local space,
					// plus PositionX sideways. Its world position is then kept in wallDis as the
					// end point of the ground check.
					Vector3 wallDis = new Vector3(0 , 0 , -originalDistance + 0.001f);
					Camera.main.transform.localPosition = wallDis;
					Camera.main.transform.localPosition += Vector3.right * PositionX;
					wallDis = Camera.main.transform.position;
						// && binds tighter than ||, so this reads (x moved and held) or (y moved
						// and held).
						if (xAxis != 0 && holdTimer > 1 || yAxis != 0 && holdTimer > 1) {
							this.yaxis = -yAxis;
							vertSpeed = this.yaxis;
							this.xAxis = xAxis;
							horiSpeed = this.xAxis;
						} else {
							float turnSpeed = (Time.deltaTime * lerpSpeed);
							vertSpeed = Mathf.Lerp(vertSpeed, 0, turnSpeed);
							horiSpeed = Mathf.Lerp(horiSpeed, 0, turnSpeed);
						}
						// A frame with no axis movement ends the drag.
						if (xAxis == 0 && yAxis == 0) {
							holdTimer = 0;
						}
					
					float rotSpeed = rotationSpeed;
					// When osoraFlag is set, the speed is boosted by a factor chosen by screen
					// height, e.g. 1.6 for a height of 400 or less.
					if (mroom.osoraFlag == true && controllType != 0) {
						if (screenHeight <= 300) {
							rotSpeed *= 1.2f;
						} else if (screenHeight <= 400) {
							rotSpeed *= 1.6f;
						} else if (screenHeight <= 600) {
							rotSpeed *= 1.4f;
						} else if (screenHeight <= 800) {
							rotSpeed *= 1.2f;
						} else if (screenHeight <= 1000) {
							rotSpeed *= 1f;
						}
					}

					// The pitch step also scales with screen height, e.g. a 720-pixel screen
					// multiplies it by 1.4.
					if (controllType != 0) {
						if (screenHeight <= 300) {
							rotationY += vertSpeed * -rotSpeed * 0.8f;
						} else if (screenHeight <= 400) {
							rotationY += vertSpeed * -rotSpeed * 1f;
						} else if (screenHeight <= 600) {
							rotationY += vertSpeed * -rotSpeed * 1.2f;
						} else if (screenHeight <= 800) {
							rotationY += vertSpeed * -rotSpeed * 1.4f;
						} else {
							rotationY += vertSpeed * -rotSpeed * 1.5f;
						}
					} else {
						if (screenHeight <= 300) {
							rotationY += vertSpeed * -rotSpeed * 0.1f;
						} else if (screenHeight <= 400) {
							rotationY += vertSpeed * -rotSpeed * 0.3f;
						} else if (screenHeight <= 600) {
							rotationY += vertSpeed * -rotSpeed * 0.5f;
						} else if (screenHeight <= 800) {
							rotationY += vertSpeed * -rotSpeed * 0.7f;
						} else {
							rotationY += vertSpeed * -rotSpeed * 0.8f;
						}
					}

					
					rotationY = ClampAngle(rotationY, -maximumTilt, -minimumTilt);
					
					Quaternion localRotation = Quaternion.AngleAxis(rotationY, Vector3.left);
					
					// Calculate the new rotation for the camera
					Quaternion newRotation = originalRotation * localRotation;
					
					// Set the camera's rotation
					transform.localRotation = newRotation;
					// Yaw uses the same boosted rotSpeed but no height factor.
					transform.Rotate(0, horiSpeed * rotSpeed, 0, Space.World);
					
					originalRotation.eulerAngles = new Vector3(originalRotation.eulerAngles.x,transform.localEulerAngles.y,originalRotation.eulerAngles.z);
				
					if (xAxis != 0 || yAxis != 0) {
						holdTimer++;
					}
					
					RaycastHit hit;
					// Casts a line from the pivot to the camera's intended spot. On a ground hit
					// the camera moves to the hit point, its local x and y are reset, and it is
					// nudged slightly toward the pivot.
					if (kantsuu == true && Physics.Linecast(transform.position , wallDis , out hit , whatIsGround)) {
						Camera.main.transform.position = hit.point;
						Camera.main.transform.localPosition = new Vector3(0 , 0.01f , Camera.main.transform.localPosition.z + 0.001f   );
					}
				} else {
					// Mouse-button orbit, with the same camera placement and ground check as the
					// axis version.
					Vector3 wallDis = new Vector3(0 , 0 , -originalDistance + 0.001f);
					Camera.main.transform.localPosition = wallDis;
					Camera.main.transform.localPosition += Vector3.right * PositionX;
					wallDis = Camera.main.transform.position;
						
						if (Input.GetMouseButton(0) && holdTimer > 3 && !Input.GetMouseButton(1)) {
							yaxis = -Input.GetAxis("Mouse Y");
							vertSpeed = yaxis;
							xAxis = Input.GetAxis("Mouse X");
							horiSpeed = xAxis;
						} else {
							float turnSpeed = (Time.deltaTime * lerpSpeed);
							vertSpeed = Mathf.Lerp(vertSpeed, 0, turnSpeed);
							horiSpeed = Mathf.Lerp(horiSpeed, 0, turnSpeed);
						}
						if (Input.GetMouseButtonUp(0) || Input.GetMouseButton(1) || Input.GetMouseButtonDown(1)) {
							holdTimer = 0;
						}
						
						float rotSpeed = rotationSpeed;
						// Here the osoraFlag boost is a flat 1.6, with no screen-height table.
						if (mroom.osoraFlag == true) {
							rotSpeed *= 1.6f;
						}
						rotationY += vertSpeed * -rotSpeed * 0.8f;
						
						rotationY = ClampAngle(rotationY, -maximumTilt, -minimumTilt);
						
						Quaternion localRotation = Quaternion.AngleAxis(rotationY, Vector3.left);
						
						// Calculate the new rotation for the camera
						Quaternion newRotation = originalRotation * localRotation;
						
						// Set the camera's rotation
						transform.localRotation = newRotation;
						transform.Rotate(0, horiSpeed * rotSpeed, 0, Space.World);
						originalRotation.eulerAngles = new Vector3(originalRotation.eulerAngles.x,transform.localEulerAngles.y,originalRotation.eulerAngles.z);
						if (Input.GetMouseButton(0) && !Input.GetMouseButton(1)) {
							holdTimer++;
						}
					RaycastHit hit;
					if (kantsuu == true && Physics.Linecast(transform.position , wallDis , out hit , whatIsGround)) {
						Camera.main.transform.position = hit.point;
						Camera.main.transform.localPosition = new Vector3(0 , 0.01f , Camera.main.transform.localPosition.z + 0.001f);
					}
				}
			} else {
				// Pitch follows height: each unit of y adds 40 degrees, e.g. y 0.5 tilts 20
				// degrees.
				transform.rotation = Quaternion.Euler(transform.position.y * 40,0,0);
				if (Input.GetMouseButton(0) && holdTimer > 3 && !Input.GetMouseButton(1)) {
					yaxis = -Input.GetAxis("Mouse Y");
					vertSpeed = yaxis;
					xAxis = Input.GetAxis("Mouse X");
					horiSpeed = xAxis;
				} else {
					float turnSpeed = (Time.deltaTime * lerpSpeed);
					vertSpeed = Mathf.Lerp(vertSpeed, 0, turnSpeed);
					horiSpeed = Mathf.Lerp(horiSpeed, 0, turnSpeed);
				}
				if (Input.GetMouseButtonUp(0) || Input.GetMouseButton(1) || Input.GetMouseButtonDown(1)) {
					holdTimer = 0;
				}
				
				// Dragging right moves left, and dragging down moves up, by 0.4 per unit of speed.
				transform.position += Vector3.right * horiSpeed * -0.4f + Vector3.up * vertSpeed * 0.4f;
				
				// Each axis is clamped on its own to the pan box.
				if (transform.position.x < minX) {
					transform.position = new Vector3(minX,transform.position.y,transform.position.z);
				}
				if (transform.position.x > maxX) {
					transform.position = new Vector3(maxX,transform.position.y,transform.position.z);
				}
				
				if (transform.position.y < minY) {
					transform.position = new Vector3(transform.position.x,minY,transform.position.z);
				}
				if (transform.position.y > maxY) {
					transform.position = new Vector3(transform.position.x,maxY,transform.position.z);
				}
				
				if (Input.GetMouseButton(0) && !Input.GetMouseButton(1)) {
					holdTimer++;
				}
			}
		}
	}

	/// <summary>
	/// Wraps the angle by 360 once if it is beyond ±360, then clamps it; e.g. 370 becomes 10, while
	/// 45 clamps to 30 with the default range.
	/// </summary>
	private static float ClampAngle (float angle, float min, float max) {
		if (angle < -360)
			angle += 360;
		if (angle > 360)
			angle -= 360;
		return Mathf.Clamp(angle, min, max);
	}
}
