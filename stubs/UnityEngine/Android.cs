// Stand-in for the Unity engine: AndroidJavaClass/AndroidJavaObject standing in for the Android activity and its store.
using System;
using System.Linq;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		// the GameObject the activity answers (UnitySendMessage target) for "pay"
		const string Listener = "IAPController";
		readonly string className;
		public AndroidJavaObject(string className) { this.className = className; }

		public T GetStatic<T>(string fieldName)
		{
			if (fieldName == "currentActivity" && typeof(T) == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject("currentActivity");
			Debug.Log("AndroidJavaObject " + className + ".GetStatic " + fieldName);
			return default(T);
		}

		// The activity: "pay" answers as a store that takes no money (purchaseFailed to the listener object),
		// "AppExit" ends the application, other calls are logged.
		public void Call(string methodName, params object[] args)
		{
			Debug.Log("AndroidJavaObject " + className + "." + methodName + "(" + string.Join(", ", args.Select(a => a?.ToString())) + ")");
			if (methodName == "AppExit") EngineHost.quitRequested = true;
			else if (methodName == "pay")
			{
				string product = args.Length > 0 ? args[0] as string : null;
				if (EngineHost.storePays) UnitySendMessage(Listener, "PurchaseSucceed", product);
				else UnitySendMessage(Listener, "purchaseFailed", "payment not completed");
			}
		}

		static void UnitySendMessage(string objectName, string methodName, string message)
		{
			GameObject g = GameObject.Find(objectName);
			if (g == null) Debug.LogError("UnitySendMessage: no GameObject named " + objectName);
			else g.SendMessage(methodName, message);
		}

		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}
