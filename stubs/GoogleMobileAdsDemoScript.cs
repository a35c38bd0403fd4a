// Stand-in for the rewarded-video ad script: no ad network here, so it logs and shows nothing.
using UnityEngine;

public class GoogleMobileAdsDemoScript
{
	public static GoogleMobileAdsDemoScript mee = new GoogleMobileAdsDemoScript();

	public void ShowRewardBasedVideo ()
	{
		Debug.Log("[GoogleMobileAds] rewarded video asked for; none shown");
	}
}
