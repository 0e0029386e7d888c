// Part of the stand-in for the Unity engine: the phone side. AndroidJavaClass("com.unity3d.player.UnityPlayer")
// gives a stand-in activity that prints every call and, as a phone without an ad network, answers some of
// them on the next frame through SendMessage to the "ZenvirixCMS" object. TouchScreenKeyboard is the
// on-screen keyboard that the host types into.
using System;
using System.Text;

namespace UnityEngine
{
	public partial class AndroidJavaObject : IDisposable
	{
		internal readonly string className;

		internal AndroidJavaObject(string className)
		{
			this.className = className;
		}

		/// <summary>
		/// Makes no Java call: it prints the call and, for the names below, sends a fixed answer,
		/// unlike Unity, which calls the Java method.
		/// </summary>
		public void Call(string methodName, params object[] args)
		{
			StringBuilder line = new StringBuilder("phone: ").Append(methodName).Append('(');
			for (int i = 0; i < args.Length; i++)
			{
				if (i > 0)
					line.Append(", ");
				line.Append(args[i] is string ? "\"" + args[i] + "\"" : Convert.ToString(args[i], System.Globalization.CultureInfo.InvariantCulture));
			}
			Console.WriteLine(line.Append(')').ToString());
			string first = args.Length > 0 && args[0] != null ? args[0].ToString() : "";
			switch (methodName)
			{
				case "CheckAndRequestPermission":
					Host.PhoneAnswer("PermissionStatus", "Granted");
					break;
				case "IsBannerAvailable":
				case "ShowBanner":
					// BannerStatus reads a bare status (no "#<id>")
					Host.PhoneAnswer("BannerStatus", "NotReady");
					break;
				case "IsInterstitialAvailable":
				case "ShowInterstitial":
				case "ShowStartInterstitial":
				case "ShowExitInterstitial":
					Host.PhoneAnswer("InterstitialStatus", "NotReady#" + first);
					break;
				case "IsVideoRewardAvailable":
				case "ShowVideoReward":
					Host.PhoneAnswer("VideoRewardStatus", "NotReady#" + first);
					break;
				case "IsStickeeAdsAvailable":
				case "ShowStickeeAds":
					Host.PhoneAnswer("StickeeStatus", "NotReady#" + first);
					break;
				case "IsADreadyForActionForID":
					Host.PhoneAnswer("ADstatus", "NotReady#" + first);
					break;
				case "CheckForAppInstalled":
					Host.PhoneAnswer("AppInstalledStatus", "notInstalled");
					break;
			}
		}

		public void Dispose()
		{
		}
	}

	public partial class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className)
		{
		}

		/// <summary>
		/// Only UnityPlayer.currentActivity is readable here; Unity reads any static Java field.
		/// </summary>
		public FieldType GetStatic<FieldType>(string fieldName)
		{
			if (className == "com.unity3d.player.UnityPlayer" && fieldName == "currentActivity" && typeof(FieldType) == typeof(AndroidJavaObject))
				return (FieldType)(object)new AndroidJavaObject("android.app.Activity");
			throw new Exception("java.lang.NoSuchFieldError: " + fieldName);
		}
	}

	public enum TouchScreenKeyboardType
	{
		ASCIICapable = 1
	}

	public partial class TouchScreenKeyboard
	{
		public static bool hideInput { get; set; }

		public string text { get; set; }
		public bool done { get; internal set; }
		public bool active { get; set; }

		TouchScreenKeyboard(string text)
		{
			this.text = text ?? "";
			active = true;
		}

		/// <summary>
		/// Ignores every option except text and the placeholder.
		/// </summary>
		public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType, bool autocorrection, bool multiline, bool secure, bool alert, string textPlaceholder)
		{
			TouchScreenKeyboard keyboard = new TouchScreenKeyboard(text);
			Host.keyboard = keyboard;
			Console.WriteLine("keyboard: open (" + textPlaceholder + ")");
			return keyboard;
		}
	}
}
