// Stand-in for the ByteDance.Union (Pangle) ad SDK: the ad objects; showing a video reports its whole run to the listener at once.
using UnityEngine;

namespace ByteDance.Union
{
    public sealed class RewardVideoAd
    {
        readonly AdSlot slot;
        IRewardAdInteractionListener listener;

        internal RewardVideoAd(AdSlot slot) { this.slot = slot; }

        public void SetRewardAdInteractionListener(IRewardAdInteractionListener listener) { this.listener = listener; }
        public void SetDownloadListener(IAppDownloadListener listener) { }

        public void ShowRewardVideoAd()
        {
            listener.OnAdShow();
            listener.OnVideoComplete();
            listener.OnRewardVerify(true, slot.RewardAmount, slot.RewardName);
            listener.OnAdClose();
        }
    }

    public sealed class FullScreenVideoAd
    {
        IFullScreenVideoAdInteractionListener listener;

        internal FullScreenVideoAd() { }

        public void SetFullScreenVideoAdInteractionListener(IFullScreenVideoAdInteractionListener listener) { this.listener = listener; }
        public void SetDownloadListener(IAppDownloadListener listener) { }

        public void ShowFullScreenVideoAd()
        {
            listener.OnAdShow();
            listener.OnVideoComplete();
            listener.OnAdClose();
        }
    }

    public sealed class NativeAd { internal NativeAd() { } }

    public sealed class BannerAd { internal BannerAd() { } }

    public sealed class SplashAd { internal SplashAd() { } }

    public class FeedAd
    {
        protected readonly AndroidJavaObject ad;

        internal FeedAd(AndroidJavaObject ad) { this.ad = ad; }
    }
}
