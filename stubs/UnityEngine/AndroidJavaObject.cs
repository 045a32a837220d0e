// Stand-in for UnityEngine's AndroidJavaObject: there is no Android device or Java VM, so each call is
// only logged ("android Class.method(args)"). A call returning a Java object gives a new stand-in
// named after the method or field; GetStatic<string> gives the field's name (the Java constant's
// value is unknown); other results are the type's default.
using System;
using System.Globalization;
using System.Linq;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        internal readonly string className;

        public AndroidJavaObject(string className, params object[] args)
        {
            this.className = className;
            StandIn.Log("android new " + className + "(" + Args(args) + ")");
        }

        // A Java result: no constructor ran, so nothing is logged.
        internal AndroidJavaObject(string className, bool result)
        {
            this.className = className;
        }

        public void Call(string methodName, params object[] args) { Log(methodName, args); }

        public T Call<T>(string methodName, params object[] args) { Log(methodName, args); return Result<T>(methodName, false); }

        public void CallStatic(string methodName, params object[] args) { Log(methodName, args); }

        public T CallStatic<T>(string methodName, params object[] args) { Log(methodName, args); return Result<T>(methodName, false); }

        public T Get<T>(string fieldName) { StandIn.Log("android " + className + "." + fieldName); return Result<T>(fieldName, true); }

        public T GetStatic<T>(string fieldName) { return Get<T>(fieldName); }

        public void Dispose() { }

        void Log(string method, object[] args)
        {
            StandIn.Log("android " + className + "." + method + "(" + Args(args) + ")");
        }

        static T Result<T>(string name, bool field)
        {
            if (typeof(T) == typeof(AndroidJavaObject))
                return (T)(object)new AndroidJavaObject(name, true);
            if (field && typeof(T) == typeof(string))
                return (T)(object)name;
            return default(T);
        }

        static string Args(object[] args)
        {
            if (args == null)
                return "";
            return string.Join(", ", args.Select(a =>
                a is string ? "\"" + a + "\"" :
                a is AndroidJavaObject ? ((AndroidJavaObject)a).className :
                Convert.ToString(a, CultureInfo.InvariantCulture)));
        }
    }

    /// <summary>Stand-in for AndroidJavaClass: a Java class for static calls and fields, logged alike.</summary>
    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className, true) { }
    }
}
