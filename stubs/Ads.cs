// Stand-ins for the ad networks' SDKs (AdMob, StartApp, LeadBolt), which can't be had here: an ad
// is loaded once requested and spent once shown; each request and show is printed and kept as an
// outside action (UnityEngine.Engine.actions).
using UnityEngine;

public class AdUnit {
	public string name;
	public bool loaded = true;

	public AdUnit(string name) {
		this.name = name;
		Engine.Action(name + " requested");
	}

	public bool IsLoaded() { return loaded; }

	public void Show() {
		if(!loaded) return;
		loaded = false;
		Engine.Action(name + " shown");
	}
}

public class GoogleMobileAdsScript : MonoBehaviour {
	public AdUnit bannerView, interstitial;
	public void RequestBanner() { bannerView = new AdUnit("AdMob banner"); }
	public void RequestInterstitial() { interstitial = new AdUnit("AdMob interstitial"); }
	public void ShowInterstitial() { interstitial.Show(); }
}

public class StartAppAds : MonoBehaviour {
	public AdUnit ad;
	public void loadAd() { ad = new AdUnit("StartApp interstitial"); }
	public bool isAdLoaded() { return ad != null && ad.IsLoaded(); }
	public void showAd() { ad.Show(); }
}

public static class LeadBoltAds {
	public static AdUnit ad;
	public static bool isLeadboltLoaded { get { return ad != null && ad.IsLoaded(); } }
	public static void initialize() { Engine.Action("LeadBolt initialized"); }
	public static void loadModuleToCache() { ad = new AdUnit("LeadBolt interstitial"); }
	public static void loadModule() { ad.Show(); }
}
