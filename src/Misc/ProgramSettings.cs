/*
 * Derives a licence hash from the application's unique ID: the text "Activated" followed by
 * App.UniqueID is encoded as UTF-8, hashed with SHA-256 and returned as Base64.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

using System.Security.Cryptography;
using System.Text;

namespace wifiProtSL.Misc
{
    class ProgramSettings
    {
        public static string GetUserLicenceHash()
        {
            try
            {
                string rawData = "Activated" + App.UniqueID;

                byte[] rawDataBuff = Encoding.UTF8.GetBytes(rawData);

                string result = ComputeSHA256(rawDataBuff);

                return result;
            }
            catch(Exception ex)
            {
                Logger.Instance.LogAndReportException(ex);
            }

            // Reached only after a logged exception, so callers get null instead of a hash and
            // must handle that case.
            return null;
        }

        public static string ComputeSHA256(byte[] buffer)
        {
            try
            {
                if (buffer != null)
                {
                    HashAlgorithm sha256 = new SHA256Managed();
                    // A 32-byte SHA-256 digest becomes a 44-character Base64 string; a null buffer
                    // or an exception yields null.
                    return Convert.ToBase64String(sha256.ComputeHash(buffer));
                }
            }
            catch(Exception ex)
            {
                Logger.Instance.LogAndReportException(ex);
            }

            return null;
        }
    }
}
