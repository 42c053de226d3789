using System;
using System.Collections.Generic;
using System.Globalization;

namespace wifiProtSL
{
    /// <summary>
    /// Base of the status replies of the service's key=value commands (wp.GetStatus, av.GetStatus):
    /// holds the returned dictionary and reads typed values from it, falling back to the given
    /// default when a key is missing or does not parse.
    /// </summary>
    public class SvcCommand
    {
        public Dictionary<string, string> returnedResult { get; set; }

        public bool bServiceIsRunning;

        private static readonly DateTime UnixEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        /// <summary>
        /// Unix seconds (UTC) to local time.
        /// </summary>
        public static DateTime UnixTimeStampToDateTime(long unixTimeStamp)
        {
            return UnixEpoch.AddSeconds(unixTimeStamp).ToLocalTime();
        }

        private bool TryGet(string key, out string value)
        {
            value = null;
            return returnedResult != null && returnedResult.TryGetValue(key, out value) && value != null;
        }

        protected int ToInt32(string key, int defaultValue)
        {
            string s;
            int value;
            return TryGet(key, out s) && Int32.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
        }

        protected long ToInt64(string key, long defaultValue)
        {
            string s;
            long value;
            return TryGet(key, out s) && Int64.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
        }

        protected uint ToUInt32(string key, uint defaultValue)
        {
            string s;
            uint value;
            return TryGet(key, out s) && UInt32.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
        }

        /// <summary>
        /// "true"/"false" in any case, or a number where nonzero is true.
        /// </summary>
        protected bool ToBool(string key, bool defaultValue)
        {
            string s;
            bool value;
            long number;
            if (!TryGet(key, out s)) return defaultValue;
            if (Boolean.TryParse(s, out value)) return value;
            return Int64.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out number) ? number != 0 : defaultValue;
        }

        protected string ToString(string key, string defaultValue)
        {
            string s;
            return TryGet(key, out s) ? s : defaultValue;
        }

        /// <summary>
        /// The key's Unix seconds (UTC) as local time; a missing key gives the epoch.
        /// </summary>
        protected DateTime ToDateTime(string key)
        {
            return UnixTimeStampToDateTime(ToInt64(key, 0));
        }
    }
}
