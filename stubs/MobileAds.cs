// Stand-in for the Mobile Ads plug-in (GoogleMobileAds.Api), an ad service that is not rebuilt
// here: an ad loads when asked, Show prints that it was shown, and a rewarded ad then pays its
// ad unit's set reward, 10 coins.
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest { }

    public class Reward : EventArgs
    {
        public string Type;
        public double Amount;
    }

    public class InterstitialAd
    {
        protected bool loaded;
        public InterstitialAd(string adUnitId) { }
        public void LoadAd(AdRequest request) => loaded = true;
        public bool IsLoaded() => loaded;

        public virtual void Show()
        {
            Console.WriteLine("ad shown: " + GetType().Name);
            loaded = false;
        }
    }

    public class RewardedAd : InterstitialAd
    {
        public event EventHandler<Reward> OnUserEarnedReward;
        public RewardedAd(string adUnitId) : base(adUnitId) { }

        public override void Show()
        {
            base.Show();
            OnUserEarnedReward?.Invoke(this, new Reward { Type = "Coins", Amount = 10 });
        }
    }
}
