/*
 * Wraps Unity's WWW for GET and POST requests. Each call returns an enumerator that polls every
 * 0.1 s, stores progress in one shared static field, and then calls a string or byte delegate. A
 * result counts as success only with no transport error and a STATUS response header equal to
 * "true". Otherwise the delegate gets the body as failure text, or ErrorVO JSON for a transport
 * error. The string path also logs timings and headers, and it may send timing metrics to Umeng
 * analytics.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Text;
using System.Collections.Generic;

namespace Galtevio.Utils
{
	public class HttpUtils
	{
		public HttpUtils ()
		{
		}

		static readonly string HEADER_STATUS = "STATUS";
		static readonly string HEADER_CONTENT_ENCODING = "Content-Encoding";
		static readonly string HEADER_CONTENT_TYPE = "CONTENT-TYPE";
		
		// Download Progress
		private static float _downloadProgress = 0f;
		/// <summary>
		/// Every running request writes this value, so with several requests it shows whichever
		/// polled last. After a polled request finishes, it reads 0.99.
		/// </summary>
		public static float DownloadProgress{
			get{
				return _downloadProgress;
			}
		}

		public static IEnumerator GetString (string url, HttpStringDelegate dele)
		{
			return StartGetString(url, dele);
		}

		public static IEnumerator PostString (string url,Dictionary<string,string> headers,Dictionary<string,string> paramDict, HttpStringDelegate dele)
		{
			byte[] data = null;
			if(paramDict != null)
			{
				// Joins key=value pairs with "&" in dictionary order and does no URL escaping. For
				// example, {a:1, b:2} gives "a=1&b=2". An empty dictionary leaves data null, and
				// the byte overload then replaces it with "a=b".
				StringBuilder postString = new StringBuilder();
				bool start = true;
				foreach(KeyValuePair<string,string> oneData in paramDict)
				{
					if(start){
						start = false;
					}else{
						postString.Append("&");
					}
					// A null value appends nothing, which gives "key=".
					postString.Append(oneData.Key).Append("=").Append(oneData.Value);
				}
				if(postString.Length!=0)
					data = UTF8Encoding.UTF8.GetBytes(postString.ToString());
			}
		
			return PostString (url,headers,data,dele);
		}
		
		public static IEnumerator PostString (string url,Dictionary<string,string> headers, byte[] data, HttpStringDelegate dele)
		{
			WWW www = null;
			Hashtable hash = new Hashtable();

			if(headers != null)
			{
				foreach(KeyValuePair<string,string> OneItem in headers)
				{
					// Entries with an empty key or value are skipped, so an absent auth token
					// never reaches the request.
					if(string.IsNullOrEmpty(OneItem.Key) || string.IsNullOrEmpty(OneItem.Value)){
						continue;
					}
					hash.Add(OneItem.Key, OneItem.Value);
				}
			}
			// A null body is replaced, so this overload always sends a POST body.
			if(data == null){
				data = UTF8Encoding.UTF8.GetBytes("a=b");
			}
			if(hash.Count == 0)
			{
				www = new WWW (url, data);
			}
			else
			{
				www = new WWW(url, data, hash);
			}
			return startWWW(www, dele);
		}

		public static IEnumerator GetBytes (string url, HttpByteDelegate dele)
		{
			return StartGetBytes(url,dele);
		}
		
		public static IEnumerator PostBytes (string url, byte[] data, HttpByteDelegate dele)
		{
			return PostBytes(url, null, data, dele);
		}

		public static IEnumerator PostBytes (string url,Dictionary<string,string> headers, byte[] data, HttpByteDelegate dele)
		{
			WWW www = null;
			Hashtable hash = new Hashtable();
			// Unlike the string PostString, this copies headers without filtering out empty
			// values.
			if(headers != null)
			{
			foreach(KeyValuePair<string,string> OneItem in headers)
			{
				hash.Add(OneItem.Key,OneItem.Value);
				}
				www = new WWW (url, data,hash);
			}
			else
			{
				www = new WWW (url, data);
			}
			return startWWW(www, dele);
		}
		
		private static IEnumerator StartGetString(string url, HttpStringDelegate dele){
			WWW www = new WWW(url);
			return startWWW (www, dele);
		}
		
		private static IEnumerator StartGetBytes(string url, HttpByteDelegate dele){
			WWW www = new WWW(url);
			return startWWW (www, dele);
		}

		/// <summary>
		/// Polls until done and logs the elapsed milliseconds. On success the bytes go in the
		/// second delegate argument; on failure they go in the third.
		/// </summary>
		private static IEnumerator startWWW(WWW www, HttpByteDelegate dele){
			DateTime postStart = DateTime.Now;
			while(!www.isDone)
			{
				_downloadProgress = www.progress;
				yield return new WaitForSeconds(0.1f);
				
				// Yielding the finished WWW lets Unity resume straight away, and the loop then
				// exits.
				if(www.isDone)
				{
					_downloadProgress = 0.99f;
					yield return www;
				} 
			}
			DateTime postEnd = DateTime.Now;
			Debug.Log ("Post Cost: " + (long)(postEnd - postStart).TotalMilliseconds);
			
			if(string.IsNullOrEmpty(www.error)) {
				// A missing STATUS leaves status null, which is reported as failure.
				string status = null;
				www.responseHeaders.TryGetValue(HEADER_STATUS, out status);
				if("true".Equals(status)){
					dele(true, www.bytes, null);
				}else{
					dele(false, null, www.bytes);
				}
			} else {
				Debug.Log("WWW Error: " + www.error);
				// A transport error becomes an ErrorVO with code 0. It is serialised to JSON and
				// passed as UTF-8 bytes in the failure argument.
				ErrorVO error = new ErrorVO(0, "Client Error: " + www.error, null);
				String errorText = error.toJSON().ToString();
				byte[] errorBytes = UTF8Encoding.UTF8.GetBytes(errorText);
				dele(false, null, errorBytes);
			}
		}
		
		private static IEnumerator startWWW(WWW www, HttpStringDelegate dele){
			DateTime postStart = System.DateTime.Now;
			while(!www.isDone)
			{
				_downloadProgress = www.progress;
				yield return new WaitForSeconds(0.1f);
				
				if(www.isDone)
				{
					_downloadProgress = 0.99f;
					yield return www;
				} 
			}
			DateTime postEnd = System.DateTime.Now;
			string apiTime = null;
			www.responseHeaders.TryGetValue("x-api-time", out apiTime);
			double getCost = (postEnd - postStart).TotalMilliseconds;
			Debug.Log("URL: " + www.url + ", Get Cost: " + getCost + ", API Time: " + apiTime);
			// Logs every response header, one line each.
			foreach (KeyValuePair<string, string> OneItem in www.responseHeaders){
				Debug.Log("[Header] " + OneItem.Key + "=" + OneItem.Value);
			}
			
			if(string.IsNullOrEmpty(www.error)) {
				// detectGZip only chooses how the body is turned into text and whether metrics are
				// sent. It does not decompress anything.
				string respText = detectGZip (www, getCost);
				string status = null;
				www.responseHeaders.TryGetValue(HEADER_STATUS, out status);
				if("true".Equals(status)){
					dele(true, respText, null);
				}else{
					dele(false, null, respText);
				}
			}else if(www.error == "404 Not Found\r" || www.error == "404 Not Found"){
				Debug.LogError("網路錯誤！");
				ErrorVO error = new ErrorVO(0, "Client Error: " + www.error, null);
				String errorText = error.toJSON().ToString();
				dele(false, null, errorText);
			} else {
				Debug.Log("URL: " + www.url + ", WWW Error: " + www.error);
				ErrorVO error = new ErrorVO(0, "Client Error: " + www.error, null);
				String errorText = error.toJSON().ToString();
				dele(false, null, errorText);
			}
		}
		
		private static string detectGZip(WWW www, double getCost){
			string respText = null;
			Dictionary<string,string> responseHeaders = www.responseHeaders;
			if(responseHeaders.ContainsKey(HEADER_CONTENT_ENCODING) || responseHeaders.ContainsKey(HEADER_CONTENT_TYPE)){
				DateTime decodeStart = System.DateTime.Now;
				byte[] raw = www.bytes;
				int rawLength = raw.Length;
				
				respText = System.Text.Encoding.UTF8.GetString(raw);

				string apiTime = null;
				responseHeaders.TryGetValue("X-API-TIME", out apiTime);
				long apiTicks = 0L;
				// A missing or non-numeric API time leaves apiTicks at 0, so latency equals the
				// whole request cost.
				long.TryParse(apiTime, out apiTicks);
				
				string apiName = LastSegment(www.url);

				DateTime decodeEnd = System.DateTime.Now;
				double decodeCost = (decodeEnd - decodeStart).TotalMilliseconds;
				// For example, a 250 ms request with an API time of 180 gives a latency of 70.
				long latency = (long) getCost - apiTicks;
				Debug.Log("API: " + apiName + ", Response Size: " + rawLength + ", Api Time: " + apiTicks + ", Get Cost: " + getCost + ", Latency: " + latency + ", Decode Cost: " + decodeCost);

				var eventInfo = new Dictionary<string, string>();
				// LastSegment keeps the leading slash, so a URL ending "/user/login" gives
				// "/login" and the type "ApiTime_login".
				string typeContent = apiName.Replace('/', '_');
				eventInfo.Add("Type", "ApiTime"+typeContent);
				Umeng.Analytics.Event("apiTime", eventInfo, (int)apiTicks);
				
				var eventInfo2 = new Dictionary<string, string>();
				eventInfo2.Add("Type", "ApiCost"+typeContent);
				// Costs in milliseconds are multiplied by 1000 before the int cast, so a 12.5 ms
				// cost sends 12500. apiTicks and latency are sent unscaled.
				Umeng.Analytics.Event("apiCost", eventInfo2, (int)(getCost*1000));
				
				var eventInfo3 = new Dictionary<string, string>();
				eventInfo3.Add("Type", "ApiLatency"+typeContent);
				Umeng.Analytics.Event("apiLatency", eventInfo3, (int)latency);
				
				var eventInfo4 = new Dictionary<string, string>();
				eventInfo4.Add("Type", "ApiDecode"+typeContent);
				Umeng.Analytics.Event("apiDecode", eventInfo4, (int)(decodeCost*1000));
			}else{
				respText = www.text;
				Debug.Log(www.url+ ", Result: " + respText);
			}
			return respText;
		}
			
		/// <summary>
		/// Looks up the high nibble and then the low nibble, so 0xA7 gives "A7". The array overload
		/// joins these two-character pieces with no separator.
		/// </summary>
		public static string toHex(byte b){
			return string.Empty + ( "0123456789ABCDEF"[0xF & (b >> 4)] ) + ( "0123456789ABCDEF"[0xF & b] );
		}
		
		public static string toHex(byte[] bs){
			StringBuilder strBuilder = new StringBuilder();
			for(int i=0; i<bs.Length; ++i){
				byte eachByte = bs[i];
				strBuilder.Append(toHex(eachByte));
			}
			return strBuilder.ToString();
		}
		
		/// <summary>
		/// Returns the URL from its last slash onward, slash included. A URL with no slash is
		/// returned whole, and null or empty gives an empty string.
		/// </summary>
		private static string LastSegment(string url){
			if(string.IsNullOrEmpty(url)){
				return string.Empty;
			}
			
			var index = url.LastIndexOf("/");
			if(index == -1){
				return url;
			}
			return url.Substring(index);
		}
	}
}
