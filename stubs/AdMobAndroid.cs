// A stand-in for the AdMob Android plug-in (no ad service here): each call prints what it did.
using System;

public enum AdMobAndroidAd { smartBanner }
public enum AdMobAdPlacement { TopCenter }

public class AdMobAndroid {

	public static void init (string adUnitId) {
		Console.WriteLine ("AdMob: init " + adUnitId);
	}

	public static void createBanner (AdMobAndroidAd type, AdMobAdPlacement placement) {
		Console.WriteLine ("AdMob: " + type + " at " + placement);
	}
}
