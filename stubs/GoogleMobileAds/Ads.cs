// Stand-in for the Google Mobile Ads package (GoogleMobileAds.Api BannerView, AdSize, AdPosition, AdRequest):
// shows nothing; each ad load is noted by its ad unit id, which the host can read (Host.LoadedAdUnitIds).
using System.Collections.Generic;

namespace GoogleMobileAds.Api {
	public class AdSize {
		public static readonly AdSize Banner = new AdSize();

		AdSize() {
		}
	}

	public enum AdPosition {
		Top,
		Bottom
	}

	public class AdRequest {
		public const string TestDeviceSimulator = "SIMULATOR";

		internal readonly List<string> testDevices = new List<string>();

		internal AdRequest() {
		}

		public class Builder {
			readonly AdRequest request = new AdRequest();

			public Builder AddTestDevice(string deviceId) {
				request.testDevices.Add(deviceId);
				return this;
			}

			public AdRequest Build() {
				return request;
			}
		}
	}

	public class BannerView {
		internal static readonly List<string> loaded = new List<string>();

		readonly string adUnitId;

		public BannerView(string adUnitId, AdSize adSize, AdPosition position) {
			this.adUnitId = adUnitId;
		}

		public void LoadAd(AdRequest request) {
			loaded.Add(adUnitId);
		}
	}
}
