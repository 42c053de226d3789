/*
 * Wraps the antivirus service's named commands for the UI. Each public call packs a "reason" and
 * other string arguments into key/value pairs and sends them through
 * wifiProtAvProxy.Instance.Execute under an "av." method name. It then unpacks ResultCode,
 * ResultCodeStr and, for pending work, PendingOperationId into the caller's ref variables.
 * ExecuteFunction carries commands, ExecuteReadCollection turns list replies into AVThreat items,
 * and UpdateStatus polls "av.GetStatus" into a status snapshot that Status hands out under
 * statusLock. A true return means only that the exchange completed; the ref result code tells
 * whether the command itself succeeded.
 */
using System;
using System.ServiceModel;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.ServiceModel.Channels;
using System.Windows.Threading;
using System.Collections.Generic;
using wifiProtSL;
using wifiProtSL.Misc;
using System.Collections.ObjectModel;
/*
  This module provides core functionality for Antivirus component
*/

namespace wifiProtSL
{
    /// <summary>
    /// Values go to the service as their integer, so Quick travels as "1".
    /// status.nLastFinishedScanType reports one of these numbers back, or -1.
    /// </summary>
    public enum ScanType
    {
        None = 0,
        Quick = 1,        
        Full = 2,
        Custom = 3    
    }

    /// <summary>
    /// Sent as the "action" argument of ProcessFoundThreat as its integer. The values 1, 2 and 4
    /// are distinct bits, not a running sequence.
    /// </summary>
    public enum ThreatAction
    {
        None = 0,        
        Ignore = 1,
        Quarantine = 2,
        Clean = 4,    
    }

    /// <summary>
    /// Only the member names are used here: CalculateImportance returns the text of High.
    /// </summary>
    public enum ThreatImportance
    {
        High = 0,
        Medium = 1,
        Low = 2    
    }

    public enum AVStatus
    {
        NotInstalled = 0,
        InstalledUpdated = 1,
        InstalledNotUpdated = 2,
        Updating = 3,
        AVRunning = 4
    }
    

/// <summary>
/// Static, so every member is shared process-wide: the three threat collections and the status
/// snapshot each exist once for all callers.
/// </summary>
static public class avController
{

        // Values from GetStatus function defined in C++ code
    public class status: SvcCommand
        {
            /// <summary>
            /// Each property reads one key of the last reply when it is accessed, so nothing is
            /// cached. Its second argument is the value used when that key gives nothing, matching
            /// the "not happened yet" values noted beside the fields.
            /// </summary>
            public int ResultCode { get { return ToInt32("ResultCode", 0); } }
            public string ResultCodeStr { get { return ToString("ResultCodeStr", ""); } }
            // data section
            public long nLastProcessedPendingOperationId { get { return ToInt64("nLastProcessedPendingOperationId", -1); } }

            public bool bAntivirusApiLoaded { get { return ToBool("bAntivirusApiLoaded", false); } }
            public bool bFailedToLoadApi { get { return ToBool("bFailedToLoadApi", false); } }

            public bool bUpdateInProgress { get { return ToBool("bUpdateInProgress", false); } }
            public int nUpdateProgress { get { return ToInt32("nUpdateProgress", -1); } }      // from 0 to 100, -1 if not started
            public long nLastUpdateFinishTime { get { return ToInt64("nLastUpdateFinishTime", 0); } }   // UTC, 0 if not happened yet
            /// <summary>
            /// Reads the same key as the line above, converted to a DateTime; dtScanStartTime and
            /// dtLastFinishedScanFinishTime pair with their n-prefixed keys the same way.
            /// </summary>
            public DateTime dtLastUpdateFinishTime { get { return ToDateTime("nLastUpdateFinishTime"); } }
            public bool bDefinitionsAreExpired { get { return ToBool("bDefinitionsAreExpired", false); } }
            public string sCurrentlyUpdatedItem { get { return ToString("sCurrentlyUpdatedItem", ""); } }      // package name

            public bool bOnAccessEnabled { get { return ToBool("bOnAccessEnabled", false); } }
            public bool bOnDemandScanInProgress { get { return ToBool("bOnDemandScanInProgress", false); } }
            public int nOnDemandScanProgress { get { return ToInt32("nOnDemandScanProgress", -1); } }  // from 0 to 100, -1 if not started
            public uint nItemsScanned { get { return ToUInt32("nItemsScanned", 0); } }       // count of items being scanned for on-demand scan
            public long nScanStartTime { get { return ToInt64("nScanStartTime", 0); } }      // UTC, 0 if no scans happened yet
            public DateTime dtScanStartTime { get { return ToDateTime("nScanStartTime"); } }
            public int nLastFinishedScanType { get { return ToInt32("nLastFinishedScanType", -1); } }  // ScanType element or -1 if not happened yet
            public long nLastFinishedScanFinishTime { get { return ToInt64("nLastFinishedScanFinishTime", 0); } }   // UTC, 0 if not happened yet
            public DateTime dtLastFinishedScanFinishTime { get { return ToDateTime("nLastFinishedScanFinishTime"); } }
            public string sCurrentlyScannedItem { get { return ToString("sCurrentlyScannedItem", ""); } }      // file path

            public bool bThreatsFound { get { return ToBool("bThreatsFound", false); } }      // just indicates if there are threats in the list, does not mean the list was refreshed
            public uint nThreatListVersion { get { return ToUInt32("nThreatListVersion", 0); } }       // changes every time threat items change (after a refresh)
            public uint nIgnoredListVersion { get { return ToUInt32("nIgnoredListVersion", 0); } }      // changes every time ignored items list is changed
            public uint nQuarantinedListVersion { get { return ToUInt32("nQuarantinedListVersion", 0); } } // changes every time quarantined items list is changed

            public int nQuarantineItemMaxLifetime { get { return ToInt32("nQuarantineItemMaxLifetime", 0); } } // Currently set setting value of this parameter in seconds or -1 if not available

            public bool bDriverInstallationBroken { get { return ToBool("bDriverInstallationBroken", false); } }
        }

        /// <summary>
        /// Shared default scan choice, Quick until assigned. StartOnDemandScan takes its type as a
        /// parameter and does not read this field.
        /// </summary>
        public static ScanType ScanType = ScanType.Quick;

        public static AVStatus AVStatus = AVStatus.NotInstalled;
		
		/// <summary>
		/// This object is replaced on every poll. statusLock guards reading and swapping the
		/// reference.
		/// </summary>
		private static status ConsistentStatus = new status();
		private static object statusLock = new object();

        /// <summary>
        /// Hands out the stored snapshot object itself, not a copy of it. While holding statusLock,
        /// it gives that object a fresh copy of its reply dictionary, so a dictionary obtained
        /// earlier from it stays as it was.
        /// </summary>
        public static status Status
        {
            get
            {
                status returningStatus;

                lock (statusLock)
                {
                    returningStatus = ConsistentStatus;

                    // Null after a failed poll (see UpdateStatus), so there is nothing to copy and
                    // the properties see no reply.
                    if (ConsistentStatus.returnedResult != null)
                    {
                        returningStatus.returnedResult = new Dictionary<string, string>(ConsistentStatus.returnedResult);
                    }
                }
                return returningStatus;
            }
        }

        /// <summary>
        /// Gives the string "High" whatever threatType and scanResultType are;
        /// ExecuteReadCollection stores it in AVThreat.Importance.
        /// </summary>
        public static string CalculateImportance(string threatType, string scanResultType)
        {
            return( ThreatImportance.High.ToString() );
        }

        /// <summary>
        /// Runs one service command and copies its outcome into the ref arguments. Keys missing
        /// from the reply leave the caller's values untouched, so a preset value survives. Returns
        /// false if Execute reports failure or anything throws; an exception is logged first.
        /// </summary>
        public static bool ExecuteFunction( string method,
                                            ref string strResultCode, 
                                            ref int nResultCode,
                                            ref long nPendingId,
                                            List<KeyValuePair<string, string>> args)
        {
            bool retVal = true;

            try
            {
                int nParsed = 0;
                long nParsedLong = 0;
                Dictionary<string, string> result = new Dictionary<string, string>();

                // Execute fills result with the reply's keys and values. Its boolean return, not
                // the result code, decides retVal.
                if ( wifiProtAvProxy.Instance.Execute(method, result, args) )
                {
                    if (result.ContainsKey("ResultCode"))
                    {
                        // A present but unparsable ResultCode becomes -1 (for example "abc" gives
                        // -1), while an absent key keeps the caller's nResultCode.
                        nResultCode = Int32.TryParse(result["ResultCode"], out nParsed) ? nParsed : -1;
                    }

                    if (result.ContainsKey("ResultCodeStr"))
                    {
                        strResultCode = result["ResultCodeStr"];
                    }

                    // Compared against nResultCode after the update above, so if the reply had no
                    // ResultCode, the caller's incoming value decides whether a pending id is
                    // read.
                    if ((int)AsyncResultCode.PENDING == nResultCode)                      // if PENDING operation currently performed
                    {
                        if (result.ContainsKey("PendingOperationId"))
                        {
                            // An unparsable id becomes 0; a missing key leaves nPendingId as
                            // passed in.
                            nPendingId = Int64.TryParse(result["PendingOperationId"], out nParsedLong) ? nParsedLong : 0;
                        }
                    }

                }
                else
                {
                    // Execute reported failure and result is not read, so the ref values keep what
                    // they held.
                    retVal = false;
                }
            }
            catch (Exception ex)
            {
                // An exception part-way through can leave some ref values already updated.
                Logger.Instance.LogAndReportException(ex);

                retVal = false;
            }
            return retVal;
        }

        /// <summary>
        /// Refills listOfItems from a list-type command. Returns true only when the reply was
        /// received and every record parsed; otherwise the collection holds whatever records were
        /// added before the failure.
        /// </summary>
        public static bool ExecuteReadCollection( string method, 
                                                  ref string strResultCode, 
                                                  ref int nResultCode,
                                                  ref long nPendingId,
                                                  ObservableCollection<AVThreat> listOfItems)
        {
            bool retVal = true;

            try
            {
                // Cleared before the call, so a failed call never leaves an older list behind.
                listOfItems.Clear();

                int nParsed = 0;
                string strItemCount = string.Empty;
                Dictionary<string, string> result = new Dictionary<string, string>();

                // Sends no arguments; the whole reply is read back into result.
                if ( wifiProtAvProxy.Instance.Execute( method, result, null))
                {
                    // Apart from the ResultCode, ResultCodeStr, itemCount and PendingOperationId
                    // keys, every key is taken as one threat record. Items are added in the order
                    // the dictionary enumerates its keys, which need not match the service's
                    // numbering.
                    foreach (String key in result.Keys)
                    {
                        if (key == "ResultCode")
                        {
                            nResultCode = Int32.TryParse(result["ResultCode"], out nParsed) ? nParsed : -1;  // if a function finished with error or if PENDING value set, then we won't have data returned by this function
                            if ((int)AsyncResultCode.PENDING == nResultCode)                      // if PENDING operation currently performed
                            {
                                long nParsedLong = 0;
                                // Looked up directly rather than waiting for its own turn in the
                                // loop, so the order of keys does not matter here.
                                if (result.ContainsKey("PendingOperationId"))
                                {
                                    nPendingId = Int64.TryParse( result["PendingOperationId"], out nParsedLong) ? nParsedLong : 0;
                                }
                            }
                        }
                        else if (key == "ResultCodeStr")
                        {
                            strResultCode = result["ResultCodeStr"];
                        }
                        else if (key == "itemCount")
                        {
                            strItemCount = result["itemCount"];
                        }
                        else if (key == "PendingOperationId")
                        {
                            // Read together with ResultCode above.
                        }
                        else
                        {// this must be listOfItems
                            // Each record is one string of fields joined by "(*)": 0 id, 1 Unix
                            // timestamp, 2 threat type, 3 full path, 4 scan result type, 5 extra
                            // text, 6 last action result. A record with fewer than seven fields
                            // makes an index throw, which the catch turns into false while keeping
                            // the earlier records.
                            AVThreat threat = new AVThreat();
                            // StringSplitOptions.None keeps empty fields, so positions stay fixed.
                            // "5(*)x(*)A(*)C:\f.exe(*)B(*)(*)3" yields seven parts, with parts[5]
                            // empty.
                            string[] parts = result[key].Split(new string[] { "(*)" }, StringSplitOptions.None);
                            int nTstamp = 0;
                            long nThreatId = 0;
                            int nLastActionResult = 0;

                            // A field that fails to parse leaves that AVThreat property
                            // unassigned. In the example above, the id becomes 5, the timestamp
                            // "x" leaves FoundDateTime unassigned, and LastActionResult becomes 3.
                            if (Int64.TryParse(parts[0], out nThreatId))
                                threat.Id = nThreatId;

                            if (Int32.TryParse(parts[1], out nTstamp))
                            {
                                DateTime dt = SvcCommand.UnixTimeStampToDateTime(nTstamp);

                                // Short date and short time follow the current culture and are
                                // joined by a hyphen.
                                threat.FoundDateTime = string.Format("{0}-{1}", dt.ToShortDateString(), dt.ToShortTimeString());
                            }

                            if (Int32.TryParse(parts[6], out nLastActionResult))
                            {
                                threat.LastActionResult = nLastActionResult;
                            }

                            // parts[5] is aditional string we can ignore
                            threat.Importance = CalculateImportance(parts[2], parts[4]);

                            // Every fresh record starts with no action. The threat type and scan
                            // result type only feed CalculateImportance and are not stored on the
                            // threat.
                            threat.ActionTaken = ThreatAction.None;
                            threat.FullPath = parts[3];

                            // Adding records one at a time raises a separate change notification
                            // per item on the ObservableCollection.
                            listOfItems.Add(threat);
                        }
                    }
                }
                else
                {
                    retVal = false;
                }
            }
            catch (Exception ex)
            {
                Logger.Instance.LogAndReportException(ex);

                retVal = false;
            }

            return retVal;
        }

        // Updates our Status standard class structure
        public static void UpdateStatus()
        {
            // Builds the new snapshot off to the side and publishes it with a single reference
            // swap, so Status readers never see a half-filled object.
            status tmpStatus = new status();

            try
            {
                tmpStatus.returnedResult = new Dictionary<string, string>();
                // bServiceIsRunning records whether the exchange worked, not any result code
                // inside the reply.
                tmpStatus.bServiceIsRunning = wifiProtAvProxy.Instance.Execute("av.GetStatus", tmpStatus.returnedResult, null);
            }
            catch (Exception ex)
            {
                Logger.Instance.LogAndReportException(ex);

                tmpStatus.bServiceIsRunning = false;
            }

            // Dropping a partly filled reply keeps a failed poll from mixing new keys with missing
            // ones.
            if (tmpStatus.bServiceIsRunning == false)
            {
                tmpStatus.returnedResult = null;                                // in case no news, we don't preserve our data!
            }

            lock (statusLock)
            {
                // Only the swap is locked. The service call above runs without statusLock, so
                // Status readers are not blocked by a slow poll.
                ConsistentStatus = tmpStatus;
            }
        }

        /// <summary>
        /// Appends itemCount, then item1 to itemN, numbered from 1 in array order. ["a","b"] adds
        /// itemCount=2, item1=a, item2=b; an empty array adds only itemCount=0. A null array throws
        /// here, outside ExecuteFunction's try, so the exception reaches the caller of the public
        /// method.
        /// </summary>
        private static void AppendItemsToArgs( List<KeyValuePair<string, string>> args,
                                               string[] items)
        {
            string key;
            string value;

            key = "itemCount";
            value = items.Length.ToString();
            args.Add(new KeyValuePair<string, string>(key, value));

            int nCount = 0;

            foreach (string item in items)
            {
                key = string.Format("item{0}", ++nCount);
                value = item.ToString();
                args.Add(new KeyValuePair<string, string>(key, value));
            }
        }

        /// <summary>
        /// Like the other command wrappers below, it sends "reason" first plus any method-specific
        /// keys, and passes the caller's ref variables straight to ExecuteFunction.
        /// </summary>
        public static bool StartDefinitionUpdate( string sReason,
                                                  ref string strResultCode,
                                                  ref int nResultCode,
                                                  ref long nPendingId)
        {
            List<KeyValuePair<string, string>> args = new List<KeyValuePair<string, string>>();

            args.Add(new KeyValuePair<string, string>("reason", sReason));

            return ExecuteFunction("av.StartDefinitionUpdate", ref strResultCode, ref nResultCode, ref nPendingId, args);
        }

        public static bool EnableOnAccessScan(string sReason,
                                                  ref string strResultCode,
                                                  ref int nResultCode,
                                                  ref long nPendingId)
        {
            List<KeyValuePair<string, string>> args = new List<KeyValuePair<string, string>>();

            args.Add(new KeyValuePair<string, string>("reason", sReason));

            return ExecuteFunction("av.EnableOnAccessScan", ref strResultCode, ref nResultCode, ref nPendingId, args);
        }


        public static bool DisableOnAccessScan( string sReason,
                                                ref string strResultCode,
                                                ref int nResultCode,
                                                ref long nPendingId)
        {
            List<KeyValuePair<string, string>> args = new List<KeyValuePair<string, string>>();

            args.Add(new KeyValuePair<string, string>("reason", sReason));

            return ExecuteFunction("av.DisableOnAccessScan", ref strResultCode, ref nResultCode, ref nPendingId, args);
        }

        /// <summary>
        /// Shared list instances. The Get methods fill whichever collection they are given and
        /// clear it first, so passing one of these replaces its whole contents.
        /// </summary>
        public static ObservableCollection<AVThreat> ignoredItems = new ObservableCollection<AVThreat>();
        public static ObservableCollection<AVThreat> foundThreats = new ObservableCollection<AVThreat>();
        public static ObservableCollection<AVThreat> quarantinedItems = new ObservableCollection<AVThreat>();

        /// <summary>
        /// Reads "av.GetQuarantinedItems" into the given collection; with a PENDING result code
        /// only the pending id comes back and the collection stays empty.
        /// </summary>
        public static bool GetQuarantinedItems( ref string strResultCode, 
                                                ref int nResultCode,
                                                ref long nPendingId,
                                                ObservableCollection<AVThreat> quarantineCollection)
        {
            return ExecuteReadCollection("av.GetQuarantinedItems", ref strResultCode, ref nResultCode, ref nPendingId, quarantineCollection);
        }

        public static bool GetIgnoredItems( ref string strResultCode, 
                                            ref int nResultCode,
                                            ref long nPendingId,
                                            ObservableCollection<AVThreat> ignoredCollection)
        {
            return ExecuteReadCollection("av.GetIgnoredItems", ref strResultCode, ref nResultCode, ref nPendingId, ignoredCollection);
        }

        public static bool GetFoundThreats( ref string strResultCode, 
                                            ref int nResultCode,
                                            ref long nPendingId,
                                            ObservableCollection<AVThreat> threatsCollection)
        {
            return ExecuteReadCollection("av.GetFoundThreats", ref strResultCode, ref nResultCode, ref nPendingId, threatsCollection);
        }


        /// <summary>
        /// scanType goes out as the enum's integer: Full gives "2", None gives "0".
        /// </summary>
        public static bool StartOnDemandScan( string sReason,
                                              ScanType nScanType,    // use ScanType.None if you want to use the latest settings
                                              ref string strResultCode,
                                              ref int nResultCode,
                                              ref long nPendingId)
        {
            List<KeyValuePair<string, string>> args = new List<KeyValuePair<string, string>>();

            args.Add(new KeyValuePair<string, string>("reason", sReason));
            args.Add(new KeyValuePair<string, string>("scanType", ((int)nScanType).ToString()));

            return ExecuteFunction("av.StartOnDemandScan", ref strResultCode, ref nResultCode, ref nPendingId, args);
        }

        public static bool CancelOnDemandScan(  string sReason,
                                                ref string strResultCode,
                                                ref int nResultCode,
                                                ref long nPendingId)
        {
            List<KeyValuePair<string, string>> args = new List<KeyValuePair<string, string>>();

            args.Add(new KeyValuePair<string, string>("reason", sReason));

            return ExecuteFunction("av.CancelOnDemandScan", ref strResultCode, ref nResultCode, ref nPendingId, args);
        }


        /// <summary>
        /// action goes out as an integer (Quarantine gives "2") and the paths as itemCount/itemN
        /// keys, so one call can act on several threats.
        /// </summary>
        public static bool ProcessFoundThreat( string sReason,
                                               string[] items,      // items should be the full paths of the found threat files/folders
                                               ThreatAction threatAction,
                                               ref string strResultCode,
                                               ref int nResultCode,
                                               ref long nPendingId)
        {
            List<KeyValuePair<string, string>> args = new List<KeyValuePair<string, string>>();

            args.Add(new KeyValuePair<string, string>("reason", sReason));
            args.Add(new KeyValuePair<string, string>("action", ((int)threatAction).ToString()));
            
            AppendItemsToArgs( args, items);
            
            return ExecuteFunction("av.ProcessFoundThreat", ref strResultCode, ref nResultCode, ref nPendingId, args);
        }

        /// <summary>
        /// Wraps one path in a one-element array, which yields itemCount=1 and item1 set to the
        /// path.
        /// </summary>
        public static bool AddIgnoredItem( string sReason,
                                           string fileOrFolderPath,     // file or folder name to be added to the ignored list
                                           ref string strResultCode,
                                           ref int nResultCode,
                                           ref long nPendingId)
        {
            string[] items = { fileOrFolderPath };
            return AddIgnoredItem(sReason, items, ref strResultCode, ref nResultCode, ref nPendingId);
        }

        public static bool AddIgnoredItem( string sReason,
                                           string[] items,      // items should be the full paths of the found threat files/folders selected by user and identified to be ignored
                                           ref string strResultCode,
                                           ref int nResultCode,
                                           ref long nPendingId)
        {
            List<KeyValuePair<string, string>> args = new List<KeyValuePair<string, string>>();

            args.Add(new KeyValuePair<string, string>("reason", sReason));

            AppendItemsToArgs( args, items);

            return ExecuteFunction("av.AddIgnoredItem", ref strResultCode, ref nResultCode, ref nPendingId, args);
        }

        public static bool RemoveIgnoredItem(   string sReason,
                                                long id,     // id of the item to be removed from the ignored items list
                                                ref string strResultCode,
                                                ref int nResultCode,
                                                ref long nPendingId)
        {
            // The id is sent as its decimal string in item1, so this command's items carry ids
            // rather than paths.
            string[] items = { id.ToString() };
            return RemoveIgnoredItem(sReason, items, ref strResultCode, ref nResultCode, ref nPendingId);
        }

        public static bool RemoveIgnoredItem(   string sReason,
                                                string[] items,     // items selected by user and identified to be removed from the ignored items list
                                                ref string strResultCode,
                                                ref int nResultCode,
                                                ref long nPendingId)
        {
            List<KeyValuePair<string, string>> args = new List<KeyValuePair<string, string>>();

            args.Add(new KeyValuePair<string, string>("reason", sReason));

            AppendItemsToArgs(args, items);

            return ExecuteFunction("av.RemoveIgnoredItem", ref strResultCode, ref nResultCode, ref nPendingId, args);
        }

        public static bool SetQuarantineItemMaxLifetime(    string sReason,
                                                            int nSeconds,
                                                            ref string strResultCode,
                                                            ref int nResultCode,
                                                            ref long nPendingId)
        {
            List<KeyValuePair<string, string>> args = new List<KeyValuePair<string, string>>();

            args.Add(new KeyValuePair<string, string>("reason", sReason));
            // The lifetime goes out in seconds under period_sec; status.nQuarantineItemMaxLifetime
            // reports the value back.
            args.Add(new KeyValuePair<string, string>("period_sec", nSeconds.ToString()));

            return ExecuteFunction("av.SetQuarantineItemMaxLifetime",ref strResultCode, ref nResultCode, ref nPendingId, args);
        }

        /// <summary>
        /// items travel as itemCount/itemN keys like the other list commands; the caller decides
        /// what each entry holds.
        /// </summary>
        public static bool QuarantineRestore(   string sReason,
                                                string[] items,
                                                ref string strResultCode,
                                                ref int nResultCode,
                                                ref long nPendingId)
        {
            List<KeyValuePair<string, string>> args = new List<KeyValuePair<string, string>>();

            args.Add(new KeyValuePair<string, string>("reason", sReason));

            AppendItemsToArgs(args, items);

            return ExecuteFunction("av.QuarantineRestore", ref strResultCode, ref nResultCode, ref nPendingId, args);
        }

        /// <summary>
        /// Sends the command named "av.QuarantineRemove", so this method's name and the service
        /// command's name differ.
        /// </summary>
        public static bool QuarantineDelete(string sReason,
                                            string[] items,
                                                ref string strResultCode,
                                                ref int nResultCode,
                                                ref long nPendingId)
        {
            List<KeyValuePair<string, string>> args = new List<KeyValuePair<string, string>>();

            args.Add(new KeyValuePair<string, string>("reason", sReason));

            AppendItemsToArgs(args, items);

            return ExecuteFunction("av.QuarantineRemove", ref strResultCode, ref nResultCode, ref nPendingId, args);
        }

        public static bool SetAVInstallationUserChoice( string sReason,
                                                        bool bActivateOnAccessScan,
                                                        ref string strResultCode,
                                                        ref int nResultCode,
                                                        ref long nPendingId)
        {
            List<KeyValuePair<string, string>> args = new List<KeyValuePair<string, string>>();

            args.Add(new KeyValuePair<string, string>("reason", sReason));
            // The flag travels as "1" or "0", not as true or false.
            args.Add(new KeyValuePair<string, string>("bActivateOnAccess", bActivateOnAccessScan ? "1" : "0"));

            return ExecuteFunction("av.SetAVInstallationUserChoice", ref strResultCode, ref nResultCode, ref nPendingId, args);
        }
    }

}
