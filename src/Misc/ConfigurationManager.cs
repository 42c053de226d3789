/*
 * Loads key/value settings once, on first access, from an App.config file in a folder that the
 * service reports, and shares them through one static dictionary. AppSettings guards the load with
 * double-checked locking on lockObject and calls ReadSettings. ReadSettings gets the folder from
 * GetInstallFolder, reads the file through COMHelper and adds each "add" element's key and value.
 * Failures are logged and swallowed, and the dictionary is published even if it is empty or partly
 * filled, so the file is not read again.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace wifiProtSL.Misc
{
    /// <summary>
    /// Wrapper class for configuration file settings
    /// </summary>
    public class ConfigurationManager
    {
        /// <summary>
        /// Marked volatile so that the null check outside the lock sees a reference that has been
        /// fully published.
        /// </summary>
        private static volatile Dictionary<string, string> appSettings = null;

        private static object lockObject = new object();

        private ConfigurationManager()
        {
        }

        public static Dictionary<string, string> AppSettings
        {
            get
            {
                if (appSettings == null)
                {
                    lock (lockObject)
                    {
                        if (appSettings == null)
                        {
                            // The dictionary is filled first and published after, so another
                            // thread never reads it while still empty or partly filled.
                            Dictionary<string, string> settings = new Dictionary<string, string>();
                            ReadSettings(settings);
                            appSettings = settings;
                        }
                    }
                }
                return appSettings;
            }
        }

        /// <summary>
        /// Gets the installation folder from the service
        /// </summary>
        /// <returns></returns>
        public static string GetInstallFolder()
        {
            try
            {
                byte[] retBuff = null;

                string funcName = "GetInstallFolder";

                if (!wifiProtSvcProxy.Instance.Execute(
                    funcName,
                    out retBuff))
                {
                    throw new Exception(string.Format("ERROR: {0}: Execute()", funcName));
                }

                // The reply holds a 4-byte record count, then a 4-byte text length in bytes, then
                // UTF-16 text. For example, count 1 and length 20 give 10 characters read from
                // offset 8.
                int recCnt = BitConverter.ToInt32(retBuff, 0);

                if (recCnt == 1)
                {
                    int strLen = BitConverter.ToInt32(retBuff, 4);

                    string insFolder = System.Text.Encoding.Unicode.GetString(retBuff, 8, strLen);

                    return insFolder;
                }
                // Any count other than 1, including 0, gives an empty string, which ReadSettings
                // treats as failure.
                return string.Empty;
            }
            catch (Exception e)
            {
                // Errors, including a reply buffer too short for the offsets read, are logged here
                // and turned into an empty string.
                Logger.Instance.LogAndReportException(e);
                return string.Empty;
            }
        }
        
        private static void ReadSettings(Dictionary<string, string> settings)
        {
            try
            {
                string folder = GetInstallFolder();

                if (string.IsNullOrEmpty(folder))
                {
                    Logger.Instance.LogMessage("ERROR: Can't get install folder from service", 
                        Logger.MessageType.Error);
                    return;
                }
                
                string fullName = Path.Combine(folder, "App.config");

                string str = COMHelper.SysUtils.ReadLines(fullName);

                if (string.IsNullOrEmpty(str))
                {
                    throw new Exception( string.Format( "ERROR: {0} file is empty.", fullName) );
                }
                using (XmlReader reader = XmlReader.Create(new StringReader(str)))
                {
                    while (reader.Read())
                    {
                        // Elements named "add" count wherever they are nested, whichever section
                        // holds them.
                        if ((reader.NodeType == XmlNodeType.Element)
                            &&
                            reader.Name == "add")
                        {
                            string key = reader.GetAttribute("key");
                            string value = reader.GetAttribute("value");

                            // Add throws on a repeated key or a missing key attribute. The outer
                            // catch then stops reading and keeps the entries already added.
                            settings.Add(key, value);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Trap and continue
                Logger.Instance.LogAndReportException(e);
            }
        }
    }
}
