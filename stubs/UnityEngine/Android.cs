// Stand-in for the Unity 4 engine: the Java bridge (AndroidJavaObject/Class record each call; the billing SDK answers).
using System;
using System.Linq;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		internal string className;

		internal AndroidJavaObject() { }

		public AndroidJavaObject(string className, params object[] args)
		{
			this.className = className;
			Record("<init>", args);
		}

		protected void Record(string method, object[] args)
		{
			Host.javaCalls.Add(className + "." + method + "(" + string.Join(", ", args.Select(a => a == null ? "null" : a.ToString())) + ")");
			if (className == "com.raldabex.tw.Pay") Host.Billing(method);
		}

		public void Call(string methodName, params object[] args) { Record(methodName, args); }
		public ReturnType Call<ReturnType>(string methodName, params object[] args) { Record(methodName, args); return default(ReturnType); }
		public void CallStatic(string methodName, params object[] args) { Record(methodName, args); }

		// a static field of object type is a Java object named after the field
		public FieldType GetStatic<FieldType>(string fieldName)
		{
			Host.javaCalls.Add(className + "." + fieldName);
			if (typeof(FieldType) == typeof(AndroidJavaObject))
				return (FieldType)(object)new AndroidJavaObject { className = className + "." + fieldName };
			return default(FieldType);
		}

		public void Dispose() { }
		public override string ToString() { return className; }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) { this.className = className; }
	}
}
