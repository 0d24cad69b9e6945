// Stand-ins for the outside services, which can't be had here: the ad networks (AdNetwork,
// HZInterstitialAd), the billing store (StoreScript) and the analytics (FlurryAgent). Each call
// prints what it would do; the store answers unpaid.
using System;
using UnityEngine;

public static class AdNetwork
{
	const string developerPage = "https://play.google.com/store/apps/developer?id=Callatro&hl=en";

	static void Show(string what) { Debug.Log("ad: " + what); }

	public static void loadAdNetwork() { Show("load the ad networks"); }
	public static void showAdMob() { Show("show the AdMob banner"); }
	public static void stopAdMob() { Show("stop the AdMob banner"); }
	public static void showAdMobInterstitial() { Show("show an AdMob interstitial"); }
	public static void showChartboost() { Show("show a Chartboost interstitial"); }
	public static void showLeadBoltInterstitial() { Show("show a LeadBolt interstitial"); }
	public static void showLeadBoltAlert() { Show("show a LeadBolt alert"); }
	public static string moreAppsLink() { return developerPage; }
	public static string rateUsLink() { return developerPage; }
	public static void SendFeedbackMail() { Application.OpenURL("mailto:?subject=Feedback"); }
}

public static class HZInterstitialAd
{
	public static void show() { Debug.Log("ad: show a HeyZap interstitial"); }
}

public class FlurryAgent
{
	public static readonly FlurryAgent Instance = new FlurryAgent();
	public void onEndSession() { Debug.Log("analytics: session ended"); }
}

// Billing: nothing is ever paid here, so no purchase or restore event is raised.
public class StoreScript : MonoBehaviour
{
	public event Action<string> OnSuccessfullPurchase_Event;
	public event Action<string> OnSuccessfullRestore_Event;

	public void PurchaseProduct(string productId) { Debug.Log("store: " + productId + " not paid"); }
}
