/*
 * Decides whether a code matches one stored SHA-256 digest: the code is split on hyphens and each
 * part, upper-cased, is hashed from its UTF-8 bytes and compared with parseID. A single matching
 * part is enough; null or empty input, or any exception while hashing, gives false.
 */
using System;
using System.Text;
using System.Security.Cryptography;

namespace wifiProtSL.Misc
{
    public static class CryptoHash
    {
        private static string[] GetSeperatedStrings(string code)
        {
            string[] codeSeperated = code.Split('-');

            return codeSeperated;
        }

        /// <summary>
        /// For "ab-cd" the parts "AB" then "CD" are tried, stopping at the first match; a code
        /// without hyphens is tried whole.
        /// </summary>
        public static bool CheckUniqueCode(string code)
        {
            bool isSerialNumber = false;

            if (!String.IsNullOrEmpty(code))
            {
                string[] codeSeperated = GetSeperatedStrings(code);

                foreach (string subCode in codeSeperated)
                {
                    if (CheckSubString(subCode.ToUpper()))
                    {
                        isSerialNumber = true;
                        break;
                    }
                }

                return isSerialNumber;
            }

            return isSerialNumber;
        }

        private static string parseID = "CC-E0-B6-E8-E8-F1-7F-01-D3-E6-5C-9F-34-87-68-B8-3B-25-FC-4E-28-8C-46-45-35-20-2E-BD-EC-B3-A3-B6";

        private static bool CheckSubString(string code)
        {
            try
            {
                SHA256Managed sha256 = new SHA256Managed();
                string hashID = string.Empty;

                using (sha256)
                {
                    // BitConverter.ToString writes uppercase hex pairs joined by hyphens, the same
                    // layout as parseID, so plain string equality is enough.
                    hashID = BitConverter.ToString(sha256.ComputeHash(Encoding.UTF8.GetBytes(code)));

                    if (hashID == parseID)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            catch(Exception ex)
            {
                Logger.Instance.LogAndReportException(ex);
                return false;
            }
        }
    }
}
