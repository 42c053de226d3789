/*
 * Asks the service proxy for the machine's MAC addresses and returns them as one comma-separated
 * string; any failure is logged and reported, and an empty string is returned.
 */
using System;

namespace wifiProtSL.Misc
{
	public class NetworkInterfaceHelper
	{
		public NetworkInterfaceHelper ()
		{
		}

		/// <summary>
		/// GetAllMACAddresses
		/// returns a string that contains all MAC adresses 
		/// separated with ','.
		/// </summary>
		public static string GetAllMACAddresses ()
		{
			string s = "";

			try {
				byte[] arrReturn = null;
				if (!wifiProtSvcProxy.Instance.Execute("NetworkHelper.GetAllMACAddresses", out arrReturn, new object[0])) {
					throw new Exception("ERROR: NetworkHelper.GetAllMACAddresses(): Execute()");
				}

				// The reply starts with a 4-byte status where 1 means success, then a 4-byte byte
				// count, then UTF-16 text.
				int retVal = BitConverter.ToInt32(arrReturn, 0);
				if (retVal != 1) {
					throw new Exception("ERROR: NetworkHelper.GetAllMACAddresses: RetVal=" + retVal);
				}

				int nLength = BitConverter.ToInt32(arrReturn, 4);
				// TrimEnd drops trailing commas, so "a,b," becomes "a,b".
				s = System.Text.Encoding.Unicode.GetString(arrReturn, 8, nLength).TrimEnd(new char[] { ',' });
			} catch(Exception ex)  {
				Logger.Instance.LogAndReportException(ex);
			}
			return s;
		}
	}
}
