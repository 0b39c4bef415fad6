// Stand-in for the game's ad script and the ad networks behind it (AdMob, Unity Ads, Heyzap), which are not
// rebuilt: an interstitial ad asked for is only printed.
using UnityEngine;

public class ads_code : MonoBehaviour
{
	public static ads_code instance;

	void Awake()
	{
		instance = this;
	}

	public void AdMob_Unity_Heyzap()
	{
		Debug.Log("ad: interstitial asked for");
	}
}
