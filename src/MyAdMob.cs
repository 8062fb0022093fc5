/*
 * Loads one banner ad at the bottom of the screen when the component starts. It uses the ad unit
 * id in myID and adds both the simulator and the device id in myTest as test devices.
 */
using UnityEngine;
using GoogleMobileAds;
using GoogleMobileAds.Api;
using PathologicalGames;

public class MyAdMob : MonoBehaviour {

	public string e;
	public string j;
	public string myID;
	public string myTest;
	// Use this for initialization
	void Start () {
		RequestBanner();
	}
	
	
	
	private void RequestBanner()
	{
		string adUnitId = myID;
		BannerView bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.Bottom);
		// Create an ad request with the test devices.
		AdRequest request = new AdRequest.Builder().AddTestDevice(AdRequest.TestDeviceSimulator).AddTestDevice(myTest).Build();
		// Load the banner with the request.
		bannerView.LoadAd(request);
	}
}
