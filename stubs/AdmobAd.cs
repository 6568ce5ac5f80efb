/*
 * Stands in for the AdMob plug-in, which is not rebuilt: no network and nothing shown. It keeps
 * whether an interstitial is loaded and how many were shown, so that a run can see them.
 */
public class AdmobAd {
	static readonly AdmobAd instance = new AdmobAd();

	public bool isInterstitialLoaded;
	public int interstitialsShown;

	public static AdmobAd Instance() {
		return instance;
	}

	// The flag is the plug-in's own; the stand-in has no use for it.
	public void LoadInterstitialAd(bool flag) {
		isInterstitialLoaded = true;
	}

	// A loaded interstitial is shown once; loading another is the caller's part.
	public void ShowInterstitialAd() {
		if (!isInterstitialLoaded) return;
		isInterstitialLoaded = false;
		interstitialsShown++;
	}
}
