// A plain stand-in for the AdMob ad plug-in: it shows no ad, it only prints each call the game makes.
using UnityEngine;

public class AdmobAd {
	public enum BannerAdType { SmartBanner }
	public enum AdLayout { Bottom }

	static readonly AdmobAd instance = new AdmobAd();

	public static AdmobAd Instance() { return instance; }

	public void LoadBannerAd(BannerAdType type, AdLayout layout) { Engine.Print("ad: banner loaded"); }
	public void ShowBannerAd() { Engine.Print("ad: banner shown"); }
	public void HideBannerAd() { Engine.Print("ad: banner hidden"); }
	public void LoadInterstitialAd(bool show) { Engine.Print("ad: interstitial loaded"); }
	public void ShowInterstitialAd() { Engine.Print("ad: interstitial shown"); }
}
