// Stand-in for the ByteDance.Union (Pangle) ad SDK: AdSlot and its Builder, which hands the mapped type and orientation to Java.
using UnityEngine;

namespace ByteDance.Union
{
    public enum AdSlotType { Banner, InteractionAd, Splash, CachedSplash, Feed, RewardVideo, FullScreenVideo, DrawFeed }

    public enum AdOrientation { Vertical, Horizontal }

    public sealed class AdSlot
    {
        internal string CodeId;
        internal string RewardName;
        internal int RewardAmount;
        AdSlotType? type;
        AdOrientation? orientation;

        public sealed class Builder
        {
            readonly AdSlot slot = new AdSlot();

            public Builder SetCodeId(string codeId) { slot.CodeId = codeId; return this; }
            public Builder SetSupportDeepLink(bool support) => this;
            public Builder SetImageAcceptedSize(int width, int height) => this;
            public Builder SetExpressViewAcceptedSize(float width, float height) => this;
            public Builder SetNativeAdType(AdSlotType type) { slot.type = type; return this; }
            public Builder SetAdCount(int count) => this;
            public Builder SetRewardName(string name) { slot.RewardName = name; return this; }
            public Builder SetRewardAmount(int amount) { slot.RewardAmount = amount; return this; }
            public Builder SetUserID(string userId) => this;
            public Builder SetMediaExtra(string extra) => this;
            public Builder SetOrientation(AdOrientation orientation) { slot.orientation = orientation; return this; }

            public AdSlot Build()
            {
                var builder = new AndroidJavaObject("com.bytedance.sdk.openadsdk.AdSlot$Builder");
                builder.Call("setCodeId", slot.CodeId);
                if (slot.type != null) builder.Call("setNativeAdType", slot.type.Value.ToAndroid());
                if (slot.orientation != null) builder.Call("setOrientation", slot.orientation.Value.ToAndroid());
                builder.Call("build");
                return slot;
            }
        }
    }
}
