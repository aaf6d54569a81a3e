// Stand-in for com.ootii.Messages: a small message dispatcher with delayed sends driven by frames.
using System.Collections.Generic;
using UnityEngine;

namespace com.ootii.Messages
{
    /// <summary>
    /// Keeps one multicast handler per message type. Sends with a non-positive delay run the
    /// handlers at once. Later sends wait in a list, which a lazily created runner object counts
    /// down each frame by Time.deltaTime.
    /// </summary>
    public delegate void MessageHandler(IMessage rMessage);

    public interface IMessage
    {
        object Sender { get; }
        string Type { get; }
        object Data { get; }
    }

    class Message : IMessage
    {
        public object Sender { get; set; }
        public string Type { get; set; }
        public object Data { get; set; }
        public float Delay;
    }

    public static class MessageDispatcher
    {
        static readonly Dictionary<string, MessageHandler> handlers = new Dictionary<string, MessageHandler>();
        static readonly List<Message> pending = new List<Message>();
        static MessageRunner runner;

        public static void AddListener(string rType, MessageHandler rHandler)
        {
            handlers.TryGetValue(rType, out var h);
            handlers[rType] = h + rHandler;
        }

        public static void RemoveListener(string rType, MessageHandler rHandler)
        {
            if (handlers.TryGetValue(rType, out var h)) handlers[rType] = h - rHandler;
        }

        public static void SendMessage(string rType, float rDelay = 0f) => SendMessage(null, rType, null, rDelay);

        public static void SendMessageData(string rType, object rData, float rDelay = 0f) => SendMessage(null, rType, rData, rDelay);

        public static void SendMessage(object rSender, string rType, object rData, float rDelay)
        {
            var message = new Message { Sender = rSender, Type = rType, Data = rData, Delay = rDelay };
            if (rDelay <= 0f) { Send(message); return; }
            if (runner == null)
            {
                pending.Clear();
                var go = new GameObject("MessageDispatcher");
                runner = go.AddComponent<MessageRunner>();
                Object.DontDestroyOnLoad(go);
            }
            pending.Add(message);
        }

        static void Send(Message message)
        {
            if (handlers.TryGetValue(message.Type, out var h) && h != null) h(message);
        }

        internal static void Update()
        {
            foreach (var message in pending.ToArray())
            {
                message.Delay -= Time.deltaTime;
                if (message.Delay > 0f) continue;
                pending.Remove(message);
                Send(message);
            }
        }
    }

    class MessageRunner : MonoBehaviour
    {
        void Update() => MessageDispatcher.Update();
    }
}
