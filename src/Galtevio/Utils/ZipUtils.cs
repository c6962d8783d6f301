using UnityEngine;
using ICSharpCode.SharpZipLib.GZip;

using System.Runtime;
using System.IO;
using System.Text;

namespace Galtevio.Utils
{
	/// <summary>
	/// Zip util.
	/// </summary>
	public class ZipUtils
	{

		//Zip the string to byte array
		public static byte[] Zip(string value)
		{
						
			//transfer the string to byte array, as UTF-8 as UnZip reads it
			byte[] arrayOfMessage = Encoding.UTF8.GetBytes(value);
			
			MemoryStream ms = new MemoryStream ();
			GZipOutputStream afterZipMessageStream = new GZipOutputStream (ms);
			//write to the stringstream
			afterZipMessageStream.Write (arrayOfMessage, 0, arrayOfMessage.Length);
			// Closing finishes the gzip trailer; ms.ToArray still works on a closed MemoryStream,
			// so the order here is needed.
			afterZipMessageStream.Close ();
			
			//转换成为字节数组
			arrayOfMessage = ms.ToArray ();	
			ms.Close ();
			
			//release the source
			afterZipMessageStream.Dispose();
			ms.Dispose();
						
			return arrayOfMessage;

		}

		//UnZip the byte array to string
		public static string UnZip(byte[] byteArray)
		{
			
			MemoryStream ms = new MemoryStream (byteArray);
			var zipReadStream = new ICSharpCode.SharpZipLib.GZip.GZipInputStream (ms);
			// 4096-byte copy buffer; the output stream grows as needed, so any decompressed size
			// fits.
			byte[] tempArray = new byte[4096];
			MemoryStream afterReadData = new MemoryStream ();
			ICSharpCode.SharpZipLib.Core.StreamUtils.Copy(zipReadStream,afterReadData,tempArray);
			
			int tLength = (int)afterReadData.Length;
			string message =Encoding.UTF8.GetString(afterReadData.ToArray());
			//close stream
			zipReadStream.Close ();
			ms.Close ();
			afterReadData.Close ();
			
			//dispose the souce
			zipReadStream.Dispose();
			ms.Dispose();
			afterReadData.Dispose();
			return message;
			
		}
		
	}
}
