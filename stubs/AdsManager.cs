// Stand-in for the AdsManager ad plug-in: there is no ad service here. It keeps the settings that
// the scripts give it, and each ad it is asked to show prints one line and is counted.
using System;

public class AdsManager
{
	static AdsManager shared;
	public bool showBannerAtTop = true;
	public string admobBannerID, admobIntertitialID;
	public float testAdDelay;
	public bool testMode = true, logger = true, initialized;
	public int bannersShown, interstitialsShown;

	public static AdsManager SharedObject ()
	{
		return shared ?? (shared = new AdsManager ());
	}

	public void SetTestAdDelay (float delay)
	{
		testAdDelay = delay;
	}

	public void DisableTestMode ()
	{
		testMode = false;
	}

	public void DisableLogger ()
	{
		logger = false;
	}

	public void Initialize ()
	{
		initialized = true;
	}

	public void ShowBanner ()
	{
		bannersShown++;
		Console.WriteLine ("ad: banner at the " + (showBannerAtTop ? "top" : "bottom"));
	}

	public void ShowAdmobInterstitial ()
	{
		interstitialsShown++;
		Console.WriteLine ("ad: interstitial");
	}
}
