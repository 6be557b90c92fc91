// Stand-in for the ad service behind SampleAd (Chartboost with AdMob): it only logs that it was asked.
using UnityEngine;

public class SampleAd : MonoBehaviour
{
	public int randNum;

	public void chartboostAdsWithAdMob()
	{
		print("SampleAd: chartboostAdsWithAdMob");
	}

	public void ShowAds(int number)
	{
		print("SampleAd: ShowAds " + number);
	}
}
