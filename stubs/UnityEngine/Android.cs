// Stand-in of Unity's Android bridge and of the Android device behind it (not Unity, not Android):
// com.unity3d.player.UnityPlayer.currentActivity is an activity whose package name is the app's
// identifier; its package manager knows only this app, and its application label is the product name.
// android.content.Intent records what is put in it; startActivity prints the intent.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Answers only the class, field and method names written into its table and switch, with no
	/// Java runtime behind it, and throws AndroidJavaException for any other static field or
	/// method.
	/// </summary>
	public class AndroidJavaException : Exception
	{
		public AndroidJavaException(string aMessage) : base(aMessage)
		{
		}
	}

	public class AndroidJavaObject : IDisposable
	{
		private static readonly Dictionary<string, object> sStatics = new Dictionary<string, object> {
			{ "android.content.pm.PackageManager.GET_ACTIVITIES", 1 },
			{ "android.content.pm.PackageManager.GET_META_DATA", 128 },
			{ "android.content.Intent.ACTION_SEND", "android.intent.action.SEND" },
			{ "android.content.Intent.EXTRA_TITLE", "android.intent.extra.TITLE" },
			{ "android.content.Intent.EXTRA_SUBJECT", "android.intent.extra.SUBJECT" },
			{ "android.content.Intent.EXTRA_TEXT", "android.intent.extra.TEXT" },
		};

		protected readonly string mClassName;
		private readonly Dictionary<string, object> mFields = new Dictionary<string, object>();

		/// <summary>
		/// aArgs is ignored and no Java object is built, unlike Unity, which calls the Java
		/// constructor with these arguments.
		/// </summary>
		public AndroidJavaObject(string aClassName, params object[] aArgs)
		{
			mClassName = aClassName;
		}

		public T GetStatic<T>(string aField)
		{
			if (mClassName == "com.unity3d.player.UnityPlayer" && aField == "currentActivity")
				return (T)(object)new AndroidJavaObject("android.app.Activity");
			object aValue;
			if (!sStatics.TryGetValue(mClassName + "." + aField, out aValue))
				throw new AndroidJavaException("java.lang.NoSuchFieldError: " + aField);
			return (T)aValue;
		}

		public T Get<T>(string aField)
		{
			// A field this stub never recorded throws KeyNotFoundException here, not the
			// AndroidJavaException Unity raises.
			return (T)mFields[aField];
		}

		public void Call(string aMethod, params object[] aArgs)
		{
			Call<object>(aMethod, aArgs);
		}

		public T Call<T>(string aMethod, params object[] aArgs)
		{
			switch (mClassName + "." + aMethod) {
			case "android.app.Activity.getPackageName":
				return (T)(object)Application.identifier;
			case "android.app.Activity.getPackageManager":
				return (T)(object)new AndroidJavaObject("android.content.pm.PackageManager");
			case "android.app.Activity.startActivity":
				Console.WriteLine("startActivity: " + aArgs[0]);
				return default(T);
			case "android.content.pm.PackageManager.getPackageInfo":
				if ((string)aArgs[0] != Application.identifier)
					throw new AndroidJavaException("android.content.pm.PackageManager$NameNotFoundException: " + aArgs[0]);
				AndroidJavaObject aInfo = new AndroidJavaObject("android.content.pm.PackageInfo");
				aInfo.mFields["applicationInfo"] = new AndroidJavaObject("android.content.pm.ApplicationInfo");
				return (T)(object)aInfo;
			case "android.content.pm.PackageManager.getApplicationLabel":
				AndroidJavaObject aLabel = new AndroidJavaObject("java.lang.String");
				aLabel.mFields["value"] = Application.productName;
				return (T)(object)aLabel;
			case "java.lang.String.toString":
				return (T)mFields["value"];
			case "android.content.Intent.setAction":
			case "android.content.Intent.setType":
				mFields[aMethod.Substring(3).ToLowerInvariant()] = aArgs[0];
				return (T)(object)this;
			case "android.content.Intent.putExtra":
				mFields[(string)aArgs[0]] = aArgs[1];
				return (T)(object)this;
			}
			throw new AndroidJavaException("java.lang.NoSuchMethodError: " + aMethod);
		}

		/// <summary>Releases the reference to the Java object; the stand-in holds none.</summary>
		public void Dispose()
		{
		}

		public override string ToString()
		{
			List<string> aFields = new List<string>();
			foreach (KeyValuePair<string, object> aField in mFields)
				aFields.Add(aField.Key + "=" + aField.Value);
			return mClassName + " {" + string.Join(", ", aFields) + "}";
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string aClassName) : base(aClassName)
		{
		}
	}
}
