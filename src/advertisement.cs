/*
 * Sets FirstLoad to 0, requests an AdMob interstitial, then loads MainMenu after three seconds.
 */
using UnityEngine;
using System.Collections;

public class advertisement : MonoBehaviour {
	
	void Start ()
	{
		StartCoroutine(GoNext(3.0f));
		PlayerPrefs.SetInt ("FirstLoad", 0);
		AdmobAd.Instance().LoadInterstitialAd(true);
	}
	
	IEnumerator GoNext( float waitTime)
	{
		yield return new WaitForSeconds(waitTime);
		Application.LoadLevel("MainMenu");

	}
}
