// Stand-in for UnityEngine's Android JNI bridge (there is no Java VM here). Java classes are looked
// up in a small registry of stand-in classes (stubs/Java); an unknown class throws, as on a device
// without it. Members are called by name through reflection.
using System;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public sealed class AndroidJavaException : Exception
    {
        public AndroidJavaException(string message) : base(message) { }
    }

    public static class AndroidJNIHelper
    {
        public static bool debug;
    }

    // Marks a stand-in Java class with its Java name (a full name, or a simple name for the game's own classes).
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class JavaClassAttribute : Attribute
    {
        public readonly string name;
        public JavaClassAttribute(string name) { this.name = name; }
    }

    public class AndroidJavaObject : IDisposable
    {
        internal readonly Type javaClass;
        internal readonly object instance;

        public AndroidJavaObject(string className, params object[] args)
        {
            javaClass = FindClass(className);
            instance = Activator.CreateInstance(javaClass, Unwrap(args));
        }

        internal AndroidJavaObject(Type javaClass, object instance)
        {
            this.javaClass = javaClass;
            this.instance = instance;
        }

        internal static Type FindClass(string className)
        {
            string simple = className.Substring(className.LastIndexOf('.') + 1);
            Type found = typeof(JavaClassAttribute).Assembly.GetTypes().FirstOrDefault(t =>
            {
                JavaClassAttribute a = t.GetCustomAttribute<JavaClassAttribute>();
                return a != null && (a.name == className || (!a.name.Contains('.') && a.name == simple));
            });
            if (found == null) throw new AndroidJavaException("java.lang.ClassNotFoundException: " + className);
            return found;
        }

        internal static object[] Unwrap(object[] args)
        {
            return (args ?? new object[0]).Select(a => a is AndroidJavaObject o ? o.instance : a).ToArray();
        }

        object Invoke(bool isStatic, string methodName, object[] args)
        {
            object[] values = Unwrap(args);
            // Overloads are chosen here by name and argument count only, taking the first match;
            // Unity's JNI call picks the Java method by a signature built from the argument types.
            MethodInfo method = javaClass.GetMethods(BindingFlags.Public | (isStatic ? BindingFlags.Static : BindingFlags.Instance))
                .FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length == values.Length);
            if (method == null) throw new AndroidJavaException("java.lang.NoSuchMethodError: " + methodName);
            return Wrap(method.Invoke(isStatic ? null : instance, values));
        }

        static object Wrap(object value)
        {
            return value != null && value.GetType().GetCustomAttribute<JavaClassAttribute>() != null ? new AndroidJavaObject(value.GetType(), value) : value;
        }

        public void Call(string methodName, params object[] args) { Invoke(false, methodName, args); }
        public T Call<T>(string methodName, params object[] args) { return (T)Invoke(false, methodName, args); }
        public void CallStatic(string methodName, params object[] args) { Invoke(true, methodName, args); }
        public T CallStatic<T>(string methodName, params object[] args) { return (T)Invoke(true, methodName, args); }

        public T GetStatic<T>(string fieldName)
        {
            FieldInfo field = javaClass.GetField(fieldName, BindingFlags.Public | BindingFlags.Static);
            if (field == null) throw new AndroidJavaException("java.lang.NoSuchFieldError: " + fieldName);
            return (T)Wrap(field.GetValue(null));
        }

        /// <summary>
        /// Dispose does nothing in this stub; in Unity it releases the Java object's JNI reference.
        /// </summary>
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(FindClass(className), null) { }
    }

    // A C# object that Java calls through an interface: methods are found by name on the subclass.
    public class AndroidJavaProxy
    {
        /// <summary>
        /// The interface name is ignored here; in Unity the proxy becomes a Java object of that
        /// interface when passed to Java.
        /// </summary>
        public AndroidJavaProxy(string javaInterface) { }

        public virtual object Invoke(string methodName, object[] args)
        {
            for (Type t = GetType(); t != null; t = t.BaseType)
            {
                MethodInfo method = t.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length == args.Length);
                if (method != null) return method.Invoke(this, args);
            }
            throw new AndroidJavaException("java.lang.NoSuchMethodError: " + methodName);
        }
    }
}
