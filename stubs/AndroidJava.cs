// Stand-in for the engine's Android bridge (not rebuilt): runOnUiThread runs the runnable; a
// static Java call is printed and recorded, and the Java side never reports a payment.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public delegate void AndroidJavaRunnable();

	public class AndroidJavaObject : IDisposable
	{
		protected string className;

		public AndroidJavaObject(string className) { this.className = className; }

		public void Call(string methodName, params object[] args)
		{
			if (methodName == "runOnUiThread") ((AndroidJavaRunnable)args[0])();
		}

		public void Dispose() { }

		public override string ToString() { return className; }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		/// <summary>Each static call made, as CLASS.METHOD(ARGS).</summary>
		public static readonly List<string> calls = new List<string>();

		public AndroidJavaClass(string className) : base(className) { }

		public T GetStatic<T>(string fieldName)
		{
			return (T)Activator.CreateInstance(typeof(T), className + "." + fieldName);
		}

		public void CallStatic(string methodName, params object[] args)
		{
			string call = className + "." + methodName + "(" + string.Join(", ", args) + ")";
			calls.Add(call);
			Console.WriteLine("Java: " + call);
		}
	}
}
