// Stand-in for Unity's Android bridge (AndroidJavaClass, AndroidJavaObject): the only call the game
// makes is the secure settings' "android_id", answered with this machine's id.
using System;
using System.IO;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        internal readonly string className;
        public AndroidJavaObject(string className) { this.className = className; }
        public T Call<T>(string method, params object[] args) { return Answer<T>(method, args); }
        /// <summary>
        /// Dispose releases nothing here, while Unity's AndroidJavaObject frees its Java reference.
        /// </summary>
        public void Dispose() { }

        internal static string DeviceId;
        internal static string MachineId()
        {
            foreach (var f in new[] { "/etc/machine-id", "/var/lib/dbus/machine-id" })
                if (File.Exists(f)) { var id = File.ReadAllText(f).Trim(); if (id.Length > 0) return id.Length > 16 ? id.Substring(0, 16) : id; }
            return Environment.MachineName;
        }

        protected T Answer<T>(string method, object[] args)
        {
            if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject(method);
            if (typeof(T) == typeof(string) && method == "getString" && args.Length == 2 && (args[1] as string) == "android_id")
                return (T)(object)(DeviceId ?? (DeviceId = MachineId()));
            // Any other call gives default(T) here, where Unity would run the Java method.
            return default(T);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
        public T GetStatic<T>(string field) { return Answer<T>(field, new object[0]); }
        public T CallStatic<T>(string method, params object[] args) { return Answer<T>(method, args); }
    }
}
