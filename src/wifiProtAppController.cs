/*
 * Carries requests from the GUI to a background service and keeps the client-side copies of
 * license and connection state. Most calls go through one of two proxies: wifiProtSvcProxy2
 * exchanges string dictionaries that carry a ResultCode key, and wifiProtSvcProxy returns raw byte
 * buffers that each method unpacks at fixed offsets (a leading int status, then for text results
 * length fields and UTF-16 text). UpdateStatus polls the service and swaps in a fresh status
 * snapshot under statusLock. The VPN and protection getters, such as OpenVPN_GetState, read only
 * that cached snapshot, so they report what the last UpdateStatus saw. The license type lives in
 * one locked field that the ChangeLicenseType_SetVal variants set, and some of them also push it
 * to the service or refresh the main window. Most wrappers log exceptions and turn them into a
 * false, empty or default result instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Threading;
using wifiProtSL.Misc;
using System.Xml.Serialization;
using System.Xml.Linq;
using System.Linq;
using System.Collections;
using System.Globalization;

using System.ComponentModel;
using System.ServiceModel;
using System.Runtime.CompilerServices;
using System.Windows.Controls;



namespace wifiProtSL
{
    public static class wifiProtAppController
    {
        /// <summary>
        /// The numbers are explicit because status casts raw integers from the VpnCfg.nLastResult
        /// keys straight into this type, so renumbering a member changes how every reported code is
        /// read. The -1 fallback used in status matches no member.
        /// </summary>
        public enum UPDATE_RESULTS
        {
            UPDATED_OK = 0,                         // results of a successfull update of remote configuration

            BAD_LICENSE = 1,                        // wrong, revoked or expired license key
            TOO_BUSY = 2,                           // no available server could be reached

            COMMUNICATION_ERROR_RETRY = 3,          // communication error between client and server, retry the update after a while
            COMMUNICATION_ERROR_DONT_RETRY = 4,

            OPENVPN_USAGE_NOT_ENABLED = 5,
            NO_LICENSE = 6,
            JUST_STARTED = 7,
            SERVER_ERROR = 8,
            SERVER_TIMEOUT = 9,
            LICENSE_EXPIRED = 10,
            NO_SERVERS_AVAILABLE = 11,
            NO_INTERNET_AVAILABLE = 12,
            UNKNOWN_ERROR = 13,
            RETRY_AGAIN = 14,
            LICENSE_MISMATCH = 15,
        }

        /// <summary>
        /// There are no explicit values, so a member's position is its integer: 0 is disconnected,
        /// 3 is connected and 7 is verified. Inserting or reordering members shifts the meaning of
        /// every VpnCfg.nVpnState value the service sends.
        /// </summary>
        public enum conn_state_t
        {
            disconnected,
            connecting,
            reconnecting,
            connected,
            disconnecting,
            suspending,
            suspended,
            verified
        }

        /// <summary>
        /// Only connected and verified count. Reconnecting, suspending, the other states and any
        /// unnamed value such as (conn_state_t)-1 all return false.
        /// </summary>
        public static bool IsConnected(conn_state_t state)
        {
            return state == conn_state_t.connected || state == conn_state_t.verified;
        }

        /// <summary>
        /// Guards realLicenseType. LicenseType and each ChangeLicenseType_SetVal variant take it
        /// for every read and write of that field.
        /// </summary>
        private static object licenseTypeLock = new object();
        private static eLicenseType realLicenseType = eLicenseType.Undefined;

        /// <summary>
        /// The value is copied under the lock, so a reader never overlaps a setter. It stays
        /// eLicenseType.Undefined until one of the setters below runs.
        /// </summary>
        public static eLicenseType LicenseType
        {
            get
            {
                eLicenseType licenseType = eLicenseType.Undefined;
                lock (licenseTypeLock)
                {
                    licenseType = realLicenseType;
                }
                return licenseType;
            }
        }

        /// <summary>
        /// Writes memory only. It writes even when the value is unchanged, and it neither calls the
        /// service nor refreshes the window.
        /// </summary>
        public static void ChangeLicenseType_SetVal(eLicenseType newType, string sReason)
        {
            try
            {
                Misc.Logger.Instance.LogMessage("ChangeLicenseType_SetVal: newType = " + newType + "; reason = " + sReason, Misc.Logger.MessageType.Info);

                lock (licenseTypeLock)
                {
                    realLicenseType = newType;
                }
            }
            catch (System.Exception ex)
            {
                Logger.Instance.LogAndReportException(ex);
            }
        }

        /// <summary>
        /// Changes memory and persists through SetLicenseType only when the new type differs from
        /// the old one. An equal value is logged and nothing else happens.
        /// </summary>
        public static void ChangeLicenseType_SetVal_DB(eLicenseType newType, string sReason)
        {
            try
            {
                Misc.Logger.Instance.LogMessage("ChangeLicenseType_SetVal_DB: newType = " + newType + "; reason = " + sReason, Misc.Logger.MessageType.Info);

                lock (licenseTypeLock)
                {
                    var oldType = realLicenseType;
                    if (oldType != newType)
                    {
                        realLicenseType = newType;
                        // This service round-trip runs while licenseTypeLock is held, so
                        // LicenseType readers wait for it. Its boolean result is not used, so
                        // memory keeps the new value whatever the service answered.
                        SetLicenseType(newType);
                    }
                }
            }
            catch (System.Exception ex)
            {
                Logger.Instance.LogAndReportException(ex);
            }
        }

        /// <summary>
        /// The comparison happens under the lock, but UpdateRegistartionStatusAsync runs after the
        /// lock is released, so the window refresh never holds it. Example: Undefined to another
        /// type triggers a refresh; setting the same type again only logs.
        /// </summary>
        public static void ChangeLicenseType_SetVal_Update(eLicenseType newType, string sReason)
        {
            try
            {
                Misc.Logger.Instance.LogMessage("ChangeLicenseType_SetVal_Update: newType = " + newType + "; reason = " + sReason, Misc.Logger.MessageType.Info);

                eLicenseType oldType = newType;
                lock (licenseTypeLock)
                {
                    oldType = realLicenseType;
                    if (oldType != newType)
                    {
                        realLicenseType = newType;
                    }
                }
                if (oldType != newType)
                {
                    App.MainWindowWifi.UpdateRegistartionStatusAsync();
                }
            }
            catch (System.Exception ex)
            {
                Logger.Instance.LogAndReportException(ex);
            }
        }

        /// <summary>
        /// Combines both paths: SetLicenseType runs inside the lock, then the window refresh runs
        /// outside it. Both happen only on a real change.
        /// </summary>
        public static void ChangeLicenseType_SetVal_DB_Update(eLicenseType newType, string sReason)
        {
            try
            {
                Misc.Logger.Instance.LogMessage("ChangeLicenseType_SetVal_DB_Update: newType = " + newType + "; reason = " + sReason, Misc.Logger.MessageType.Info);

                eLicenseType oldType = newType;
                lock (licenseTypeLock)
                {
                    oldType = realLicenseType;
                    if (oldType != newType)
                    {
                        realLicenseType = newType;
                        SetLicenseType(newType);
                    }
                }
                if (oldType != newType)
                {
                    App.MainWindowWifi.UpdateRegistartionStatusAsync();
                }
            }
            catch (System.Exception ex)
            {
                Logger.Instance.LogAndReportException(ex);
            }
        }

        /// <summary>
        /// A read-only view over the dictionary that wp.GetStatus returns. Each property hands one
        /// key and a fallback to the SvcCommand converters, and the keys use dotted group names.
        /// Properties typed as enums cast the raw integer without checking that it names a member.
        /// </summary>
        public class status : SvcCommand
        {
            public int ResultCode
            {
                get { return ToInt32("ResultCode", 0); }
            }
            public string ResultCodeStr
            {
                get { return ToString("ResultCodeStr", ""); }
            }

            public long nLastProcessedPendingOperationId
            {
                get { return ToInt64("nLastProcessedPendingOperationId", -1); }
            }

            public string sUniqueId
            {
                get { return ToString("sUniqueId", ""); }
            }

            public string sProductId
            {
                get { return ToString("sProductId", ""); }
            }

            public int nSendAllUserLogsLastFinishedReportResult
            {
                get { return ToInt32("SendAllUserLogs.nLastFinishedReportResult", -1); }
            }

            public string sLastOriginalLocation
            {
                get { return ToString("UserLocation.sLastOriginal", ""); }
            }
            public string sLastSecuredLocation
            {
                get { return ToString("UserLocation.sLastSecured", ""); }
            }

            public string sGuiAction
            {
                get { return ToString("GUI.Action", ""); }
            }
            public bool bHackerDetectionThreadRunning
            {
                get { return ToBool("HackerDetection.bThreadRunning", false); }
            }
            public uint dwHackerDetectionAttackId
            {
                get { return ToUInt32("HackerDetection.dwAttackId", 0); }
            }

            /// <summary>
            /// The -1 fallback casts to a value outside conn_state_t, which IsConnected treats as
            /// not connected.
            /// </summary>
            public conn_state_t VpnConnectionState
            {
                get { return (conn_state_t)ToInt32("VpnCfg.nVpnState", -1); }
            }

            public bool bVpnCfgProtectionEnabled
            {
                get { return ToBool("VpnCfg.bProtectionEnabled", false); }
            }
            public bool bVpnCfgAutomaticAlgorithmEnabled
            {
                get { return ToBool("VpnCfg.bAutomaticAlgorithmEnabled", false); }
            }
            public bool bVpnCfgProtectionStartedBySvc
            {
                get { return ToBool("VpnCfg.bProtectionStartedBySvc", false); }
            }

            public bool bVpnCfgCertificateUpdateInProgress
            {
                get { return ToBool("VpnCfg.bCertificateUpdateInProgress", false); }
            }

            public UPDATE_RESULTS nVpnCfgLastResult
            {
                get { return (UPDATE_RESULTS)ToInt32("VpnCfg.nLastResult", -1); }
            }
            public UPDATE_RESULTS nVpnCfgLastResult2
            {
                get { return (UPDATE_RESULTS)ToInt32("VpnCfg.nLastResult2", -1); }
            }

            /// <summary>
            /// Unlike the other strings here, the fallback is the non-empty marker
            /// "&lt;noVpnDnsResolverType&gt;" rather than "".
            /// </summary>
            public string sLastVpnDnsType
            {
                get { return ToString("VpnCfg.LastDnsType", "<noVpnDnsResolverType>"); }
            }

            public string sAvailableServerCountries
            {
                get { return ToString("VpnCfg.sAvailableServerCountries", ""); }
            }

            public string sActuallyConnectedServerCountry
            {
                get { return ToString("VpnCfg.sActuallyConnectedServerCountry", ""); }
            }
        }

        /// <summary>
        /// Starts as a freshly constructed status that was not filled by wp.GetStatus. UpdateStatus
        /// replaces the whole object rather than filling this one.
        /// </summary>
        private static status ConsistentStatus = new status();
        private static object statusLock = new object();

        /// <summary>
        /// Returns the current snapshot under statusLock. UpdateStatus replaces the snapshot object
        /// rather than changing it, so readers never see a half-filled status; the dictionary is
        /// copied into the shared instance itself, not into a separate object.
        /// </summary>
        public static status Status
        {
            // The returned object is the shared snapshot itself, not a clone; each read only gives
            // it a fresh copy of its dictionary. A caller that keeps the result goes on seeing
            // that snapshot after later UpdateStatus calls, because those calls install a new
            // object.
            get
            {
                status result;
                // The reader and UpdateStatus take the same lock object, so the reference cannot
                // be swapped while the snapshot and its dictionary are read.
                lock (statusLock)
                {
                    result = ConsistentStatus;
                    if (ConsistentStatus.returnedResult != null)
                    {
                        result.returnedResult = new Dictionary<string, string>(ConsistentStatus.returnedResult);

                    }
                }
                return result;
            }
        }

        /// <summary>
        /// Calls wp.GetStatus outside the lock, so Status readers are not blocked during the
        /// service call; only the reference swap is locked. Execute's result becomes
        /// bServiceIsRunning. On a false result or an exception the dictionary is dropped, so the
        /// published snapshot carries no partial data, and nothing is rethrown.
        /// </summary>
        public static void UpdateStatus()
        {
            status stat = new status();
            try
            {
                stat.returnedResult = new Dictionary<string, string>();

                stat.bServiceIsRunning = wifiProtSvcProxy2.Instance.Execute("wp.GetStatus", stat.returnedResult, null);
            }
            catch (System.Exception ex)
            {
                Logger.Instance.LogAndReportException(ex);
                stat.bServiceIsRunning = false;
            }
            if (!stat.bServiceIsRunning)
            {
                stat.returnedResult = null;
                // leave everything else on default, avoiding uninit fields
            }

            lock (statusLock)
            {
                ConsistentStatus = stat;
            }
        }

        /// <summary>
        /// Returns whether the service call went through, not whether the logs were sent, so a
        /// nonzero ResultCode still returns true. Each ref output is written only when its key is
        /// present, so callers should preset them, and an unparsable ResultCode becomes -1.
        /// nPendingId is set only when the code equals AsyncResultCode.PENDING and a
        /// PendingOperationId key came back; unparsable text gives 0.
        /// </summary>
        public static bool SendAllUserLogs(string userEmail, string comment, ref string strResultCode, ref int nResultCode, ref long nPendingId)
        {
            bool res = true;
            int nRetCodeInt = 0;
            long nPendingIdLong = 0;

            try
            {
                // input parameters
                var method = "wp.SendAllUserLogs";
                // output parameters
                Dictionary<string, string> returnedResult = new Dictionary<string, string>();
                // input parameters
                List<KeyValuePair<string, string>> parameters = new List<KeyValuePair<string, string>>();
                parameters.Add(new KeyValuePair<string, string>("email", userEmail));
                parameters.Add(new KeyValuePair<string, string>("comment", comment));

                if (wifiProtSvcProxy2.Instance.Execute(method, returnedResult, parameters))
                {
                    if (returnedResult.ContainsKey("ResultCode")) nResultCode = (int.TryParse(returnedResult["ResultCode"], out nRetCodeInt)) ? nRetCodeInt : -1;
                    if (returnedResult.ContainsKey("ResultCodeStr")) strResultCode = returnedResult["ResultCodeStr"];

                    // error of SendAllUserLogs() meana already processed and communicated result, so it is not really an error
                    if ((int)AsyncResultCode.PENDING == nResultCode && returnedResult.ContainsKey("PendingOperationId"))
                    {
                        nPendingId = (long.TryParse(returnedResult["PendingOperationId"], out nPendingIdLong)) ? nPendingIdLong : 0;
                    }
                }
                else
                {
                    // should not get here
                    res = false;
                }
            }
            catch (System.Exception ex)
            {
                Logger.Instance.LogAndReportException(ex);
                res = false;
            }

            return res;
        }

        /// <summary>
        /// Clears the GUI action by sending an empty "action" value. nRetCode starts at -2, so a
        /// reply without ResultCode counts as failure, and so does unparsable text (-1). Only a
        /// ResultCode of 0 returns true.
        /// </summary>
        public static bool ResetGuiAction()
        {
            bool res = true;
            int nRetCodeInt = 0;
            int nRetCode = -2;

            try
            {
                // input parameters
                var method = "wp.SetGuiAction";
                // output parameters
                Dictionary<string, string> returnedResult = new Dictionary<string, string>();
                // input parameters
                List<KeyValuePair<string, string>> parameters = new List<KeyValuePair<string, string>>();
                parameters.Add(new KeyValuePair<string, string>("action", ""));

                if (wifiProtSvcProxy2.Instance.Execute(method, returnedResult, parameters))
                {
                    if (returnedResult.ContainsKey("ResultCode")) nRetCode = (int.TryParse(returnedResult["ResultCode"], out nRetCodeInt)) ? nRetCodeInt : -1;
                    if (nRetCode != 0)
                    {
                        res = false;
                    }

                }
                else
                {
                    // should not get here
                    res = false;
                }

            }
            catch (Exception ex)
            {
                Logger.Instance.LogAndReportException(ex);
                res = false;
            }

            return res;
        }


        /// <summary>
        /// Sends both the name and the default to wp.DB.GetValue. It returns sDefaultValue on a
        /// failed call, an exception, a missing or nonzero ResultCode, or a missing "result" key.
        /// Example: GetSettingValue("x", "5") with ResultCode "3" returns "5"; with ResultCode "0"
        /// and result "" it returns "".
        /// </summary>
        public static string GetSettingValue(string sName, string sDefaultValue = "")
        {
            string sRes = sDefaultValue;
            int nRetCodeInt = 0;
            int nRetCode = -2;

            try
            {
                // input parameters
                var method = "wp.DB.GetValue";
                // output parameters
                Dictionary<string, string> returnedResult = new Dictionary<string, string>();
                // input parameters
                List<KeyValuePair<string, string>> parameters = new List<KeyValuePair<string, string>>();
                parameters.Add(new KeyValuePair<string, string>("valueName", sName));
                parameters.Add(new KeyValuePair<string, string>("defaultValue", sDefaultValue));

                if (wifiProtSvcProxy2.Instance.Execute(method, returnedResult, parameters))
                {
                    if (returnedResult.ContainsKey("ResultCode")) nRetCode = (int.TryParse(returnedResult["ResultCode"], out nRetCodeInt)) ? nRetCodeInt : -1;
                    if (nRetCode == 0)
                    {
                        if (returnedResult.ContainsKey("result")) sRes = returnedResult["result"];
                    }

                }

            }
            catch (Exception ex)
            {
                Logger.Instance.LogAndReportException(ex);
            }

            return sRes;
        }

        /// <summary>
        /// Follows the same rule as ResetGuiAction: it returns true only when the service answers
        /// ResultCode 0, and a missing code keeps -2 and fails.
        /// </summary>
        public static bool SetSettingValue(string sName, string sValue)
        {
            bool res = true;
            int nRetCodeInt = 0;
            int nRetCode = -2;

            try
            {
                // input parameters
                var method = "wp.DB.SetValue";
                // output parameters
                Dictionary<string, string> returnedResult = new Dictionary<string, string>();
                // input parameters
                List<KeyValuePair<string, string>> parameters = new List<KeyValuePair<string, string>>();
                parameters.Add(new KeyValuePair<string, string>("valueName", sName));
                parameters.Add(new KeyValuePair<string, string>("value", sValue));

                if (wifiProtSvcProxy2.Instance.Execute(method, returnedResult, parameters))
                {
                    if (returnedResult.ContainsKey("ResultCode")) nRetCode = (int.TryParse(returnedResult["ResultCode"], out nRetCodeInt)) ? nRetCodeInt : -1;
                    if (nRetCode != 0)
                    {
                        res = false;
                    }

                }
                else
                {
                    // should not get here
                    res = false;
                }

            }
            catch (Exception ex)
            {
                Logger.Instance.LogAndReportException(ex);
                res = false;
            }

            return res;
        }


        /// <summary>
        /// Passes sDate through as text with no parsing or format check here. It uses the same
        /// true-only-on-0 rule as the other setters.
        /// </summary>
        public static bool SetExpirationDate(string sDate)
        {
            bool res = true;
            int nRetCodeInt = 0;
            int nRetCode = -2;

            try
            {
                // input parameters
                var method = "wp.SetExpirationDate";
                // output parameters
                Dictionary<string, string> returnedResult = new Dictionary<string, string>();
                // input parameters
                List<KeyValuePair<string, string>> parameters = new List<KeyValuePair<string, string>>();
                parameters.Add(new KeyValuePair<string, string>("date", sDate));

                if (wifiProtSvcProxy2.Instance.Execute(method, returnedResult, parameters))
                {
                    if (returnedResult.ContainsKey("ResultCode")) nRetCode = (int.TryParse(returnedResult["ResultCode"], out nRetCodeInt)) ? nRetCodeInt : -1;
                    if (nRetCode != 0)
                    {
                        res = false;
                    }

                }
                else
                {
                    // should not get here
                    res = false;
                }

            }
            catch (Exception ex)
            {
                Logger.Instance.LogAndReportException(ex);
                res = false;
            }

            return res;
        }



        /// <summary>
        /// Sends the enum's underlying integer as decimal text, so the service receives the numeric
        /// value and not the member name. The _DB setters call this while they hold
        /// licenseTypeLock.
        /// </summary>
        public static bool SetLicenseType(eLicenseType licenseType)
        {
            bool res = true;
            int nRetCodeInt = 0;
            int nRetCode = -2;

            try
            {
                // input parameters
                var method = "wp.SetLicenseType";
                // output parameters
                Dictionary<string, string> returnedResult = new Dictionary<string, string>();
                // input parameters
                List<KeyValuePair<string, string>> parameters = new List<KeyValuePair<string, string>>();
                parameters.Add(new KeyValuePair<string, string>("type", ((int)licenseType).ToString()));

                if (wifiProtSvcProxy2.Instance.Execute(method, returnedResult, parameters))
                {
                    if (returnedResult.ContainsKey("ResultCode")) nRetCode = (int.TryParse(returnedResult["ResultCode"], out nRetCodeInt)) ? nRetCodeInt : -1;
                    if (nRetCode != 0)
                    {
                        res = false;
                    }

                }
                else
                {
                    // should not get here
                    res = false;
                }

            }
            catch (Exception ex)
            {
                Logger.Instance.LogAndReportException(ex);
                res = false;
            }

            return res;
        }

        /// <summary>
        /// Starts the installer and blocks the calling thread, polling the exit code once a second.
        /// A processId of 0 returns false with nResultCode -1, the initial nExitCode. Exit code 0
        /// returns true, and any other code returns false with that code. strResultCode stays empty
        /// except after an exception, when it holds ex.ToString() and nResultCode is -1.
        /// </summary>
        public static bool InstallAVComponent(string strExePath, ref string strResultCode, ref int nResultCode)
        {
            bool res = true;
            nResultCode = 0;
            strResultCode = string.Empty;

            try
            {
                int processId = AvInstaller.StartInstaller(strExePath);

                // NOTE: GetExitCode returns STILL_ACTIVE while the process is supposed to be running,
                // a process that really exited with the same code can not be distinguished from it.
                const int STILL_ACTIVE = 259;   // same as STATUS_PENDING
                // nErrorCount counts sleeps, and the timeout test runs before each sleep. It
                // therefore fires when nErrorCount reaches 181, about 181 seconds after the start
                // plus call time.
                const int nRetries = 180;
                int nExitCode = -1;
                int nErrorCount = 0;
                DateTime startTime = DateTime.Now;

                // wait till termination for the process is reported
                while (processId != 0)
                {
                    nExitCode = AvInstaller.GetExitCode(processId);
                    // if report is different than == still active, we finished, this can be because we can get process exit code, not only because the process itself exited
                    if (nExitCode != STILL_ACTIVE)
                    {
                        // stop waiting
                        break;
                    }
                    // timeout, too long time passed
                    if (nErrorCount > nRetries)
                    {
                        // On timeout nExitCode still holds 259, so after the loop it is reported
                        // as nResultCode 259 and the nonzero-exit branch logs a second error for
                        // it.
                        res = false;
                        Logger.Instance.LogMessage(string.Format("InstallAVComponent start failed, it timed out ({0}s)", (DateTime.Now - startTime).TotalSeconds), Logger.MessageType.Error);
                        break;
                    }
                    // check again after a while
                    System.Threading.Thread.Sleep(1000);
                    nErrorCount++;
                }

                nResultCode = nExitCode;
                strResultCode = "";

                if (processId == 0)
                {
                    res = false;
                    Logger.Instance.LogMessage("InstallAVComponent start failed", Logger.MessageType.Error);
                }
                else if (nExitCode != 0)
                {
                    res = false;
                    Logger.Instance.LogMessage(string.Format("InstallAVComponent failed, exit code: '{0}'", nExitCode), Logger.MessageType.Error);
                }
                else
                {
                    Logger.Instance.LogMessage("InstallAVComponent succeeded", Logger.MessageType.Info);
                }

            }
            catch (Exception ex)
            {
                res = false;
                nResultCode = -1;
                strResultCode = ex.ToString();
                Logger.Instance.LogAndReportException(ex);
            }

            Logger.Instance.LogMessage("InstallAVComponent return value: " + res, Logger.MessageType.Info);

            return res;
        }

        /// <summary>
        /// A false Execute is turned into an exception so it reaches the same log-and-report path
        /// as other errors. The first four bytes hold the service's return value. A nonzero value
        /// is only logged, and the caller gets no result. An empty buffer makes
        /// BitConverter.ToInt32 throw, and that is caught the same way.
        /// </summary>
        public static void KillwifiProtLauncherApp()
        {
            try
            {
                byte[] data = null;

                // method to call
                string method = "Process.KillwifiProtLauncherApp";

                if (!wifiProtSvcProxy.Instance.Execute(method, out data))
                    throw new Exception("ERROR: " + method + ": Execute()");

                int nRes = BitConverter.ToInt32(data, 0);
                if (nRes != 0)
                {
                    Logger.Instance.LogMessage(
                        "Process.KillwifiProtLauncherApp: RetVal="
                        + nRes,
                        Logger.MessageType.Error);
                }

                return;
            }
            catch (Exception ex)
            {
                Logger.Instance.LogAndReportException(ex);
                return;
            }
        }

        /// <summary>
        /// The four speed structs have the same three fields. GetNetworkUsageEx reads only
        /// InterfaceIdx and writes only Speed, leaving IpAddress as the caller set it.
        /// </summary>
        public struct WifiSpeed
        {
            public int Speed;
            public int InterfaceIdx;
            public string IpAddress;
        }

        public struct Wifi2Speed
        {
            public int Speed;
            public int InterfaceIdx;
            public string IpAddress;
        }

        public struct WiredSpeed
        {
            public int Speed;
            public int InterfaceIdx;
            public string IpAddress;
        }

        public struct _3GSpeed
        {
            public int Speed;
            public int InterfaceIdx;
            public string IpAddress;
        }

        // NOTE: be careful this is called in a main thread, command should need some time
        public static void GetNetworkUsageEx(ref WifiSpeed wifi, ref Wifi2Speed wifi2, ref WiredSpeed wired, ref _3GSpeed _3g)
        {
            try
            {
                // All four interface indexes go in one call. The answer comes back as one
                // '^'-joined string in the same order: wifi, wifi2, wired, 3G.
                string results = COMHelper.SysUtils.GetNetworkUsageEx(wifi.InterfaceIdx, wifi2.InterfaceIdx, wired.InterfaceIdx, _3g.InterfaceIdx);
                string[] resultsSplit = results.Split('^');

                if (resultsSplit.Length != 4)
                {
                    Logger.Instance.LogMessage(string.Format("GetNetworkUsageEx returned {0} results instead of 4. Please investigate!", resultsSplit.Length), wifiProtSL.Misc.Logger.MessageType.Error);
                }

                // Each piece updates its Speed only if it exists and parses. Example: "54^0^100^x"
                // sets wifi 54, wifi2 0 and wired 100 and leaves _3g.Speed unchanged, while "54^0"
                // leaves wired and 3G as they were. A count other than four is logged and still
                // parsed.
                int parsed;
                if (resultsSplit.Length > 0 && int.TryParse(resultsSplit[0], out parsed)) wifi.Speed = parsed;
                if (resultsSplit.Length > 1 && int.TryParse(resultsSplit[1], out parsed)) wifi2.Speed = parsed;
                if (resultsSplit.Length > 2 && int.TryParse(resultsSplit[2], out parsed)) wired.Speed = parsed;
                if (resultsSplit.Length > 3 && int.TryParse(resultsSplit[3], out parsed)) _3g.Speed = parsed;
            }
            catch (System.Exception ex)
            {
                // Uses LogException rather than LogAndReportException, and any Speed already
                // written before the exception keeps its new value.
                Logger.Instance.LogException(ex);
            }
        }

        public enum ConnectedDevicesResults
        {
            Scan_OK = 0,
            Scan_Failed = 1,
            Scan_NotStarted = 2,
            Scan_NothingToDo = 3
        }

        /// <summary>
        /// Appends to the caller's collection without clearing it first. Every status except
        /// Scan_Failed goes on to read the device list, and that status is the return value. The
        /// buffer holds an int status at 0, a character count at 4, a byte count at 8 and UTF-16
        /// text from 12. The character count only gates decoding; the byte count sizes it.
        /// </summary>
        public static ConnectedDevicesResults GetWifiConnectedDevices(System.Collections.ObjectModel.ObservableCollection<Device> devices)
        {
            ConnectedDevicesResults eRes = ConnectedDevicesResults.Scan_Failed;
            const string strMethodName = "SysUtils.GetWifiConnectedDevices";

            try
            {
                byte[] data = null;

                if (!wifiProtSvcProxy.Instance.Execute(strMethodName, out data))
                    throw new Exception(string.Format("ERROR: {0}: Execute()", strMethodName));

                eRes = (ConnectedDevicesResults)BitConverter.ToInt32(data, 0);

                if (eRes != ConnectedDevicesResults.Scan_Failed)
                {
                    int nDevicesStringLength = BitConverter.ToInt32(data, 4);
                    int nDevicesStringLengthInBytes = BitConverter.ToInt32(data, 8);
                    if (nDevicesStringLength > 0)
                    {
                        string strDevices = Encoding.Unicode.GetString(data, 12, nDevicesStringLengthInBytes);
                        int i = -1;

                        // Fields are separated by "^^^", six per device, in the order mac, ip,
                        // name, description, new flag, trusted flag. The flags match "true"
                        // case-insensitively through ToLower.
                        var splitDevice = strDevices.Split(new string[] { "^^^" }, StringSplitOptions.None);

                        // i points at the last field consumed. With 12 pieces, i=-1 reads fields
                        // 0–5, i=5 reads 6–11, and i=11 stops because 11 < 11 fails. A piece count
                        // that is not a multiple of six drives an index out of range; the catch
                        // then returns Scan_Failed, and devices added before that stay in the
                        // collection.
                        while (i < splitDevice.Length - 1 && splitDevice.Length > 0)
                        {
                            var mac = splitDevice[++i];
                            var ip = splitDevice[++i];
                            var name = splitDevice[++i];
                            var description = splitDevice[++i];
                            var isNewDevice = splitDevice[++i].ToLower() == "true";
                            var isTrusted = splitDevice[++i].ToLower() == "true";

                            Device device = new Device(mac, ip, name, description, isNewDevice, isTrusted);
                            devices.Add(device);
                        }
                    }

                }
                else
                {
                    Logger.Instance.LogMessage(
                        string.Format("{0}: RetVal= {1}", strMethodName, eRes)
                        , Logger.MessageType.Error
                        );

                }
            }
            catch (Exception ex)
            {
                Logger.Instance.LogAndReportException(ex);
                return ConnectedDevicesResults.Scan_Failed;
            }

            return eRes;
        }

        /// <summary>
        /// Here a nonzero first int means true. That is the reverse of
        /// SwitchAutomaticProtectionAlgorithm, where 0 means success.
        /// </summary>
        public static bool CallLogEvent(string eventName, string eventValue)
        {
            try
            {
                byte[] data = null;

                // method to call
                string method = "LogUserEventMethod";

                if (!wifiProtSvcProxy.Instance.Execute(method, out data,
                    eventName, eventValue))
                    throw new Exception("ERROR: " + method + ": Execute()");

                return (0 != BitConverter.ToInt32(data, 0));
            }
            catch (Exception ex)
            {
                Logger.Instance.LogAndReportException(ex);
                return false;
            }
        }



        /// <summary>
        /// Tries up to three service methods in order: DisableProtection("gui", reason), then
        /// OpenVPN.Disable2, then OpenVPN.Disable with no arguments. It moves to the next one only
        /// when the previous call succeeded but returned an empty buffer. If all three return
        /// nothing, ToInt32 on the empty buffer throws and the method returns false.
        /// </summary>
        public static bool DisableProtection(string sReason)
        {
            try
            {
                byte[] data = null;

                // method to call
                string method = "DisableProtection";

                if (!wifiProtSvcProxy.Instance.Execute(method, out data,
                    "gui", sReason))
                    throw new Exception("ERROR: " + method + ": Execute()");

                if (data.Length == 0)
                {
                    data = null;
                    method = "OpenVPN.Disable2";
                    // Disable2 gets 0 when the reason starts with "user" and 1 otherwise: "user
                    // button" gives 0 and "timer" gives 1. StartsWith is case-sensitive, so
                    // "User..." counts as not a user action.
                    bool bUserAction = sReason.StartsWith("user");
                    if (!wifiProtSvcProxy.Instance.Execute(method, out data,
                        Convert.ToInt32(!bUserAction)))
                        throw new Exception("ERROR: " + method + ": Execute()");
                }


                if (data.Length == 0)
                {
                    data = null;
                    method = "OpenVPN.Disable";

                    if (!wifiProtSvcProxy.Instance.Execute(method, out data))
                        throw new Exception("ERROR: " + method + ": Execute()");
                }

                var res = (0 != BitConverter.ToInt32(data, 0));
                // The user event is logged once a reply has been parsed, whatever its value, and
                // not when an exception ends the method.
                Misc.Utils.logUserEvent(UserLogEvent.UserAction, string.Format("DisableProtection({0})", sReason));
                return res;
            }
            catch (Exception ex)
            {
                Logger.Instance.LogAndReportException(ex);
                return false;
            }
        }

        /// <summary>
        /// Uses the same three-step fallback as DisableProtection with the Enable methods. nTimeout
        /// reaches only the first call, because OpenVPN.Enable2 and OpenVPN.Enable run without it.
        /// No user event is logged.
        /// </summary>
        public static bool EnableProtection(string sReason, int nTimeout)
        {
            try
            {
                byte[] data = null;

                // method to call
                string method = "EnableProtection";

                if (!wifiProtSvcProxy.Instance.Execute(method, out data,
                    "gui", sReason, nTimeout))
                    throw new Exception("ERROR: " + method + ": Execute()");

                if (data.Length == 0)
                {
                    data = null;
                    method = "OpenVPN.Enable2";
                    bool bUserAction = sReason.StartsWith("user");
                    if (!wifiProtSvcProxy.Instance.Execute(method, out data,
                        Convert.ToInt32(!bUserAction)))
                        throw new Exception("ERROR: " + method + ": Execute()");
                }


                // NOTE: just in case callint Enable2() on OpenVPN failed (previous call) try Enable()
                if (data.Length == 0)
                {
                    data = null;
                    method = "OpenVPN.Enable";

                    if (!wifiProtSvcProxy.Instance.Execute(method, out data))
                        throw new Exception("ERROR: " + method + ": Execute()");
                }

                var res = (0 != BitConverter.ToInt32(data, 0));
                return res;
            }
            catch (Exception ex)
            {
                Logger.Instance.LogAndReportException(ex);
                return false;
            }
        }

        /// <summary>
        /// Reads the cached snapshot and makes no service call, so the state is only as fresh as
        /// the last UpdateStatus.
        /// </summary>
        public static conn_state_t OpenVPN_GetState()
        {
            return Status.VpnConnectionState;
        }

        /// <summary>
        /// The constructor's JUST_STARTED and false defaults last only until
        /// OpenVPN_GetConfigurationManagerState overwrites every field from the snapshot.
        /// </summary>
        public class ConfigurationManagerState
        {
            public bool bProtectionEnabled;
            public UPDATE_RESULTS lastResult;
            public UPDATE_RESULTS lastResult2;
            public bool bCertificateUpdateInProgress;
            public bool bAutomaticAlgorithmEnabled;
            public bool bProtectionStartedBySvc;
            public bool bHackerAttackInProgress;
            public bool bArpSpoofDetectionThreadRunning;

            public ConfigurationManagerState()
            {
                bProtectionEnabled = false;

                lastResult = UPDATE_RESULTS.JUST_STARTED;
                lastResult2 = UPDATE_RESULTS.JUST_STARTED;
                bCertificateUpdateInProgress = false;
                bAutomaticAlgorithmEnabled = false;
                bProtectionStartedBySvc = false;

                bHackerAttackInProgress = false;
                bArpSpoofDetectionThreadRunning = false;

            }
        }

        /// <summary>
        /// Reads Status once, so every field comes from the same snapshot. Reading Status per field
        /// could mix two snapshots if UpdateStatus ran in between.
        /// </summary>
        public static ConfigurationManagerState OpenVPN_GetConfigurationManagerState()
        {
            ConfigurationManagerState res = new ConfigurationManagerState();
            var status = Status;

            res.bProtectionEnabled = status.bVpnCfgProtectionEnabled;
            res.lastResult = status.nVpnCfgLastResult;
            res.lastResult2 = status.nVpnCfgLastResult2;
            res.bCertificateUpdateInProgress = status.bVpnCfgCertificateUpdateInProgress;
            res.bAutomaticAlgorithmEnabled = status.bVpnCfgAutomaticAlgorithmEnabled;
            res.bProtectionStartedBySvc = status.bVpnCfgProtectionStartedBySvc;
            // Any nonzero attack id means an attack is in progress: id 0 gives false and 17 gives
            // true. The ARP flag below comes from HackerDetection.bThreadRunning.
            res.bHackerAttackInProgress = (status.dwHackerDetectionAttackId != 0);
            res.bArpSpoofDetectionThreadRunning = status.bHackerDetectionThreadRunning;
            
            return res;
        }

        /// <summary>
        /// Sends bEnable as 1 or 0, followed by the "gui" source and the reason. It returns true
        /// only when the service returns 0.
        /// </summary>
        public static bool SwitchAutomaticProtectionAlgorithm(string sReason, bool bEnable)
        {
            try
            {
                byte[] data = null;

                // method to call
                string method = "SwitchAutomaticProtectionAlgorithm";

                if (!wifiProtSvcProxy.Instance.Execute(method, out data,
                    Convert.ToInt32(bEnable),
                    "gui", sReason))
                    throw new Exception("ERROR: " + method + ": Execute()");

                int res = BitConverter.ToInt32(data, 0);

                return res == 0;
            }
            catch (Exception ex)
            {
                Logger.Instance.LogAndReportException(ex);
                return false;
            }
        }

        /// <summary>
        /// Comes from the cached snapshot, not the service, so it may not reflect a switch made
        /// just now until the next UpdateStatus.
        /// </summary>
        public static bool IsAutomaticProtectionAlgorithmEnabled()
        {
            return Status.bVpnCfgAutomaticAlgorithmEnabled;
        }

        /// <summary>
        /// Success is a status of 0. The int at offset 4 is passed to GetString as a byte count, so
        /// 34 bytes decode to 17 UTF-16 characters. A nonzero status returns string.Empty, and so
        /// does an empty or short buffer, which throws and is caught.
        /// </summary>
        public static string GetPrimaryMacAddress()
        {
            try
            {
                byte[] data = null;

                // method to call
                string method = "GetPrimaryMacAddress";

                // call the method and TRANSFER the resulting *array of bytes*  to <data>
                if (!wifiProtSvcProxy.Instance.Execute(method, out data))
                    throw new Exception("ERROR: " + method + ": Execute()");

                // unpack
                int nRetVal = BitConverter.ToInt32(data, 0);
                if (nRetVal == 0)
                {
                    // method-specific result is now in data[8....]
                    // get lenth from data[4...7]
                    int nLength = BitConverter.ToInt32(data, 4);

                    return System.Text.Encoding.Unicode.GetString(data, 8, nLength);
                }
                else
                    return string.Empty;
            }
            catch (Exception ex)
            {
                Logger.Instance.LogAndReportException(ex);
                return string.Empty;
            }
        }

        public static string GetProductVersion()
        {
            try
            {
                byte[] data = null;

                // method to call
                string method = "GetProductVersion";

                // call the method and TRANSFER the resulting *array of bytes*  to <data>
                if (!wifiProtSvcProxy.Instance.Execute(method, out data))
                    throw new Exception("ERROR: " + method + ": Execute()");

                if (data.Length == 0)
                {
                    return "0.0.0.1";
                }

                // unpack
                int nRetVal = BitConverter.ToInt32(data, 0);
                if (nRetVal == 1)
                {
                    // method-specific result is now in data[8....]
                    // get lenth from data[4...7]
                    int nLength = BitConverter.ToInt32(data, 4);

                    return System.Text.Encoding.Unicode.GetString(data, 8, nLength);
                }
                else
                    return string.Empty;
            }
            catch (Exception ex)
            {
                Logger.Instance.LogAndReportException(ex);
                return string.Empty;
            }
        }

        /// <summary>
        /// Sets the flag on any completion, whether e reports success, an error or a cancellation.
        /// UserRegistrationDone is a plain public static field with no lock.
        /// </summary>
        private static void wifiWSClient_RegisterUserCompleted(object sender, AsyncCompletedEventArgs e)
        {
            UserRegistrationDone = true;
        }

        public static bool UserRegistrationDone = false;

        private static object netsLock = new object();
        public static Dictionary<NetworkBucket, NetInterface> nets = new Dictionary<NetworkBucket, NetInterface>();

        #region WiFi Profiles

        /// <summary>
        /// The constructor's fPasswordComplexity of -1 holds only for instances not built by
        /// DecodeWifiProfileXml, which stores 0 when the tag is absent.
        /// </summary>
        public class WiFiProfileInfo
        {
            public string sProfileXml;
            public string sInterfaceUUID;
            public bool isKnownPassword;
            public string sName;
            public string sHex;
            public string sConnectionType;
            public bool isConnected;
            public string sAuthentication;
            public string sEncryption;
            public bool bUseOneX;
            public string sKeyType;
            public string sProtected;
            public string sKeyMaterial;
            public double fPasswordComplexity;

            public WiFiProfileInfo()
            {
                fPasswordComplexity = -1;
                isKnownPassword = false;
                isConnected = false;
                bUseOneX = false;
            }
        }

        /// <summary>
        /// Returns the first element in document order whose name matches sName with no namespace,
        /// or null if there is none; later duplicates are ignored. The string converts to an XName
        /// without a namespace, which is why DecodeWifiProfileXml removes the default namespace
        /// first.
        /// </summary>
        internal static XElement GetTag(XDocument xmlDoc, string sName)
        {
            IEnumerable<XElement> enumerable = xmlDoc.Descendants(sName);

            foreach (XElement El in enumerable)
                return El;
            return null;

        }
        internal static string GetString(XElement element, string sDefault = "")
        {

            if (element == null) return sDefault;
            return element.Value;

        }
        /// <summary>
        /// Parses with the en-US number format, so "0.75" reads the same whatever the machine's
        /// culture. An element that is present but empty or non-numeric throws FormatException.
        /// Nothing here catches it, so GetWifiProfiles ends with false.
        /// </summary>
        internal static double GetDouble(XElement element, double fDefault = 0)
        {
            if (element == null) return fDefault;
            NumberFormatInfo df = new System.Globalization.CultureInfo("en-US").NumberFormat;
            return Double.Parse(GetString(element, ""), df);
        }

        internal static WiFiProfileInfo DecodeWifiProfileXml(string xmlString)
        {
            WiFiProfileInfo p = new WiFiProfileInfo();

            // Renaming "xmlns=" to an ordinary "prexmlns" attribute removes the default namespace,
            // so the plain names passed to GetTag match. The rewrite hits every occurrence of that
            // text, including inside values, but sProfileXml keeps the untouched input.
            string xmlStringNoNamespace = xmlString.Replace("xmlns=", "prexmlns=");

            // Malformed text makes XDocument.Parse throw XmlException, which the catch in
            // GetWifiProfiles handles.
            XDocument xn = XDocument.Parse(xmlStringNoNamespace);

            p.sProfileXml = xmlString;
            p.sInterfaceUUID = GetString(GetTag(xn, "InterfaceUUID"), "");
            // Flags compare lowercased text with "true", so "True" and "TRUE" count, and anything
            // else, including a missing tag, is false. sProtected is kept as text, with "false" as
            // its default.
            p.isKnownPassword = GetString(GetTag(xn, "knownpassword"), "false").ToLower() == "true";
            p.sName = GetString(GetTag(xn, "name"), "");
            p.sHex = GetString(GetTag(xn, "hex"), "");
            p.sConnectionType = GetString(GetTag(xn, "connectionType"), "");
            p.sAuthentication = GetString(GetTag(xn, "authentication"), "");
            p.sEncryption = GetString(GetTag(xn, "encryption"), "");
            p.bUseOneX = GetString(GetTag(xn, "useOneX"), "false").ToLower() == "true";
            p.sKeyType = GetString(GetTag(xn, "keyType"), "");
            p.sProtected = GetString(GetTag(xn, "protected"), "false");
            p.sKeyMaterial = GetString(GetTag(xn, "keyMaterial"), "");
            p.fPasswordComplexity = GetDouble(GetTag(xn, "passwordcomplexity"), 0);
            p.isConnected = GetString(GetTag(xn, "isConnected"), "false").ToLower() == "true";

            return p;
        }

        /// <summary>
        /// Unlike most wrappers here, this throws when Execute fails and has no catch of its own;
        /// GetWifiProfiles provides one. The list is cleared before the call, so it is empty after
        /// any failure. Status 0 returns true even when no profiles came back.
        /// </summary>
        internal static bool GetWifiXmlProfiles(List<string> xmlProfiles)
        {
            xmlProfiles.Clear();

            byte[] data = null;

            // method to call
            string method = "GetWifiProfiles";

            // call the method and TRANSFER the resulting *array of bytes*  to <data>
            if (!wifiProtSvcProxy.Instance.Execute(method, out data))
                throw new Exception("ERROR: " + method + ": Execute()");

            // unpack
            int nRetVal = BitConverter.ToInt32(data, 0);
            if (nRetVal == 0)
            {
                // method-specific result is now in data[12....]
                // get lenth from data[4...7], length in bytes from data[8...11]
                int nLength = BitConverter.ToInt32(data, 4);
                int nLengthBytes = BitConverter.ToInt32(data, 8);

                if (nLength > 0)
                {
                    string sReadResult = System.Text.Encoding.Unicode.GetString(data, 12, nLengthBytes);

                    // Profiles are NUL-separated and empty pieces are skipped, so "A\0B\0" yields
                    // two profiles, not three.
                    string[] strings = sReadResult.Split('\0');
                    foreach (string s in strings)
                    {
                        if (s != "")
                            xmlProfiles.Add(s);
                    }
                }

                return true;
            }
            else
                return false;
        }
        /// <summary>
        /// Clears profiles, then decodes each XML string in order. An exception partway through,
        /// such as from a bad passwordcomplexity value, returns false but leaves the profiles
        /// decoded before it in the list.
        /// </summary>
        public static bool GetWifiProfiles(List<WiFiProfileInfo> profiles)
        {
            try
            {
                bool bRetVal = true;

                profiles.Clear();

                List<string> xmlProfiles = new List<string>();

                if (wifiProtAppController.GetWifiXmlProfiles(xmlProfiles))
                {
                    foreach (string s in xmlProfiles)
                    {
                        profiles.Add(wifiProtAppController.DecodeWifiProfileXml(s));
                    }
                }
                else
                {
                    bRetVal = false;
                }

                return bRetVal;
            }
            catch (Exception ex)
            {
                Logger.Instance.LogAndReportException(ex);
                return false;
            }
        }

        #endregion
    }

}
