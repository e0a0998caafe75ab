// Stand-in for the Android device behind Unity's Java bridge (AndroidJavaClass, AndroidJavaObject):
// there is no device here, so each Call is recorded with its target and arguments.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        public static readonly List<(AndroidJavaObject target, string method, object[] args)> calls =
            new List<(AndroidJavaObject, string, object[])>();

        public readonly string className;

        public AndroidJavaObject(string className, params object[] args) => this.className = className;

        public void Call(string methodName, params object[] args) => calls.Add((this, methodName, args));

        public T Call<T>(string methodName, params object[] args)
        {
            Call(methodName, args);
            return default;
        }

        /// <summary>
        /// A string field gives its own name; any other field a recording object.
        /// </summary>
        public T GetStatic<T>(string fieldName) =>
            (T)(typeof(T) == typeof(string) ? fieldName : (object)new AndroidJavaObject(className + "." + fieldName));
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
