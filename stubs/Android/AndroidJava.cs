// Stand-in for Unity's AndroidJavaClass/AndroidJavaObject: calls the Java class of that name, here the C# stand-in
// with the same full name (com.unity3d.player.UnityPlayer, com.solvira.android.NativeAndroid), by method name.
using System;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		internal readonly object target;
		internal readonly Type type;

		internal AndroidJavaObject(object target, Type type)
		{
			this.target = target;
			this.type = type;
		}

		public void Call(string methodName, params object[] args) { Invoke(methodName, args); }
		public T Call<T>(string methodName, params object[] args) { return Wrap<T>(Invoke(methodName, args)); }

		protected object Invoke(string methodName, object[] args)
		{
			object[] values = args.Select(a => a is AndroidJavaObject o ? o.target : a).ToArray();
			BindingFlags flags = BindingFlags.Public | (target == null ? BindingFlags.Static : BindingFlags.Instance);
			MethodInfo method = type.GetMethod(methodName, flags, null, values.Select(v => v == null ? typeof(object) : v.GetType()).ToArray(), null);
			// A missing method throws MissingMethodException in this stub, unlike Unity, which
			// throws AndroidJavaException.
			if (method == null)
				throw new MissingMethodException("java.lang.NoSuchMethodError: " + type.FullName + "." + methodName + " with " + values.Length + " argument(s)");
			return method.Invoke(target, values);
		}

		protected static T Wrap<T>(object value)
		{
			if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)(value == null ? null : new AndroidJavaObject(value, value.GetType()));
			return (T)value;
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(null, Find(className)) { }

		static Type Find(string className)
		{
			Type t = typeof(AndroidJavaClass).Assembly.GetType(className);
			// An unknown class throws TypeLoadException in this stub, unlike Unity, which throws
			// AndroidJavaException.
			if (t == null) throw new TypeLoadException("java.lang.ClassNotFoundException: " + className);
			return t;
		}

		public T CallStatic<T>(string methodName, params object[] args) { return Wrap<T>(Invoke(methodName, args)); }

		public T GetStatic<T>(string fieldName)
		{
			FieldInfo field = type.GetField(fieldName, BindingFlags.Public | BindingFlags.Static);
			if (field == null) throw new MissingFieldException("java.lang.NoSuchFieldError: " + type.FullName + "." + fieldName);
			return Wrap<T>(field.GetValue(null));
		}
	}
}
