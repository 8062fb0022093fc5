// Host-side part of the Google Mobile Ads stand-in: the ad unit id of each ad load, in order.
using System.Collections.Generic;
using GoogleMobileAds.Api;

namespace UnityEngine {
	public static partial class Host {
		public static IList<string> LoadedAdUnitIds {
			get { return BannerView.loaded.AsReadOnly(); }
		}
	}
}
