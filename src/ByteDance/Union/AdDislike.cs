using UnityEngine;

namespace ByteDance.Union
{
    /// <summary>
    /// 穿山甲 Android SDK 广告“不喜欢”接口。
    /// </summary>
    /// <remarks>
    /// See https://www.csjplatform.com/union/media/union/download/detail?id=9&docId=20&osType=android.
    /// </remarks>
    public sealed class AdDislike
    {
        private readonly AndroidJavaObject ad;

        /// <summary>
        /// Internal, so instances only wrap a Java dislike object created inside this assembly.
        /// </summary>
        internal AdDislike(AndroidJavaObject ad)
        {
            this.ad = ad;
        }

        /// <summary>
        /// Shows the dislike dialog.
        /// </summary>
        public void ShowDislikeDialog()
        {
            ad.Call("showDislikeDialog");
        }

        /// <summary>
        /// Registers a callback for dislike interactions.
        /// </summary>
        public void SetDislikeInteractionCallback(IDislikeInteractionListener listener)
        {
            // The listener is wrapped in a Java proxy. Its callbacks are forwarded through
            // UnityDispatcher rather than being invoked directly.
            var callback = new DislikeInteractionCallback(listener);
            ad.Call("setDislikeInteractionCallback", callback);
        }
    }
}
