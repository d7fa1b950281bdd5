// Stand-in for the Unity engine: the Android Java bridge. There is no Java VM here: the device is this machine.
// Java objects are created and every call is recorded in Calls; a call answers the host's own facts where the
// code asks for one (locale, language, OS version, device id; no other app is installed), a notification-token request is answered with
// this device's token through UnitySendMessage, and any other call answers the default value.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        // Every call made on a Java object or class: "Class.method".
        public static readonly List<string> Calls = new List<string>();

        public readonly string className;

        public AndroidJavaObject(string className, params object[] args)
        {
            this.className = className;
        }
        protected AndroidJavaObject() { }

        public void Call(string methodName, params object[] args) { Answer(methodName, args); }
        public T Call<T>(string methodName, params object[] args) { return (T)Answer(methodName, args, typeof(T)); }
        public void CallStatic(string methodName, params object[] args) { Answer(methodName, args); }
        public T CallStatic<T>(string methodName, params object[] args) { return (T)Answer(methodName, args, typeof(T)); }
        public T Get<T>(string fieldName) { return (T)Answer(fieldName, null, typeof(T)); }
        public T GetStatic<T>(string fieldName) { return (T)Answer(fieldName, null, typeof(T)); }
        public IntPtr GetRawObject() { return IntPtr.Zero; }
        public void Dispose() { }

        object Answer(string member, object[] args, Type type = null)
        {
            Calls.Add(className + "." + member);
            CultureInfo culture = CultureInfo.CurrentCulture;
            string language = culture.TwoLetterISOLanguageName == "iv" ? "en" : culture.TwoLetterISOLanguageName;
            switch (member)
            {
                case "getLanguageCode": return language;
                case "getLocaleCode": return string.IsNullOrEmpty(culture.Name) ? "en_US" : culture.Name.Replace('-', '_');
                case "getOSVersion": return Environment.OSVersion.Version.ToString();
                case "getASID": return SystemInfo.deviceUniqueIdentifier;
                case "getLaunchIntentForPackage": return null; // no other app is installed here
                case "getNotificationTokenAsync":
                    GameObject receiver = GameObject.Find((string)args[1]);
                    if (receiver != null)
                        receiver.SendMessage((string)args[2], "token-" + SystemInfo.deviceUniqueIdentifier);
                    return null;
            }
            if (type == typeof(AndroidJavaObject))
                return new AndroidJavaObject(member);
            return type != null && type.IsValueType ? Activator.CreateInstance(type) : null;
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }

    public class AndroidJavaProxy
    {
        public readonly string javaInterface;
        public AndroidJavaProxy(string javaInterface) { this.javaInterface = javaInterface; }
    }

    public static class AndroidJNIHelper
    {
        public static ArrayType ConvertFromJNIArray<ArrayType>(IntPtr array) { return default(ArrayType); }
    }
}
