// Stand-in for the ByteDance.Union (Pangle) ad SDK: SDK entry, AdNative loads answered at once, UnityDispatcher.
using System;
using UnityEngine;

namespace ByteDance.Union
{
    public static class SDK
    {
        public static string Version => "stand-in";

        public static AdNative CreateAdNative() => new AdNative();
    }

    public sealed class AdNative
    {
        internal AdNative() { }

        public void LoadNativeAd(AdSlot adSlot, INativeAdListener listener) =>
            listener.OnNativeAdLoad(new AndroidJavaObject("java.util.ArrayList"), new NativeAd());

        public void LoadRewardVideoAd(AdSlot adSlot, IRewardVideoAdListener listener) =>
            listener.OnRewardVideoAdLoad(new RewardVideoAd(adSlot));

        public void LoadFullScreenVideoAd(AdSlot adSlot, IFullScreenVideoAdListener listener) =>
            listener.OnFullScreenVideoAdLoad(new FullScreenVideoAd());
    }

    public static class UnityDispatcher
    {
        public static void PostTask(Action task) => task();
    }
}
