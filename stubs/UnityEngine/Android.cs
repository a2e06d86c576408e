/*
 * Stand-in for the phone's Java side, which does not run here: each call is printed with its class,
 * member and arguments. A call that returns a Java object returns a new stand-in named after the
 * call; a static string field gives its own name.
 */
namespace UnityEngine
{
    public class AndroidJavaObject
    {
        protected string name;

        public AndroidJavaObject(string className, params object[] args)
        {
            name = className;
        }

        public void Call(string methodName, params object[] args)
        {
            Print(methodName, args);
        }

        public T Call<T>(string methodName, params object[] args)
        {
            return Result<T>(Print(methodName, args));
        }

        protected string Print(string member, object[] args)
        {
            string call = name + "." + member + (args == null ? "" : "(" + string.Join(", ", args) + ")");
            Host.Print("Java: " + call);
            return call;
        }

        protected static T Result<T>(string call)
        {
            return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(call) : default(T);
        }

        public override string ToString()
        {
            return name;
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            return Result<T>(Print(methodName, args));
        }

        public T GetStatic<T>(string fieldName)
        {
            string field = Print(fieldName, null);
            return typeof(T) == typeof(string) ? (T)(object)fieldName : Result<T>(field);
        }
    }
}
