// Stand-in for the device's Java side reached through AndroidJavaClass: Unity's UnityPlayer (its current activity)
// and the app's helper com.solvira.android.NativeAndroid (internet check, wake lock, toasts).
using System.Collections.Generic;
using UnityEngine;

namespace com.unity3d.player
{
	/// <summary>The Unity player activity; currentActivity is the one the game runs in.</summary>
	public class UnityPlayer
	{
		public static readonly UnityPlayer currentActivity = new UnityPlayer();
		public override string ToString() { return "currentActivity"; }
	}
}

namespace com.solvira.android
{
	public class NativeAndroid
	{
		/// <summary>Setting: whether the device is online (isInternetOn answers this).</summary>
		public static bool internetOn = true;
		/// <summary>Toasts shown, oldest first.</summary>
		public static readonly List<string> toasts = new List<string>();
		public static bool wakeLockHeld;

		static NativeAndroid theInstance;
		public object context, activity;

		/// <summary>For the host, with a fresh scene: a new helper, no wake lock, no toasts (internetOn is left as set).</summary>
		public static void Reset()
		{
			theInstance = null;
			wakeLockHeld = false;
			toasts.Clear();
		}

		public static NativeAndroid instance()
		{
			if (theInstance == null) theInstance = new NativeAndroid();
			return theInstance;
		}

		public void setContext(object value) { context = value; }
		public void setActivity(object value) { activity = value; }

		public void acquireTheWakeLock() { wakeLockHeld = true; }
		public void releaseTheWakeLock() { wakeLockHeld = false; }

		public bool isInternetOn() { return internetOn; }

		public void showTheToast(string text, int duration)
		{
			toasts.Add(text);
			Debug.Log("toast: " + text);
		}
	}
}
