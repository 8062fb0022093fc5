/*
 * Controls the page value of the MegaBookBuilder on the object named Book. The bookMaster instance
 * turns pages with horizontal drags and snaps to whole pages on release. Other instances hide
 * their first child once the page passes myMaxPage, and page buttons jump to pageNum on click.
 */
using UnityEngine;
using UnityEngine.UI;	

public class PageCanvas : MonoBehaviour {
	public bool pageButton;
	public float pageNum;
	MegaBookBuilder mgb;
	public bool bookMaster;
	public bool canPage;
	public float myMaxPage;
	float moveTime;
	float pageTime;
	float pagePower;
	float oldPage;
	// Use this for initialization
	void Start () {
		mgb = GameObject.Find("Book").GetComponent<MegaBookBuilder>();
	}
	
	// Update is called once per frame
	void Update () {
		if (pageButton == false) {
			if (bookMaster == false) {
				if (myMaxPage < mgb.page) {
					transform.GetChild(0).gameObject.SetActive(false);
				} else {
					transform.GetChild(0).gameObject.SetActive(true);
				}
			} else {
				if (canPage == true) {
					// Pressing at a negative page rounds it, adds 0.1 and keeps the rounded value
					// as the drag base.
					if (Input.GetMouseButtonDown(0) && mgb.page < 0) {
						mgb.page = Mathf.RoundToInt(mgb.page);
						mgb.page += 0.1f;
						oldPage = mgb.page - 0.1f;
						moveTime = 0;
						pagePower = 0;
					} else if (Input.GetMouseButtonDown(0) && mgb.page >= 0) {
						mgb.page = Mathf.RoundToInt(mgb.page);
						oldPage = mgb.page;
						moveTime = 0;
						pagePower = 0;
					}
					if (Input.GetMouseButton(0)) {
						// A drag takes effect after 0.1 seconds. After that, pagePower changes
						// every 0.1 seconds by Mouse X times 0.2 and is clamped to ±1, so one drag
						// moves at most one page; e.g. Mouse X 2 adds 0.4.
						if (moveTime > 0.1f) {
							if (pageTime > 0.1f) {
								pageTime = 0f;
								pagePower += Input.GetAxis("Mouse X") * 0.2f;
								if (pagePower > 1f) {
									pagePower = 1f;
								} else if (pagePower < -1f) {
									pagePower = -1f;
								}
								// From page -1 the extra 0.1 offset is kept during the drag.
								if (oldPage == -1) {
									mgb.page = oldPage + 0.1f - pagePower;	
								} else {
									mgb.page = oldPage - pagePower;	
								}
							} else {
								pageTime += Time.deltaTime;
							}
						} else {
							moveTime += Time.deltaTime;
						}
					} else {
						// Releasing snaps to the nearest whole page, with halves rounded to the
						// even page.
						mgb.page = Mathf.RoundToInt(mgb.page);
						moveTime = 0;
						pagePower = 0;
					}
					// The page is kept between -1 and LengthSegs + 1.
					if (mgb.page < -1) {
						mgb.page = -1;
					} else if (mgb.page >  mgb.LengthSegs + 1) {
						mgb.page = mgb.LengthSegs + 1;
					}
				}
			}
		}
	}
	
	public void OnClick() {
		if (pageButton == true) {
			mgb.page = pageNum;
		} 
	}
}
