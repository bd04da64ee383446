// Stand-in for the engine's Java bridge: AndroidJavaClass/AndroidJavaObject dispatch each call
// by method name to a C# class of the same full name (the activity stand-in beside this file).
using System;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		internal object target;

		internal AndroidJavaObject(object target) { this.target = target; }

		object Invoke(string methodName, object[] args)
		{
			args = args ?? new object[] { null };
			MethodInfo m = target.GetType().GetMethods().First(x => x.Name == methodName && x.GetParameters().Length == args.Length);
			ParameterInfo[] ps = m.GetParameters();
			object[] converted = args.Select((a, i) => a == null ? null : Convert.ChangeType(a, ps[i].ParameterType)).ToArray();
			return m.Invoke(target, converted);
		}

		public void Call(string methodName, params object[] args) { Invoke(methodName, args); }

		public T Call<T>(string methodName, params object[] args) { return (T)Invoke(methodName, args); }

		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(Type.GetType(className, true)) { }

		public T GetStatic<T>(string fieldName)
		{
			Type type = (Type)target;
			object value = type.GetField(fieldName)?.GetValue(null) ?? type.GetProperty(fieldName).GetValue(null);
			return (T)(object)new AndroidJavaObject(value);
		}
	}
}
