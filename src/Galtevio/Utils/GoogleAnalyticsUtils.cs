/*
 * View and event sends first go through CheckSend, which returns true in every case.
 */
using UnityEngine;

namespace Galtevio.Utils
{
	public class GoogleAnalyticsUtils
	{
		public GoogleAnalyticsUtils ()
		{
		}
		
		private static bool CheckSend (){
			return true;
		}
		
		public static void SendView(string view){
			if(CheckSend() == false){
				return ;
			}
		}
		
		public static void SendEvent(string category, string action, string label, long value){
			if(CheckSend() == false){
				return ;
			}
		}
	}
}
