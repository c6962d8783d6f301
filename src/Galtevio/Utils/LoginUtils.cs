/*
 * Fixed login answers: login type 1, a null member SN, and login, logout and SN removal that have
 * no statements.
 */
using UnityEngine;

namespace Galtevio.Utils
{
	public class LoginUtils
	{
		public LoginUtils ()
		{
		}
		
		public static int GetLoginType(){
			return 1;
		}
		
		public static void RemoveSNFromMemory(){
		}

		public static string GetMemberSN(){
			return null;
		}

		public static void LoginDaldario(){
		}
		
		public static void LogoutDaldario(){
		}
	}
}
