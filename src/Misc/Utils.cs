/*
 * Gathers static helpers used across the application. System queries (memory, network, CPU times,
 * 64-bit OS) parse pipe-separated text returned by COMHelper.SysUtils. File and directory
 * existence checks retry with unquoting, environment-variable expansion and 64-bit folder swaps,
 * and FileExists underlies FileWithArgumentsExists and IconExists. Buy-page URLs are built from
 * App settings and opened through WScript.Shell. User events and error reports are logged locally
 * and then sent from new threads; CallErrorLog throttles reports using counters and timestamps
 * kept on App while holding App.WebserviceLock.
 */
using System;
using System.IO;
using System.Collections.Generic;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Animation;
using wifiProtSL;
using System.ServiceModel;
using System.Xml.Serialization;

using logErrorSoapClient = wifiProtSL.LogError.logErrorSoapClient;

using wifiProtSL.Database;
using System.Threading;
using System.Windows.Browser;
using System.Runtime.InteropServices.Automation;

namespace wifiProtSL.Misc
{
    /// <summary>
    /// Being a static class lets Count at the bottom act as an extension method on
    /// IEnumerable&lt;DirInfo&gt;.
    /// </summary>
    public static class Utils
    {
        /// <summary>
        /// Splits on the whole separator string rather than on its single characters and keeps
        /// empty entries, so "a,,b" with "," gives three items: "a", "", "b".
        /// </summary>
        public static String[] explode(String source, String separator)
        {
            return source.Split(new String[] { separator }, StringSplitOptions.None);
        }

        /// <summary>
        /// Inverse of explode: joining explode's result with the same separator gives back the
        /// original string.
        /// </summary>
        public static String implode(String[] arr, String separator)
        {
            return string.Join(separator, arr);
        }

        /// <summary>
        /// Reads total and available physical memory from a "total|available" string. On any
        /// failure (missing field, non-numeric text, COM error) the exception is logged and false
        /// is returned; an output parsed before the failure keeps its value, the rest stay 0.
        /// </summary>
        public static bool GlobalMemoryStatusEx(out ulong ulTotalPhys, out ulong ulAvailPhys)
        {
            ulTotalPhys = 0;
            ulAvailPhys = 0;

            try
            {
                string retVal = COMHelper.SysUtils.GlobalMemoryStatus();

                string[] split = retVal.Split('|');

                // Only the first two fields are read, so "8589934592|4294967296|x" still gives
                // total 8589934592 and available 4294967296.
                ulTotalPhys = ulong.Parse(split[0]);
                ulAvailPhys = ulong.Parse(split[1]);

                return true;
            }
            catch (Exception ex)
            {
                Logger.Instance.LogException(ex);
            }

            return false;
        }

        /// <summary>
        /// Same pattern as GlobalMemoryStatusEx with a single number: text that is not a whole
        /// non-negative number makes Parse throw, which is logged and gives false with networkUsage
        /// 0.
        /// </summary>
        public static bool GetNetworkUsage(out ulong networkUsage)
        {
            networkUsage = 0;

            try
            {
                string retVal = COMHelper.SysUtils.GetNetworkUsage();

                networkUsage = ulong.Parse(retVal);

                return true;
            }
            catch (Exception ex)
            {
                Logger.Instance.LogException(ex);
            }

            return false;
        }
        
        /// <summary>
        /// Expects "idle|kernel|user". Each field is parsed as ulong before the cast to long, so a
        /// minus sign makes Parse throw. Outputs parsed before a failing field keep their values
        /// when false is returned.
        /// </summary>
        public static bool GetSystemTimes(out long lpIdleTime,out long lpKernelTime,out long lpUserTime)
        {
            lpIdleTime = 0;
            lpKernelTime = 0;
            lpUserTime = 0;

            try
            {
                string retVal = COMHelper.SysUtils.GetSystemTimesEx();

                string[] split = retVal.Split('|');

                lpIdleTime = (long)ulong.Parse(split[0]);
                lpKernelTime = (long)ulong.Parse(split[1]);
                lpUserTime = (long)ulong.Parse(split[2]);

                return true;
            }
            catch (Exception ex)
            {
                Logger.Instance.LogException(ex);
            }

            return false;
        }

        /// <summary>
        /// Null means the OS has not been asked yet; once set, the stored answer is reused so the
        /// COM query is not repeated.
        /// </summary>
        private static bool? _is64BitOS = null;

        public static bool Is64BitOS
        {
            get
            {
                if (!_is64BitOS.HasValue)
                {
                    _is64BitOS = COMHelper.SysUtils.Is64BitOS();
                }
                return _is64BitOS ?? false;
            }
        }

        /// <summary>
        /// Decides whether a command line, possibly an unquoted path followed by arguments, starts
        /// with an existing file. Any exception, including the one a null path raises at Trim, is
        /// swallowed and gives false.
        /// </summary>
        public static bool FileWithArgumentsExists(String path)
        {
            try
            {
                // Quotes and spaces are trimmed again after every cut, so "\"C:\x.exe\" -a" first
                // becomes C:\x.exe" -a and after one cut C:\x.exe.
                char[] charsToTrim = { '"', ' ' };
                
                var trimmedPath = path.Trim(charsToTrim);
                // The whole path is checked first, so "C:\Program Files\x.exe" with no arguments
                // is found as it is.
                if (FileExists(trimmedPath))
                {
                    return true;
                }
                // Then cuts trailing space-separated tokens one at a time from the right, testing
                // each shorter prefix, so "C:\Program Files\x.exe -a -b" is checked as
                // "C:\Program Files\x.exe -a", then "C:\Program Files\x.exe", and so on.
                while (trimmedPath.Contains(" "))
                {
                    // Each pass drops the last space and everything after it, so the loop ends
                    // once no space remains.
                    trimmedPath = trimmedPath.Substring(0, trimmedPath.LastIndexOf(' ')).Trim(charsToTrim);
              
                    if (FileExists(trimmedPath))
                    {
                        return true;
                    }
                }
            }
            catch (Exception)
            {
            }

            return false;
        }

        /// <summary>
        /// Searches with no explicit folder and discards the location found, keeping only whether
        /// the name was found.
        /// </summary>
        public static bool SearchPath(string fileName)
        {
            string pathRet = String.Empty;
            return SearchPath(fileName, null, out pathRet);
        }

        /// <summary>
        /// A null or empty Path is sent to COM as String.Empty. Success is judged by a non-blank
        /// result, so a whitespace-only answer counts as not found.
        /// </summary>
        public static bool SearchPath(string fileName, string Path, out string retPath)
        {
            retPath = COMHelper.SysUtils.SearchPath(!String.IsNullOrEmpty(Path) ? Path : String.Empty, fileName);

            return !String.IsNullOrWhiteSpace(retPath);
        }

        public static bool IconExists(String IconPath)
        {
            String buffer = IconPath.Trim().ToLower();

            buffer = COMHelper.SysUtils.PathUnquoteSpaces(buffer);

            // A leading @ is dropped, so "@c:\app\a.dll,-101" is handled like "c:\app\a.dll,-101".
            if (buffer.StartsWith("@"))
                buffer = buffer.Substring(1);

            if (buffer == "%1")
                return true;

            // Text before the first comma is taken as the file and checked with FileExists; the
            // index after the comma is not checked.
            int indexOfComma = buffer.IndexOf(',');

            if (indexOfComma > -1)
            {
                buffer = buffer.Substring(0, indexOfComma);

                return Utils.FileExists(buffer);
            }

            // Without a comma, PathParseIconLocation supplies the file part; a blank result gives
            // false without touching the disk.
            String resource = COMHelper.SysUtils.PathParseIconLocation(buffer);

            return !String.IsNullOrWhiteSpace(resource) && Utils.FileExists(resource);
        }

        /// <summary>
        /// Runs the quoted URL through WScript.Shell. Run's return value is taken as the outcome,
        /// and anything other than 0 triggers a second attempt that passes the same URL to
        /// iexplore.exe. Exceptions from either attempt are logged and reported, never rethrown.
        /// </summary>
        public static void openNormalPage(string website)
        {
            // Stays -1 when the first attempt throws before Run returns, which forces the
            // iexplore.exe fallback.
            int retVal = -1;

            Logger.Instance.LogMessage("Open URL in browser: " + website, Logger.MessageType.UserLog);

            try
            {
                using (dynamic shell = AutomationFactory.CreateObject("WScript.Shell"))
                {
                    retVal = Convert.ToInt32(shell.Run("\"" + website + "\""));
                }
            }
            catch (Exception exc)
            {
                Logger.Instance.LogAndReportException(exc);
            }

            if (retVal != 0)
            {
                try
                {
                    using (dynamic shell = AutomationFactory.CreateObject("WScript.Shell"))
                    {
                        retVal = Convert.ToInt32(shell.Run("iexplore.exe \"" + website + "\""));
                    }
                }
                catch (Exception exc)
                {
                    Logger.Instance.LogAndReportException(exc);
                }
            }
        }

        /// <summary>
        /// Builds the buy page URL from the main site address, the comparison-table flag, the last
        /// recorded IP from settings and the shared query arguments, then opens it. If the IP
        /// cannot be read, the failure is sent as a user event and the page still opens with an
        /// empty ip value.
        /// </summary>
        public static void openBuyPage()
        {
            int intForceComparisonTable = GetComparisonTable(App.AppVersion);

            string currentIp = string.Empty;
            try
            {
                currentIp = wifiProtSL.Database.DB.GetSettingValue("LastOriginalIP");
            }
            catch (Exception ex)
            {
                Utils.logUserEvent("LastOriginalIP", ex.Message);
            }

            GetRequestID();
            // GetBuyPageUrlArgs already returns encoded key=value pairs joined by &, so they are
            // appended after the final & as they are; only the IP is encoded here.
            String url = String.Format(@"{0}/buy.aspx?forceComparisonTable={1}&ip={2}&{3}",
                App.MainWebsiteURL,
                intForceComparisonTable,
                HttpUtility.UrlEncode(currentIp),
                GetBuyPageUrlArgs());

            Utils.openNormalPage(url);
        }

        /// <summary>
        /// Both branches return 1, so the flag sent is 1 for every version type.
        /// </summary>
        private static int GetComparisonTable(App.AppVersionType GuiType)
        {
            switch (GuiType)
            {
                case App.AppVersionType.Normal:
                    return 1;

                default:
                    return 1;
            }
        }

        /// <summary>
        /// Same flow as openBuyPage, except the URL-encoded adapter text goes in the adapters
        /// argument in place of the comparison flag.
        /// </summary>
        public static void openBuyAdaptersPage(String adapter)
        {
            string currentIp = string.Empty;
            try
            {
                currentIp = wifiProtSL.Database.DB.GetSettingValue("LastOriginalIP");
            }
            catch (Exception ex)
            {
                Utils.logUserEvent("LastOriginalIP", ex.Message);
            }

            GetRequestID();
            String url = String.Format(@"{0}/buy.aspx?adapters={1}&ip={2}&{3}",
                App.MainWebsiteURL,
                HttpUtility.UrlEncode(adapter),
                HttpUtility.UrlEncode(currentIp),
                GetBuyPageUrlArgs());
            
            Utils.openNormalPage(url);
        }

        public static string ParseSqlCommand(string commandText, SQLiteParameter[] parameters)
        {
            string retText = commandText;

            if (parameters != null)
            {
                foreach (SQLiteParameter param in parameters)
                {
                    if (param.Value == null)
                    {
                        retText = retText.Replace(param.Name, "NULL");
                    }
                    else if (param.Type == typeof(DateTime))
                    {
                        retText = retText.Replace(param.Name, String.Format("'{0}'", ((DateTime)param.Value).ToString("yyyy-MM-dd HH:mm:ss")));
                    }
                    else if (param.Type == typeof(string))
                    {
                        retText = retText.Replace(param.Name, String.Format("'{0}'", DoubleQuoteForSql(((string)param.Value).Replace("\0", ""))));
                    }
                    else if (param.Type == typeof(byte[]))
                    {
                        retText = retText.Replace(param.Name, String.Format("'{0}'", Convert.ToBase64String((byte[])param.Value)));
                    }
                    else
                    {
                        // Any other type, such as a number, goes in unquoted through ToString.
                        retText = retText.Replace(param.Name, param.Value.ToString());
                    }
                }
            }

            return retText;
        }

        /// <summary>
        /// Result read by DirectoryExists: SkipCheck makes it answer true without further checks,
        /// and InvalidDrive makes it answer false.
        /// </summary>
        private enum VDTReturn { ValidDrive = 0, InvalidDrive = 1, SkipCheck = 3 };
        /// <summary>
        /// Classifies the root of path. CD-ROM, network and removable drives give SkipCheck, and a
        /// root with no directory or of unknown type gives InvalidDrive. Every other type, and a
        /// path with no root at all, gives ValidDrive.
        /// </summary>
        private static VDTReturn ValidDriveType(String path)
        {
            path = COMHelper.SysUtils.PathStripToRoot(path);
            
            if (!String.IsNullOrEmpty(path))
            {
                // The COM result is cast to System.IO.DriveType, so its numbers must follow that
                // enum's values.
                DriveType driveType = (DriveType)COMHelper.SysUtils.GetDriveType(path);

                if (driveType == DriveType.CDRom || driveType == DriveType.Network || driveType == DriveType.Removable)
                {
                    return VDTReturn.SkipCheck;
                }
                if (driveType == DriveType.NoRootDirectory || driveType == DriveType.Unknown)
                {
                    return VDTReturn.InvalidDrive;
                }
            }

            return VDTReturn.ValidDrive;
        }

        /// <summary>
        /// Tries in order: the string as given; the trimmed string with surrounding quotes removed;
        /// the string with environment variables expanded; on a 64-bit OS, the string with 64-bit
        /// folder variables swapped in; and finally a search-path lookup. Any exception is logged
        /// and gives false.
        /// </summary>
        public static bool FileExists(String filePath)
        {
            try
            {
                if (String.IsNullOrWhiteSpace(filePath))
                {
                    return false;
                }

                if (COMHelper.SysUtils.FileExists(filePath))
                {
                    return true;
                }

                // Quotes are stripped only when both ends have one, so "\"C:\a b.exe\"" becomes
                // C:\a b.exe, while C:\a b.exe" with only a closing quote is left as it is.
                String path = filePath.Trim();

                if (path.StartsWith("\"") && path.EndsWith("\""))
                {
                    path = path.Trim(new[]{'"'});
                }

                if (COMHelper.SysUtils.FileExists(path))
                {
                    return true;
                }
                else if (path.Contains("%"))
                {
                    String expandedVariable = COMHelper.SysUtils.ExpandEnvironmentVariables(path);
                    if (COMHelper.SysUtils.FileExists(expandedVariable))
                    {
                        return true;
                    }

                    // On a 64-bit OS a %-path can resolve to the 32-bit folder. These retries map
                    // %programfiles% to %programw6432%, system32 under %windir% or %systemroot% to
                    // sysnative, and %commonprogramfiles% to %commonprogramw6432%, so the 64-bit
                    // location is also tried.
                    if (Utils.Is64BitOS)
                    {
                        // Lower-casing makes the variable matches case-insensitive:
                        // %ProgramFiles%\x.exe becomes %programfiles%\x.exe before the swap to
                        // %programw6432%\x.exe.
                        String pathLower = path.ToLower();
                        if (pathLower.Contains("%programfiles%"))
                        {
                            if (COMHelper.SysUtils.FileExists(COMHelper.SysUtils.ExpandEnvironmentVariables(pathLower.Replace("%programfiles%", "%programw6432%"))))
                            {
                                return true;
                            }
                        }
                        if (pathLower.Contains(@"%windir%\system32"))
                        {
                            if (COMHelper.SysUtils.FileExists(COMHelper.SysUtils.ExpandEnvironmentVariables(pathLower.Replace(@"%windir%\system32", @"%windir%\sysnative"))))
                            {
                                return true;
                            }
                        }
                        if (pathLower.Contains(@"%systemroot%\system32"))
                        {
                            if (COMHelper.SysUtils.FileExists(COMHelper.SysUtils.ExpandEnvironmentVariables(pathLower.Replace(@"%systemroot%\system32", @"%systemroot%\sysnative"))))
                            {
                                return true;
                            }
                        }
                        if (pathLower.Contains("%commonprogramfiles%"))
                        {
                            if (COMHelper.SysUtils.FileExists(COMHelper.SysUtils.ExpandEnvironmentVariables(pathLower.Replace("%commonprogramfiles%", "%commonprogramw6432%"))))
                            {
                                return true;
                            }
                        }
                    }
                    // The expanded text, not the %-form, goes on to SearchPath.
                    path = expandedVariable;
                }

                // Last resort: finds names such as notepad.exe that are not full paths but lie on
                // the search path.
                if (SearchPath(path))
                {
                    return true;
                }
            }
            catch (Exception exc)
            {
                Logger.Instance.LogException(exc);
            }
            return false;
        }

        /// <summary>
        /// Mirrors FileExists with directory checks, but expands the 64-bit swaps with
        /// Environment.ExpandEnvironmentVariables and ends with a drive-type test instead of a
        /// search-path lookup. It has no try/catch, so exceptions from COM reach the caller.
        /// </summary>
        public static Boolean DirectoryExists(String dirPath)
        {
            if (String.IsNullOrWhiteSpace(dirPath))
            {
                return false;
            }

            if (COMHelper.SysUtils.DirectoryExists(dirPath))
            {
                return true;
            }

            String path = dirPath.Trim();

            if (path.StartsWith("\"") && path.EndsWith("\""))
            {
                path = path.Trim(new[] { '"' });
            }

            if (COMHelper.SysUtils.DirectoryExists(path))
            {
                return true;
            }
            else if (path.Contains("%"))
            {
                String expandedVariable = COMHelper.SysUtils.ExpandEnvironmentVariables(path);
                if (COMHelper.SysUtils.DirectoryExists(expandedVariable))
                {
                    return true;
                }

                if (Utils.Is64BitOS)
                {
                    String pathLower = path.ToLower();
                    if (pathLower.Contains("%programfiles%"))
                    {
                        if (COMHelper.SysUtils.DirectoryExists(Environment.ExpandEnvironmentVariables(pathLower.Replace("%programfiles%", "%programw6432%"))))
                        {
                            return true;
                        }
                    }
                    if (pathLower.Contains(@"%windir%\system32"))
                    {
                        if (COMHelper.SysUtils.DirectoryExists(Environment.ExpandEnvironmentVariables(pathLower.Replace(@"%windir%\system32", @"%windir%\sysnative"))))
                        {
                            return true;
                        }
                    }
                    if (pathLower.Contains(@"%systemroot%\system32"))
                    {
                        if (COMHelper.SysUtils.DirectoryExists(Environment.ExpandEnvironmentVariables(pathLower.Replace(@"%systemroot%\system32", @"%systemroot%\sysnative"))))
                        {
                            return true;
                        }
                    }
                    if (pathLower.Contains("%commonprogramfiles%"))
                    {
                        if (COMHelper.SysUtils.DirectoryExists(Environment.ExpandEnvironmentVariables(pathLower.Replace("%commonprogramfiles%", "%commonprogramw6432%"))))
                        {
                            return true;
                        }
                    }
                }

                path = expandedVariable;
            }

            // A path on a removable, CD-ROM or network drive counts as present without being
            // looked up, and one on an unknown drive or a root with no directory counts as absent.
            VDTReturn vdtr = ValidDriveType(path);
            if (vdtr == VDTReturn.InvalidDrive)
            {
                return false;
            }
            else if (vdtr == VDTReturn.SkipCheck)
            {
                return true;
            }

            return FindAnyIllegalChars(path) && false;
        }

        /// <summary>
        /// Splits path at the last directory separator and reports true if either part holds a
        /// character from Path.GetInvalidPathChars. For C:\dir\name the parts are C:\dir and name.
        /// A trailing separator leaves the file name empty, so only the directory part is checked,
        /// and a path with no separator is checked whole.
        /// </summary>
        private static bool FindAnyIllegalChars(String path)
        {
            string directory = path;
            string filename = "";
            int lastIndexOfDirSep = 0;

            if ((lastIndexOfDirSep = path.LastIndexOf(System.IO.Path.DirectorySeparatorChar)) >= 0)
            {
                directory = path.Substring(0, lastIndexOfDirSep);

                if (lastIndexOfDirSep >= 0 && lastIndexOfDirSep + 1 < path.Length)
                    filename = path.Substring(lastIndexOfDirSep + 1);
            }

            if (directory.IndexOfAny(System.IO.Path.GetInvalidPathChars()) != -1)
                return true;

            if (!String.IsNullOrEmpty(filename) && filename.IndexOfAny(System.IO.Path.GetInvalidPathChars()) != -1)
                return true;

            return false;
        }

        /// <summary>
        /// Doubles each single quote so the text can sit inside a '...' SQL literal, so it's
        /// becomes it''s. A null value throws NullReferenceException.
        /// </summary>
        public static string DoubleQuoteForSql(string value)
        {
            return value.Replace("'", "''");
        }

        public static TextWriter logWriter = null;

        /// <summary>
        /// Reads RequestID from the app configuration; on failure the exception is logged and
        /// reported, and an empty string is returned.
        /// </summary>
        public static string GetRequestID()
        {
            string ret = string.Empty;

            try
            {
                ret = App.GetAppConfigSetting("RequestID");                
            }
            catch (System.Exception ex)
            {
                Logger.Instance.LogAndReportException(ex);
            }
            return ret;
        }

        /// <summary>
        /// Every value is URL-encoded, and the result has no leading ? or &amp;, so callers add the
        /// joiner themselves.
        /// </summary>
        public static string GetMarketingUrlArgs()
        {
            var requestID = GetRequestID();
            string result = string.Format("hl={0}&requestID={1}&version={2}&productID={3}",
                        HttpUtility.UrlEncode(ConvertLangToCultureCode(App.ForceLanguage)),
                        HttpUtility.UrlEncode(requestID),
                        HttpUtility.UrlEncode(App.Version),
                        HttpUtility.UrlEncode(App.ProductID.ToString()));
            return result;
        }

        /// <summary>
        /// Same arguments as GetMarketingUrlArgs, with the URL-encoded App.UniqueID placed first.
        /// </summary>
        public static string GetBuyPageUrlArgs()
        {
            var requestID = GetRequestID();
            string result = string.Format("uniqueID={0}&hl={1}&requestID={2}&version={3}&productID={4}",
                        HttpUtility.UrlEncode(App.UniqueID),
                        HttpUtility.UrlEncode(ConvertLangToCultureCode(App.ForceLanguage)),
                        HttpUtility.UrlEncode(requestID),
                        HttpUtility.UrlEncode(App.Version),
                        HttpUtility.UrlEncode(App.ProductID.ToString()));
            return result;
        }

        /// <summary>
        /// Maps a two-letter language to a culture code. Matching ignores case, and blank input, an
        /// unknown language or any exception give en-US. Examples: DE gives de-DE; en gives en-GB
        /// on a PC set to en-GB but en-US on one set to en-AU, which is not in the supported list.
        /// </summary>
        public static string ConvertLangToCultureCode(string lang)
        {
            try
            {
                if (!string.IsNullOrWhiteSpace(lang))
                {
                    switch (lang.ToLower())
                    {
                        case "cs":
                            return "cs-CZ";
                        case "de":
                            return "de-DE";
                        case "en":
                            // For "en" and "pt" the PC's own culture is kept when it is a
                            // supported variant of that language, for example "en-GB" or "pt-PT";
                            // otherwise the default variant is used.
                            return IsSupportedCulture(App.PCLang.Name) && App.PCLang.TwoLetterISOLanguageName == "en" ? App.PCLang.Name : "en-US";
                        case "es":
                            return "es-ES";
                        case "fr":
                            return "fr-FR";
                        case "it":
                            return "it-IT";
                        case "nl":
                            return "nl-NL";
                        case "pl":
                            return "pl-PL";
                        case "pt":
                            // pt gives pt-PT on a PC set to pt-PT, and pt-BR for any other PC
                            // culture.
                            return IsSupportedCulture(App.PCLang.Name) && App.PCLang.TwoLetterISOLanguageName == "pt" ? App.PCLang.Name : "pt-BR";
                        case "ru":
                            return "ru-RU";
                        case "tr":
                            return "tr-TR";
                        default:
                            return "en-US";
                    }
                }

                return "en-US";
            }
            catch (System.Exception ex)
            {
                Logger.Instance.LogAndReportException(ex);
                return "en-US";
            }
        }

        /// <summary>
        /// Exact, case-sensitive match against a fixed list; en and pt are the only languages
        /// listed with two variants, which lets ConvertLangToCultureCode keep the PC's own variant.
        /// </summary>
        private static bool IsSupportedCulture(string cultureName)
        {
            if (cultureName == "cs-CZ" ||
                cultureName == "de-DE" ||
                cultureName == "es-ES" ||
                cultureName == "fr-FR" ||
                cultureName == "it-IT" ||
                cultureName == "nl-NL" ||
                cultureName == "pl-PL" ||
                cultureName == "pt-BR" ||
                cultureName == "pt-PT" ||
                cultureName == "ru-RU" ||
                cultureName == "tr-TR" ||
                cultureName == "en-US" ||
                cultureName == "en-GB")
            {
                return true;
            }
            
            return false;
        }

        /// <summary>
        /// Shorthand for a flag-style event whose value is "1".
        /// </summary>
        public static void logUserEvent(string eventName)
        {
            logUserEvent(eventName, "1");
        }

        /// <summary>
        /// Carries both strings to the worker thread as the single object argument of
        /// ParameterizedThreadStart; CallUserlog unboxes it.
        /// </summary>
        public struct UserlogData
        {
            public string EventName;
            public string EventValue;

            public UserlogData(string eventName, string eventValue)
            {
                EventName = eventName;
                EventValue = eventValue;
            }
        }

        /// <summary>
        /// Logs the event locally at once, then sends it from a new thread, so the caller does not
        /// wait for the web call. For the application-start event the MAC address appears between
        /// name and value in the local log line only; the thread receives the plain name and value.
        /// A failure to log or to start the thread is logged and not rethrown.
        /// </summary>
        public static void logUserEvent(string eventName, string eventValue)
        {
            try
            {
                if (eventName == UserLogEvent.ApplicationStart)
                {
                    Logger.Instance.LogMessage(eventName + ": " + App.GetAddressMAC() + ": " + eventValue, Logger.MessageType.UserLog);
                }
                else
                {
                    Logger.Instance.LogMessage(eventName + ": " + eventValue, Logger.MessageType.UserLog);
                }

                Thread CallWS = new Thread(CallUserlog);
                CallWS.Start(new UserlogData(eventName, eventValue));
            }
            catch (System.Exception e)
            {
                Logger.Instance.LogException(e);
            }
    	}

        /// <summary>
        /// Thread entry point for logUserEvent; data must be a boxed UserlogData, or the cast
        /// throws on the worker thread.
        /// </summary>
        public static void CallUserlog(object data)
        {
            UserlogData ulData = (UserlogData)data;

            wifiProtAppController.CallLogEvent(ulData.EventName, ulData.EventValue);
        }

        /// <summary>
        /// Expects e.UserState to be a UserlogData and, when the call failed, logs an error naming
        /// the event and value together with the error text.
        /// </summary>
        private static void userLog_logEvent2Completed(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                UserlogData ulData = (UserlogData)e.UserState;
                Logger.Instance.LogMessage(String.Format("Error calling userLog.logEvent2, eventName={0}, eventValue={1}). \n{2}",
                    ulData.EventName,
                    ulData.EventValue,
                    e.Error.ToString()),
                    Logger.MessageType.Error);
            }
        }

        /// <summary>
        /// Passed to CallErrorLog as its object argument. msg is placed before the exception text,
        /// ex may be null, and OSVersion is appended after the app version.
        /// </summary>
        public struct ErrorData
        {
            public String msg;
            public Exception ex;
            public String OSVersion;
        };

        /// <summary>
        /// Sends a throttled error report while holding App.WebserviceLock, so concurrent reporters
        /// update the shared counters and last-sent text one at a time.
        /// </summary>
        public static void CallErrorLog(object data)
        {
            bool lockTaken = false;

            try
            {
                System.Threading.Monitor.Enter(App.WebserviceLock, ref lockTaken);

                // The counter resets when more than five minutes have passed since the last sent
                // report and grows by one otherwise; a report goes out only while it stays under
                // 10. Example: after a reset to 0, nine more calls within five minutes reach 9 and
                // still send, and the next reaches 10 and is dropped. Dropped calls do not update
                // lastSentException, so the reset comes five minutes after the last report
                // actually sent.
                if ((System.DateTime.UtcNow - App.lastSentException).TotalMinutes > 5)
                {
                    App.SentExceptions = 0;
                }
                else
                {
                    App.SentExceptions = App.SentExceptions + 1;
                }

                if (App.SentExceptions < 10)
                {
                    App.lastSentException = System.DateTime.UtcNow;

                    string customMessage = ((ErrorData)data).msg;

                    string exceptionMessage = string.Empty;
                    Exception ex = ((ErrorData)data).ex;

                    if (ex != null)
                    {
                        // Layout: custom message, exception message, type name, blank line, stack
                        // trace, then, if present, the inner exception's message and stack trace.
                        // Only one level of inner exception is included.
                        exceptionMessage =
                        customMessage +
                        ex.Message + System.Environment.NewLine +
                        ex.GetType() + System.Environment.NewLine +
                        System.Environment.NewLine +
                        ex.StackTrace +
                        (ex.InnerException == null ? "" : System.Environment.NewLine + ex.InnerException.Message + System.Environment.NewLine + System.Environment.NewLine + ex.InnerException.StackTrace);
                    }
                    else
                    {
                        exceptionMessage = customMessage;
                    }

                    // A text identical to the last one sent is skipped, so a repeating error is
                    // sent once until a different one goes out; the skipped call still counts
                    // toward the throttle.
                    if (exceptionMessage != App.lastSentExceptionData)
                    {
                        App.lastSentExceptionData = exceptionMessage;
                        LogError.logErrorSoapClient myService = new LogError.logErrorSoapClient();
                        // The handler is attached before the async call begins, so a quick
                        // completion is not missed; the client is not kept anywhere after this
                        // method returns.
                        myService.logError2Completed += new EventHandler<LogError.logError2CompletedEventArgs>(logError_logError2Completed);
                        // The third argument joins App.Version and the OS version with a space.
                        myService.logError2Async(exceptionMessage, App.UniqueID, App.Version + " " + ((ErrorData)data).OSVersion, " ", 2, App.ProductID);
                    }
                }
            }
            catch(System.Exception e)
            {
                // Any failure while building or starting the call records the time in
                // App.lastConnectionProblem before logging it.
                App.lastConnectionProblem = System.DateTime.UtcNow;
                Logger.Instance.LogException(e);
            }
            finally
            {
                // lockTaken makes sure Exit runs only if Enter actually acquired the lock, even
                // when Enter itself threw.
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(App.WebserviceLock);
                }
            }
        }

        /// <summary>
        /// Logs the error from the asynchronous call; a successful call needs no handling.
        /// </summary>
        private static void logError_logError2Completed(object sender, LogError.logError2CompletedEventArgs e)
        {
            if (e.Error != null)
            {
                Logger.Instance.LogException(e.Error);
            }
        }

        /// <summary>
        /// Starts start on a new thread and returns without waiting. Only failures to create or
        /// start the thread are caught here; exceptions thrown inside start happen on the new
        /// thread, outside this try.
        /// </summary>
        public static void StartThread(ThreadStart start)
        {
            try
            {
                Thread thread = new Thread(start);

                thread.Start();
            }
            catch (Exception exp)
           {
               Logger.Instance.LogAndReportException(exp);
            }
        }

        /// <summary>
        /// Same as the overload above, passing data as the single argument to start.
        /// </summary>
        public static void StartThread(ParameterizedThreadStart start, object data)
        {
            try
            {
                Thread thread = new Thread(start);

                thread.Start(data);
            }
            catch (Exception exp)
            {
                Logger.Instance.LogAndReportException(exp);
            }
        }

        /// <summary>
        /// Counts by walking the whole sequence once, so an empty sequence gives 0 and a sequence
        /// that can be enumerated only once is used up.
        /// </summary>
        public static int Count(this IEnumerable<DirInfo> enumerable)
        {
            var count = 0;

            foreach (var di in enumerable)
            {
                count += 1;
            }

            return count;
        }
    }
}
