using UnityEngine;

/// <summary>
/// Configures the shared AdsManager in Awake and shows a banner before any Start runs, then freezes
/// game time.
/// </summary>
public class PluginTest : MonoBehaviour {

	bool showingBanner = false;

	void Awake()
	{
		AdsManager ad = AdsManager.SharedObject ();

		ad.SetTestAdDelay (2.0f);
		ad.DisableTestMode ();//to show test ads, call enableTestMode, pass parameter as delay in ad appear in seconds
		ad.DisableLogger ();//to disable logs call disableLogger
		
		ad.showBannerAtTop = false;//	To show banner on top, set this flag to true;
		
		ad.admobBannerID = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";//replace with your admob admobBannerID admobIntertitialID
		ad.admobIntertitialID = "ca-app-pub-XXXXXXXXXXXXXXXX/YYYYYYYYYY";//replace with your admob admobIntertitialID
		
		ad.Initialize ();//initializes all
		ad.ShowBanner ();//to show banner call ShowBanner
		
		// Time stays frozen until something sets timeScale back; OnGui.Start sets it to 1 in the
		// gameplay scene.
		Time.timeScale = 0;
	}
}
