// Stand-in for the publisher's ads, rating and purchase plugin (not rebuilt here): each call prints
// what it would do. It answers unpaid: restorePurchases restores nothing and calls nothing back.
using UnityEngine;

public class UHMobileNative {
	public static UHMobileNative instance = new UHMobileNative ();
	public bool removedAds;

	public void hideBanner () {
		Engine.Print ("ads: banner hidden");
	}

	public void openRateUsPage () {
		Engine.Print ("ads: rate-us page opened");
	}

	public void openMoreAppsPage () {
		Engine.Print ("ads: more-apps page opened");
	}

	public void restorePurchases () {
		Engine.Print ("ads: restore purchases: nothing was bought");
	}
}
