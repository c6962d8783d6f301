/*
 * Supplies device and build details: the device identifier and OS description come from Unity's
 * SystemInfo, while an account, a device id and a push registration id come from static methods on
 * a Java helper class, each called through Unity's Java bridge with the current Android activity
 * as argument. The push and device ids are fetched once and kept in static fields for later calls;
 * the account is fetched again on every call.
 */
using UnityEngine;

namespace Galtevio.Utils
{
	public class SysUtils{
		
		#region deviceUnique
		public static string GetDeviceID()//获取设备唯一ID
		{
			return SystemInfo.deviceUniqueIdentifier;
		}
		
		/// <summary>
		/// Empty means "not fetched yet"; an empty reply from Java also reads as unfetched, so the
		/// Java call repeats until it returns a non-empty id.
		/// </summary>
		private static string ANDROID_PUSH_ID = string.Empty;
		private static string ANDROID_DEVICE_ID = string.Empty;
		private static string GetAndroidDeviceId()
		{
			if(string.IsNullOrEmpty(ANDROID_DEVICE_ID))
			{
				AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
				// The running activity is read from Unity's player class and passed to the Java
				// method, which needs it as its argument.
				AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
				AndroidJavaObject SDK = new AndroidJavaObject("com.dalritec.unity.SysUtils");
				ANDROID_DEVICE_ID = SDK.CallStatic<string>("getDeviceID",jo);
			}
			return ANDROID_DEVICE_ID;
		}
		
		#endregion
		
		//return Account
		public static string GetAccount()
		{
			AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
			AndroidJavaObject SDK = new AndroidJavaObject("com.dalritec.unity.SysUtils");
			return SDK.CallStatic<string>("getAccount",jo);
		}

		//return pushID
		public static string GetPushID(){
			// Returns the cached Android push id, so the first call crosses into Java and later
			// ones do not.
			return GetAndroidPushId();
				
		}
		
		#region android

		//get android pushID
		public static string GetAndroidPushId()
		{
			if(string.IsNullOrEmpty(ANDROID_PUSH_ID))
			{
				AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
				AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
				AndroidJavaObject SDK = new AndroidJavaObject("com.dalritec.unity.SysUtils");
				ANDROID_PUSH_ID = SDK.CallStatic<string>("getRegistrationId",jo);
			}
			return ANDROID_PUSH_ID;
		}
		
		#endregion
		
		//get os version
		public static string GetOsVersion()
		{
			return SystemInfo.operatingSystem;
		}
		
#region ios
		
		//get iOS deviceUnique ID
		private static string GetiOSDeviceId()
		{
			return string.Empty;
		}
		
#endregion
		
#region bundle
		
		//get the bundle version
		public static string BundleVersion()
		{
			return "1.0.1";
		}
		#endregion
		
}
}
