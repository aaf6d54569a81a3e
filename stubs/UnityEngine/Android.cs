// Stand-in for the Unity engine: the Android bridge (AndroidJavaObject/Class/Proxy); calls are recorded and answered by EngineHost handlers.
using System;
using System.Reflection;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        readonly string className;
        public AndroidJavaObject(string className, params object[] args) { this.className = className; }

        /// <summary>
        /// No JNI here: calls, static calls and field gets and sets are all logged to
        /// EngineHost.AndroidCalls and answered by a registered handler, else null.
        /// </summary>
        object Send(string method, object[] args)
        {
            EngineHost.AndroidCalls.Add(new AndroidCall { ClassName = className, Method = method, Args = args ?? new object[0] });
            return EngineHost.android.TryGetValue((className, method), out var h) ? h(args) : null;
        }
        static T As<T>(object r)
        {
            if (r == null) return default;
            if (r is T t) return t;
            return (T)Convert.ChangeType(r, typeof(T));
        }

        public void Call(string methodName, params object[] args) => Send(methodName, args);
        public T Call<T>(string methodName, params object[] args) => As<T>(Send(methodName, args));
        public void CallStatic(string methodName, params object[] args) => Send(methodName, args);
        public T CallStatic<T>(string methodName, params object[] args) => As<T>(Send(methodName, args));
        public T GetStatic<T>(string fieldName) => As<T>(Send(fieldName, new object[0]));
        public void SetStatic<T>(string fieldName, T val) => Send(fieldName, new object[] { val });
        /// <summary>
        /// Frees nothing, unlike Unity, which releases the Java reference.
        /// </summary>
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }

    public class AndroidJavaProxy
    {
        public AndroidJavaProxy(string javaInterface) { }

        public virtual object Invoke(string methodName, params object[] args)
        {
            args ??= new object[0];
            foreach (var m in GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                if (m.Name == methodName && m.GetParameters().Length == args.Length) return m.Invoke(this, args);
            throw new Exception("No such proxy method: " + methodName);
        }
    }
}
