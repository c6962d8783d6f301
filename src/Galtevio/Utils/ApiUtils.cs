/*
 * Sends a named API call as a UTF-8 JSON POST body to the base URL plus apiName. The request
 * carries headers for device, locale, time, screen and server code, and the result goes to the
 * caller's delegate. Initial and SetAuthToken set static state that every later call reads, so
 * call them before CallApi. The request is created as soon as CallApi runs, but the delegate only
 * fires once the returned enumerator is stepped through, for example by StartCoroutine.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using System.Text;

namespace Galtevio.Utils
{
	public class ApiUtils
	{
		public ApiUtils ()
		{
		}
		
		private static string URL = string.Empty;

		private static string AUTH_TOKEN = string.Empty;
		static readonly string HEADER_AUTH_TOKEN = "x-auth-token";
		static readonly string HEADER_DEVICE_ID = "x-device-id";
		static readonly string HEADER_VERSION = "x-version";
		static readonly string HEADER_DEVICE = "x-device";
		static readonly string HEADER_OS = "x-os";
		static readonly string HEADER_OS_VERSION = "x-os-version";
		static readonly string HEADER_PACKAGENAME = "x-packagename";
		static readonly string HEADER_LOCALE = "x-locale";
		static readonly string HEADER_CHANNEL = "x-channel";
		static readonly string HEADER_TIMEZONE = "x-timezone";
		static readonly string HEADER_LOCAL_TIME = "x-local-time";
		static readonly string HEADER_DEVICE_TOKEN_IOS = "x-device-token";
		static readonly string HEADER_PUSH_ID = "x-push-id";
		static readonly string HEADER_WIDTH = "x-width";
		static readonly string HEADER_HEIGHT = "x-height"; 
		static readonly string HEADER_SERVERCODE = "x-servercode"; 
		/// <summary>
		/// The Unix epoch in DateTime ticks. Dividing the elapsed ticks by 10,000 gives Unix
		/// milliseconds.
		/// </summary>
		static readonly long TICKS_AT_EPOCH = 621355968000000000L;
		static readonly long TICKS_PER_MILLISECOND = 10000;
		
		public static void SetAuthToken (string authToken)
		{
			ApiUtils.AUTH_TOKEN = authToken;
		}

		public static void Initial (string apiURL)
		{
			URL = apiURL;
		}

		public static IEnumerator CallApi (string apiName, HttpStringDelegate dele)
		{
			return CallApi(apiName, null, dele);
		}

		public static IEnumerator CallApi (string apiName, Dictionary<string, string> paramDict, HttpStringDelegate dele)
		{
			JsonObject json = new JsonObject();
			if(paramDict == null){
				paramDict = new Dictionary<string, string>();
			}
			// An empty or null dictionary gets one placeholder pair, so the body is never an empty
			// JSON object.
			if(paramDict.Count == 0){
				paramDict.Add("a", "b");
			}
			foreach(KeyValuePair<string, string> OneItem in paramDict)
			{
				// Null values are sent as empty strings instead of JSON null.
				if(OneItem.Value == null){
					json.Add(OneItem.Key, string.Empty);
				}else{
					json.Add(OneItem.Key, OneItem.Value);
				}
			}
			
			string paramJSON = json.ToString();
			byte[] data = UTF8Encoding.UTF8.GetBytes(paramJSON);
			DateTime strTime = DateTime.Now;
			// Forwards all three results to dele unchanged. A null dele throws only when the
			// response arrives.
			HttpStringDelegate newDele = delegate(bool isSuccess, string responseText, string errorText) {
				TimeSpan s = DateTime.Now - strTime;
				dele(isSuccess,responseText,errorText);
			};
			// HttpUtils.PostString drops header entries whose value is null or empty.
			Dictionary<string,string> headers = MakeHeader();
			return HttpUtils.PostString(URL+apiName, headers, data, newDele);
		}

		private static Dictionary<string,string> MakeHeader(){
			Dictionary<string,string> headerDict = new Dictionary<string,string>();
			headerDict.Add(HEADER_VERSION,SysUtils.BundleVersion());
			headerDict.Add(HEADER_OS,Application.platform.ToString());
			headerDict.Add(HEADER_DEVICE_ID,SysUtils.GetDeviceID());
			headerDict.Add(HEADER_OS_VERSION,SysUtils.GetOsVersion());
			headerDict.Add(HEADER_DEVICE,SystemInfo.deviceModel);
			headerDict.Add(HEADER_LOCALE,System.Globalization.CultureInfo.CurrentCulture.Name);
			// The UTC offset is written in TimeSpan text form. For example, +8 hours gives
			// "08:00:00" and -5 hours gives "-05:00:00".
			headerDict.Add(HEADER_TIMEZONE,System.TimeZone.CurrentTimeZone.GetUtcOffset(System.DateTime.Now).ToString());
			headerDict.Add(HEADER_LOCAL_TIME, CSharpToUnixTime().ToString());
			headerDict.Add(HEADER_PUSH_ID, SysUtils.GetPushID());
			headerDict.Add(HEADER_WIDTH,Screen.width.ToString());
			headerDict.Add(HEADER_HEIGHT,Screen.height.ToString());
			headerDict.Add(HEADER_SERVERCODE,"Server01");
			// With no token, the auth header is left out and only a log line is written.
			if(string.IsNullOrEmpty(AUTH_TOKEN)){
				Debug.Log("User Auth Token: Null");
			}else{
				headerDict.Add(HEADER_AUTH_TOKEN, AUTH_TOKEN);
			}
			return headerDict;
		}
		
		private static long CSharpToUnixTime()
		{
			return (System.DateTime.UtcNow.Ticks - TICKS_AT_EPOCH)/TICKS_PER_MILLISECOND;
		}
	}
}
