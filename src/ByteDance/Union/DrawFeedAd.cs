using UnityEngine;

namespace ByteDance.Union
{
    /// <summary>
    /// 穿山甲 Android SDK 沉浸式广告。
    /// </summary>
    /// <remarks>
    /// See https://www.csjplatform.com/union/media/union/download/detail?id=9&docId=20&osType=android.
    /// </remarks>
    public sealed class DrawFeedAd : FeedAd
    {
        internal DrawFeedAd(AndroidJavaObject ad) : base(ad)
        {
        }

        /// <summary>
        /// Forwards the flag to the Java ad object held by the FeedAd base.
        /// </summary>
        public void SetCanInterruptVideoPlay(bool support)
        {
            this.ad.Call("setCanInterruptVideoPlay", support);
        }
    }
}
