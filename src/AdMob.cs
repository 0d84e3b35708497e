using System.Collections;
using UnityEngine;
using GoogleMobileAds.Api;

public class AdMob : MonoBehaviour
{
	public string InterstitialID = "interstitial";
	public string VideoID = "rewarded-video";
	InterstitialAd interstitial;
	RewardedAd video;

	void Start()
	{
		// GameMaster and DailyGiftReturn find this object by name in later scenes.
		DontDestroyOnLoad(gameObject);
	}

	public void Req()
	{
		interstitial = new InterstitialAd(InterstitialID);
		interstitial.LoadAd(new AdRequest());
	}

	public void GameOver()
	{
		if (interstitial != null && interstitial.IsLoaded())
			interstitial.Show();
	}

	public void RequestRewardBasedVideo()
	{
		video = new RewardedAd(VideoID);
		video.OnUserEarnedReward += (sender, reward) => PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins", 0) + (int)reward.Amount);
		video.LoadAd(new AdRequest());
	}

	/// <summary>
	/// Shows the rewarded video when it has loaded; else opens the no-connection panel.
	/// </summary>
	public IEnumerator NetCheck()
	{
		if (video != null && video.IsLoaded())
			video.Show();
		else
			GameObject.Find("DailyGiftReturn").GetComponent<DailyGiftReturn>().NoVConection.SetActive(true);
		yield break;
	}
}
