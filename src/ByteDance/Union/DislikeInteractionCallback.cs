/*
 * Proxy for the Java dislike callback interface: the SDK calls onSelected or onCancel, and each
 * call is forwarded to the listener given at construction.
 */
using UnityEngine;

namespace ByteDance.Union
{
    /// <summary>
    /// 穿山甲 Android SDK <code>com.bytedance.sdk.openadsdk.TTAdDislike.DislikeInteractionCallback</code>。
    /// </summary>
    internal sealed class DislikeInteractionCallback : AndroidJavaProxy
    {
        private readonly IDislikeInteractionListener listener;

        public DislikeInteractionCallback(IDislikeInteractionListener listener)
            : base("com.bytedance.sdk.openadsdk.TTAdDislike$DislikeInteractionCallback")
        {
            this.listener = listener;
        }

        /// <summary>
        /// Names and parameter types must match the Java interface, because the proxy is invoked by
        /// name; the listener runs inside a task posted through UnityDispatcher.
        /// </summary>
        public void onSelected(int position, string value)
        {
            UnityDispatcher.PostTask(() => this.listener.OnSelected(position, value));
        }

        public void onCancel()
        {
            UnityDispatcher.PostTask(() => this.listener.OnCancel());
        }
    }
}
