using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Messaging;
using wifiProtSL.Database;
using wifiProtSL.Misc;
using wifiProtSL.Resources;

namespace wifiProtSL
{
    /// <summary>
    /// Application class provides methods for handling various application
    /// events like startup, user closing application etc.
    /// </summary>
    public partial class App : Application
    {
        /*         * COM call service timings
         * */
        public const int nDefaultSleepExtraSmall = 100;
        public const int nDefaultSleepSmall = 1000;
        public const int nDefaultSleep = 1000;
        public const int nDefaultSleepMore = 5000;
        public const int nDefaultSleepBig = 30000;
        #region Variables /////////////////////////////////////////////////////////////////////////////

        /* Application paths */
        public static string MyDocsPath;
        public static string wifiProtPath;
        public static string AppLogPath;
        public static string ScanResultsDir;
        public static string RestorePointsDir;

        public static ObservableCollection<NetworksWifi> networks;

        public static string builtInMac;

        /* Language settings */
        public static string ForceLanguage;
        public static System.Globalization.CultureInfo PCLang;

        /* Used for password request and form exit state */
        public static bool IsRegistered = false;
        public static bool IsUpdateReady = false;

        /* Current ProductId from wifiProtService, hardcoded before reading */
        public static string UniqueID = string.Empty;      
        public static int ProductID = 4;
        /* Secured and Open IP address checker at the bottom of the form */
        public static string OpenIP = string.Empty;
        public static string SecuredIP = string.Empty;
        public static string MainWebsiteURL = "http://www.product-site.example";

        /* Application ready status read later from Init()*/
        public static bool IsLoaded = false;

        /* this is indicating that wifiprotector gui has started but neither openvpn com service has been initialized,
         * nor any vpn connection has been initiated by user. it changes to false as soon as either of these happens*/
        public static bool IsFirstTime = true;

        /* Used in automatic actions measuring - InitAction(), InitRepair(), InitSecure() */
        public static DateTime lastActionStart = DateTime.MinValue;

        /* Used to count and prevent subsequent connection problems alerts in 5 sec - MainWindowWifi.Close() */
        public static DateTime lastConnectionProblem = DateTime.MinValue;

        /* Anti-spam for sending last exception and detecting memory usage */
        public static DateTime lastSentException = DateTime.MinValue;
        public static string lastSentExceptionData = null;
        public static int SentExceptions = 0;

        private static string _osVersion = string.Empty;
        private static string _version = string.Empty;
        private static string _versionBase = string.Empty;

        /* Logger globals */
        public static Object LogExceptionLock = new Object();
        public static Object WebserviceLock = new Object();

        /* Used to show specified elements on form based on READ_REGISTER and READ_DEVICE values */
        public static bool RegisterPoint = false;
        public static bool DevicePoint = false;

        /* Implements "Current network" detection as a workaround for loading fail on very first skin load */
        public static bool CurrentNetworkDetected = false;

        /* Automatic actions status indicators */
        public static bool AllDevicesTrusted = false;

        /* This flag should always be true for first ready form DevicesReady()
         * It would only be set to false when user goes back to devices page by repair and manual actions only
         
         NOTE: this is now moved by writing to the database, so it can be also used by C# 
         */
        public static bool FirstLoadDevice = false;

        /* This flag is to detect whether popup status window is currently active */
        public static bool PopupStatus = false;

        /* This flag is constantly checked for sync of DevicesReady in all VIEW files */
        public static bool bAVBoxCompleted = false;

        /* Flag that hold the users settings for DefaultSecured - false by default */
        public static bool DefaultSecured = false;

        /* This flag is here to track last VPN Enable result, especially with Login_SetDefaults and HomeAddWifi_SetSecure */
        public static bool LastVPNEnable = false;

        /* Current Wifi object and name - for renaming networks manually */
        public static NetworksWifi currentWifiNetwork = new NetworksWifi();

        /* This is for COM service refreshing pausing into infinite loop if things go really bad */
        public static bool CloseStatus = false;

        /* This is for COM service refreshing manual pause */
        public static bool PauseRefreshing = false;

        /* This counter will track backgroundLocation starts and will protect LocationErrorProtection from spammed stop */
        public static int LocationCounter = 0;

        /* This is a counter of amount of HI services that are currently asking for geoLocation */
        public static int GeoLocationCounter = 0;

        /* This is a counter of amount of HI services that are currently still inactive - and coming from activation pending */
        public static int ActivationCounter = 0;

        /* Current main window */
        public static MainPageWifiProt MainWindowWifi = null;


        /* Website Flag tells that the user opened the website with our functionality */
        public static bool WebSiteFlag = false;
        public static bool WebSiteSecuredFlag = false;

        public static string CountryCode = string.Empty;

        /* When we select any actions */
        public static bool UserAction = false;
        public static bool UserSelectionChanged = false;

        /* Used as a page trigger to view secured or non secured, based on the refresher */
        public static bool SecuredPageOpen = false;
        public static bool NotSecuredPageOpen = false;
        public static bool FastestVPNSelected = false;
        public static string GUIActionType = string.Empty;

        /* Used to determine how the working panel has started */
        public static GUIActionStarted GUIActionStarted = GUIActionStarted.FromMainPanel;

        /* Used to track the status of the scanning step
         * This is independent of Web extra info, since it has been collected 
         * independently */
        public static ScanStage StageOfScan = ScanStage.None;

        /*         * The actual threat popup variable - user wants to display it or not */
        public static bool bShowThreatsPopup = false;

        // Show AV panel only if AV scan is started from GUI
        public static bool bShowAVPanel = false;

        // Used to notify form1 to remove or not the popupfiles.dat
        public static bool bOnRealTimeProtectionCliked = false;


        #region AV PENDING LIST - THIS SHOULD BE EXTERNALLY CONTROLED /////////////////////////////////////////////////////////////

        //Static value that will be updated by Refresher and consumed by App.CAV.Refresher()

        public static bool AVRefresherStarted = false;

        /* AV Background service AntiSpam pendings ids tracker - because asynchronous calls - each to his own */
        public static Int64 AVPendingOnEmailSupportID = -1;
        public static Int64 AVPendingOnAccessEnableID = -1;
        public static Int64 AVPendingOnAccessDisableID = -1;

        /* AV Background service AntiSpam pendings ids tracker - because asynchronous calls,
         * all but these 3 globals are called one by one */
        public static Int64 AVPendingDeleteQ = -1;
        public static Int64 AVPendingRestoreQ = -1;
        public static Int64 AVPendingLoadT = -1;
        public static Int64 AVPendingIgnoreT = -1;
        public static Int64 AVPendingDeleteT = -1;
        public static Int64 AVPendingQuarantineT = -1;
        public static Int64 AVPendingDisinfectT = -1;
        public static Int64 AVPendingAddFileI = -1;
        public static Int64 AVPendingAddFolderI = -1;
        public static Int64 AVPendingLoadI = -1;
        public static Int64 AVPendingRemoveI = -1;
        public static Int64 AVPendingCancelId = -1;
        public static Int64 AVPendingUserChoice = -1;

        // Used to check if the item already exist in the ignore list
        public static Dictionary<Int64, AVThreat> dictCheckIgnoreIDList = new Dictionary<Int64, AVThreat>();
        public static Dictionary<string, AVThreat> dictChecTempIgnorekFullPathList = new Dictionary<string, AVThreat>();
        public static bool IsIgnoredOpen = false;   // This will open onloadedevents and call the ignorelist, this done only the fist time, till the application runs
        public static bool IsThreatOpen = false;   // This will open onloadedevents and call the quarantinedlist
        public static bool IsQuarantineOpen = false;   // This will open onloadedevents and call the ignorelist, this done only the fist time, till the application runs

        public static bool AVRegDetected = false;

        // dictLastResult hols the latest 200 ids of the threat results..for threatpage
        public static Dictionary<Int64, ThreatAction> dictLastResult = new Dictionary<Int64, ThreatAction>();

        // Used to throw any error occured while removing a threat, IT SHOULD BE CALLED ONLY IN THREATACTIONS
        public static List<AVThreat> tempErrorList = new List<AVThreat>();

        // Used to determin any control can be accessed in the threat page - when scan or quarantine is used the value is false
        public static bool isEnabledControl = true;

        #endregion /////////////////////////////////////////////////////////////////////////////////////////////////////
        // Used to notify errorform not to be opend again on DevicesReadyEvent
        public static string DetectedProblems = String.Empty;

        public static bool ErrorFormReportActive = false;

        // FirstTimeUpdate will be true if there is a new update installed
        public static bool FirstTimeUpdate = false;

        public static MainPageWifiProt.StatusButton CurrentStatus = MainPageWifiProt.StatusButton.None;

        public static bool NetflixEnabled = false;
        public static bool NetflixChecked = false;
        public static bool NetflixReadToDisplay = false;

        public static string AffID = string.Empty;

        public static bool ErrorReportPosted = false;

        public static bool CountryLocker = false;

        public static bool TimeWachterActive = false;

        #endregion Variables ////////////////////////////////////////////////////////////////////////////////

        #region ENUM ///////////////////////////////////////////////////////////////////////////////

        /// <summary>
        /// This is here to track version in different ways, which supposedly
        /// is easier than catching string.Compare() proximity
        /// </summary>
        public enum AppVersionType
        {
            Normal = 0,
        }

        public enum GUIType
        {
            Original = 0,
            Mivobex = 1,
        }

        #endregion ///////////////////////////////////////////////////////////////////////////////////// 

        #region PROPERTIES ///////////////////////////////////////////////////////////////////////////////////// 

        /// <summary>
        /// This property is here to track version in different ways,
        /// which supposedly is easier than catching string.Compare() proximity
        /// </summary>
        public static AppVersionType AppVersion { get; set; }

        /// <summary>
        /// This property is here to track GUI-style in different ways
        /// </summary>
        public static GUIType GUIVersion { get; set; }

        public class PropertyChangeEventArgs : EventArgs
        {
            public String StatusName { get; set; }
            public Boolean OldStatus { get; set; }
            public Boolean NewStatus { get; set; }

            public PropertyChangeEventArgs(String propertyName, Boolean oldValue, Boolean newValue)
            {
                StatusName = propertyName;
                OldStatus = oldValue;
                NewStatus = newValue;
            }
        }

        public class StatusSecure
        {
            private Boolean _status;
            public Boolean Status
            {
                get { return _status; }
                set
                {
                    // PropertyChange fires on every set, even when the new value equals the old
                    // one.
                    Boolean oldValue = _status;
                    _status = value;
                    OnPropertyChange(this,
                       new PropertyChangeEventArgs("Status",
                          oldValue, value));
                }
            }

            public delegate void PropertyChangeHandler(Object sender,
                       PropertyChangeEventArgs statusData);
            public event PropertyChangeHandler PropertyChange;

            protected void OnPropertyChange(Object sender,
                         PropertyChangeEventArgs statusData)
            {
                if (PropertyChange != null)
                {
                    PropertyChange(this, statusData);
                }
            }
        }

        /// <summary>
        /// This contains Version from csproj, use this when you need some physical, 
        /// long textual detailed version representation
        /// </summary>
        public static String Version
        {
            get
            {
                // Fixed string; the try block can't fail here, and the value is cached after the
                // first call.
                if (_version == "")
                {
                    try
                    {
                        _version = "4.0.1.000";
                    }
                    catch (Exception e)
                    {
                        Logger.Instance.LogAndReportException(e);
                    }
                }

                return _version;
            }
        }

        /// <summary>
        /// This contains VersionBase from csproj, use this when you need some logical, 
        /// short textual non-detailed release based version representation
        /// </summary>
        public static String VersionBase
        {
            get
            {
                if (_versionBase == "")
                {
                    try
                    {
                        String version = Version;

                        String[] parts = version.Split('.');
                        if (parts.Length == 4)
                        {
                            _versionBase = String.Format("{0}.{1}.{2}", parts[0], parts[1], parts[2]);
                        }
                    }
                    catch (Exception e)
                    {
                        Logger.Instance.LogAndReportException(e);
                    }
                }

                return _versionBase;
            }
        }

        /// <summary>
        /// This contains OS version
        /// </summary>
        public static String OSVersion
        {
            get
            {
                if (_osVersion == "")
                {
                    try
                    {
                        _osVersion = System.Environment.OSVersion.ToString();
                    }
                    catch (Exception e)
                    {
                        Logger.Instance.LogAndReportException(e);
                    }
                }

                return _osVersion;
            }
        }

        #endregion ///////////////////////////////////////////////////////////////////////////////////// 

        #region METHODS ///////////////////////////////////////////////////////////////////////////////////// 

        #region [ CONSTRUCTORS ] ///////////////////////////////////////////////////////////////////////

        /// <summary>
        /// Default constructor hooks some events to process and doing some 
        /// basic application set-up 
        /// </summary>
        public App()
        {
            Startup += Application_Startup;

            UnhandledException += Application_UnhandledException;

            Exit += Application_Exit;

            InitializeComponent();
        }
        #endregion ///////////////////////////////////////////////////////////////////////////////////// CONSTRUCTORS

        #region [ EVENTS ] ///////////////////////////////////////////////////////////////////////

        ///<summary>
        ///This callback is used to process all the unhendled exceptions which are thrown <c>MainWindow</c>. This will make sure that all the exceptions are handled properly and will not crash the app
        ///Any line of code which is in this class need not be exception handled
        ///</summary>
        ///<param name="sender"><c>Object</c> sender.</param>
        ///<param name="e"><c>ApplicationUnhandledExceptionEventArgs</c> e.</param>
        private void Application_UnhandledException(object sender, ApplicationUnhandledExceptionEventArgs e)
        {
            Logger.Instance.LogAndReportException(e.ExceptionObject);
            System.Windows.MessageBox.Show(String.Format("An unhandled exception has been caught. This usually means there is a serious problem on your computer. Please make a screenshot of this error and send it to our support team.\n\nThank you.\n\n\nException Details:\n{0}\n\nStackTrace:\n{1}",
                                          e.ExceptionObject.Message, e.ExceptionObject.StackTrace),
                            "ERROR",
                            MessageBoxButton.OK);

            // The window is closed before the exception is marked handled, so every unhandled
            // exception ends the application.
            Application.Current.MainWindow.Close();
            e.Handled = true;
        }

        #endregion ////////////////////////////////////////////////////////////////////////////////////// EVENTS

        #region [ OTHER METHODS ] ///////////////////////////////////////////////////////////////////////

        /// <summary>
        /// This method initializes MainWindow
        /// </summary>
        private void InitializeMainPage()
        {
            try
            {
                /*
                 * Main GUI initialization
                 */

                string userProfilePath = (String)RegistryHelper.GetValue("HKEY_CURRENT_USER\\Volatile Environment",
                                                                         "HOMEPATH",
                                                                         "",
                                                                         RegistryValueOptions.DoNotExpandEnvironmentNames);

                string myDocsPath = (String)RegistryHelper.GetValue("HKEY_CURRENT_USER\\Software\\Microsoft\\Windows\\CurrentVersion\\Explorer\\Shell Folders",
                                                                    "Personal",
                                                                    "",
                                                                    RegistryValueOptions.DoNotExpandEnvironmentNames);

                // The fallback to MyDocsPath applies only when both registry values are empty; if
                // just one is missing, the empty one is still passed to the service as it is.
                if ((String.IsNullOrEmpty(userProfilePath)) && (String.IsNullOrEmpty(myDocsPath)))
                {
                    Logger.Instance.LogMessage(String.Format(
                        "WARNING: Initialize: Registry values are empty, using MyDocuments: HOMEPATH={0}; Personal={1}; MyDocuments={2};",
                        userProfilePath, myDocsPath, MyDocsPath), Logger.MessageType.Warning);

                    if (!String.IsNullOrEmpty(MyDocsPath))
                    {
                        myDocsPath = MyDocsPath;
                    }
                    else
                    {
                        // Throwing here skips service initialization and the main page entirely;
                        // the catch below logs, tells the user and closes the app.
                        throw new Exception("ERROR: Initialize: registry values are missing");
                    }
                }

                byte[] bytes = null;
                if (!wifiProtSvcProxy.Instance.Execute("Initialize", out bytes, userProfilePath, myDocsPath))
                {
                    throw new Exception("ERROR: Initialize: Execute()");
                }
                // The service replies with a 4-byte little-endian Int32 at offset 0; only 1 counts
                // as success, and any other value, or a failed Execute, aborts the rest of main
                // page setup through the catch below.
                Int32 nResult = BitConverter.ToInt32(bytes, 0);
                if (nResult != 1)
                {
                    throw new Exception("ERROR: Initialize: returned: " + nResult);
                }

                // Licence and GUI type must be read before the main page is built, and GUI type
                // depends on ProductID, which Application_Startup sets before calling this method.
                InitializeLicenseType();

                InitializeCurrentAppVersion();

                // We are currently testing only for MAIN
                String sGUIAction = DB.GetSettingValue("GUIActionType");
                // Any value other than "MAIN", compared without regard to case, turns into an
                // empty string, so later code only ever sees "MAIN" or empty.
                GUIActionType = (String.Compare(sGUIAction, "MAIN", StringComparison.InvariantCultureIgnoreCase) == 0) ? "MAIN" : String.Empty;
                
                // Read NetflixChecked, which tells us whether netflix data detection has been complete
                Boolean.TryParse(DB.GetSettingValue("NetflixChecked"), out NetflixChecked);

                // Read NetflixEnabled, which tells us whether netflix is detected and enabled
                Boolean.TryParse(DB.GetSettingValue("NetflixEnabled"), out NetflixEnabled);

                // ErrorReportPosted flag is needed in this form 
                Boolean.TryParse(DB.GetSettingValue("ErrorReportPosted"), out ErrorReportPosted);

                // We need WebsiteURL early and it does NO harm EVER to read configfile setting
                String sGetWebsiteURL = GetAppConfigSetting("MainWebsiteURL");
                if (!String.IsNullOrWhiteSpace(sGetWebsiteURL))
                {
                    MainWebsiteURL = sGetWebsiteURL;
                    MainWebsiteURL = MainWebsiteURL.TrimEnd('/');
                }

                // FirstLoadDevice is true only until the setting has been written once
                if (String.Equals("True", DB.GetSettingValue("Gui.LoadedBefore")))
                {
                    FirstLoadDevice = false;
                }
                else
                {
                    FirstLoadDevice = true;
                    DB.SetSettingValue("Gui.LoadedBefore", "True");
                }


                // IsRegistered and IsFirstTime
                IsRegistered = true;


                // FirstTimeUpdate will be true if there is a new update installed
                String sFTU = DB.GetSettingValue("NewUpdateInstalled");
                // The update marker is reset to "0" as soon as it is read, so FirstTimeUpdate is
                // true for only one launch after an install.
                if (!String.IsNullOrEmpty(sFTU) && sFTU == "1")
                {
                    FirstTimeUpdate = true;
                    DB.SetSettingValue("NewUpdateInstalled", "0");
                }
                else
                {
                    FirstTimeUpdate = false;
                }

                // The language has to be set before MainPageWifiProt is built, so the page picks
                // up the forced culture and the rebuilt string resources.
                SetCurrentLanguage();

                // Initialize the MainWindow
                MainWindowWifi = new MainPageWifiProt();
                this.RootVisual = MainWindowWifi;
                
            }
            catch (Exception e)
            {
                Logger.Instance.LogAndReportException(e);
                // Without the main page there is nothing to show: tell the user and close.
                System.Windows.MessageBox.Show(wifiProtSL.Resources.StringLangs.ErrorExecuteAction, "ERROR", MessageBoxButton.OK);
                Application.Current.MainWindow.Close();
            }
        }

        private static void InitializeCurrentAppVersion()
        {
            try
            {
                string guiType = GetAppConfigSetting("GUIVersion");

                // Every value, "paid" included, maps to Normal. If the key is missing,
                // GetAppConfigSetting returns an empty string, never null, so ToLower does not
                // throw.
                switch (guiType.ToLower())
                {
                    case "paid":
                    default:
                        AppVersion = AppVersionType.Normal;
                        break;
                }

                InitializeGUIType();
            }
            catch (Exception e)
            {
                Logger.Instance.LogAndReportException(e);
            }

        }

        private static void InitializeGUIType()
        {
            try
            {
                // 401 selects the Mivobex skin; 4 and every unknown product id fall back to
                // Original.
                switch (ProductID)
                {
                    case 4:
                        GUIVersion = GUIType.Original;
                        break;
                    case 401:
                        GUIVersion = GUIType.Mivobex;
                        break;
                    default:
                        GUIVersion = GUIType.Original;
                        break;
                }
            }
            catch (Exception e)
            {
                Logger.Instance.LogAndReportException(e);
            }
        }

        private static void InitializeUniqueID()
        {
            try
            {
                // The service status takes priority and the config file is only the fallback;
                // UniqueID may stay empty if both are missing.
                UniqueID = wifiProtAppController.Status.sUniqueId;

                if (string.IsNullOrEmpty(UniqueID))
                {
                    // Fall back to the config file value
                    UniqueID = GetAppConfigSetting("UniqueID");
                }
            }
            catch (Exception e)
            {
                Logger.Instance.LogAndReportException(e);
            }
        }

        private static void InitializeProductID()
        {
            try
            {
                String productId = wifiProtAppController.Status.sProductId;

                if (String.IsNullOrEmpty(productId))
                {
                    // Fall back to the config file value
                    productId = GetAppConfigSetting("ProductID");
                }

                // The default setup if anything fail
                if (String.IsNullOrEmpty(productId))
                {
                    productId = "4";
                }

                Int32 iProductID = 0;
                if (Int32.TryParse(productId, out iProductID))
                {
                    ProductID = iProductID;
                }
                else
                {
                    ProductID = 4;
                }
            }
            catch (Exception e)
            {
                Logger.Instance.LogAndReportException(e);
            }
        }

        /// <summary>
        /// This method reads the primary MAC address when a network is available.
        /// </summary>
        /// <returns>MAC address string containing "MAC: " prefix</returns>
        public static String GetAddressMAC()
        {
            // When no network is available, the last cached builtInMac is kept; before the first
            // read it is null, which gives "MAC: ".
            if (NetworkInterface.GetIsNetworkAvailable())
            {
                builtInMac = wifiProtAppController.GetPrimaryMacAddress();
            }

            return String.Format("MAC: {0}", builtInMac);
        }

        #endregion ////////////////////////////////////////////////////////////////////////////// OTHER METHODS

        #region [ HELPER METHODS ] ///////////////////////////////////////////////////////////////////////
        
        public static string GetAppConfigSetting(String sName)
        {
            try
            {
                String sRet = "";

                // A missing key and a null value both come back as an empty string, and an
                // exception comes back as String.Empty, so callers never get null.
                if (ConfigurationManager.AppSettings.ContainsKey(sName))
                {
                    sRet = ConfigurationManager.AppSettings[sName];

                    // Maybe not needed, but the file is INSANELY unreliable NOT our problem
                    if (sRet == null)
                    {
                        sRet = "";
                    }
                }

                return sRet;
            }
            catch (Exception e)
            {
                Logger.Instance.LogAndReportException(e);
                return String.Empty;
            }
        }

        private void Application_Exit(object sender, EventArgs e)
        {
            Logger.Instance.LogMessage("---------------------------------WP End-----------------------------------", Logger.MessageType.Info);
        }

        private bool SetApplicationWindowSize()
        {
            // Sizes are tried from largest to smallest; setting a size larger than the screen
            // throws ArgumentOutOfRangeException, which moves on to the smaller 779x503 size.
            try
            {
                Application.Current.MainWindow.Width = 929;
                Application.Current.MainWindow.Height = 602;
                return true;
            }
            catch (ArgumentOutOfRangeException)
            {
                try
                {
                    Application.Current.MainWindow.Width = 779;
                    Application.Current.MainWindow.Height = 503;
                    return true;
                }
                catch (ArgumentOutOfRangeException)
                {
                    System.Windows.MessageBox.Show("Your current screen resolution is lower than the minimum supported resolution.");
                }
            }
            // False is returned only after both sizes fail, and the caller then closes the window.
            return false;
        }

        /// <summary>
        /// This method checks whether this application is already running or not.
        /// </summary>
        /// <remarks>
        /// For application not running there should be LocalMessageReceiver object 
        /// with "wifiProt-SL-SingleInstance" name in application domain. If it won't be in
        /// application domain, this sample (instance) start listening for message. 
        /// Otherwise, it close the instance.
        /// </remarks>
        /// <returns>Returns true if this application is already running or false if it is not.</returns>
        private bool IsApplicationAlreadyRunning()
        {
            try
            {
                // Create a message receiver object to check whether this application
                // is already running or not.

                LocalMessageReceiver localMsgReceiver = new LocalMessageReceiver("wifiProt-SL-SingleInstance");
                // Only one receiver per name can listen at a time, so Listen fails in a second
                // instance. The receiver is never disposed, which keeps the name held for this
                // instance's lifetime.
                localMsgReceiver.Listen();
            }
            catch (ListenFailedException)
            {
                //
                // If this application instance is created, and then another instance
                // is created, the second instance passed "listening" phase of this application
                // and has failed, since LocalMessageReceiver name has a "locking" mechanism.
                //
                return true;
            }
            catch (Exception e)
            {
                Logger.Instance.LogAndReportException(e);
            }

            // Any other failure is logged and treated as "not running", so startup goes on.
            return false;
        }
        private static void InitializeLicenseType()
        {
            try
            {
                eLicenseType eRealType = eLicenseType.Undefined;
                String sSetting = DB.GetSettingValue("ProductType");

                Int32 nSetting = 0;
                // Only the numeric values for Ads and Paid are accepted; a non-numeric, missing or
                // out-of-range setting results in Undefined.
                if (Int32.TryParse(sSetting, out nSetting))
                {
                    eRealType = (eLicenseType)nSetting;

                    // Allow ONLY type 1 and 2 as valid setting
                    if (eRealType != eLicenseType.Ads && eRealType != eLicenseType.Paid)
                    {
                        eRealType = eLicenseType.Undefined;
                    }
                }

                wifiProtAppController.ChangeLicenseType_SetVal(eRealType, "InitializeLicenseType");
            }
            catch (Exception e)
            {
                // On failure the licence type is still set, to Undefined, so the controller always
                // receives a value.
                wifiProtAppController.ChangeLicenseType_SetVal(eLicenseType.Undefined, "InitializeLicenseType_exception");
                Logger.Instance.LogAndReportException(e);
            }
        }

        /// <summary>
        /// Initializes sl current language based on the PC language or on the value
        /// specified in the <c>app.config</c> file
        /// </summary>
        private static void SetCurrentLanguage()
        {
            try
            {
                // Get the PC language (the language used by the PC operating system)
                PCLang = System.Globalization.CultureInfo.CurrentCulture;

                // Redefine current language used by sl by reading
                // the forced language value from the <c>app.config</c> file, if specified
                ForceLanguage = GetAppConfigSetting("ForceLanguage");
                // Without ForceLanguage the thread cultures stay as the OS culture. An invalid
                // culture name throws and is logged, leaving the previous cultures in place.
                if (!String.IsNullOrEmpty(ForceLanguage))
                {
                    // The language has been forced by the value in the <c>app.config</c> file
                    // so the default values need to be redefined

                    System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(ForceLanguage);
                    System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo(ForceLanguage);
                    (Current.Resources["LocalizedStrings"] as LocalizedStrings).StringLangs = new StringLangs();
                }
            }
            catch (Exception e)
            {
                Logger.Instance.LogAndReportException(e);
            }
        }

        #endregion ////////////////////////////////////////////////////////////////////// HELPER METHODS

        #endregion ///////////////////////////////////////////////////////////////////////////////////// METHODS

        private void Application_Startup(object sender, StartupEventArgs e)
        {
            try
            {
                // The paths and log file are set up first because Logger writes to AppLogPath; the
                // start banner is logged only after that path exists.
                MyDocsPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments);
                wifiProtPath = Path.Combine(MyDocsPath, "Wifi Protector");
                /*
                 * Credentials do not look like granted into MyDocuments by default (?) 
                 */
                try
                {
                    // This probe only tests whether the helper works; failing it closes the app
                    // before any directory is created.
                    Utils.DirectoryExists(".");
                }
                catch (Exception e1)
                {
                    System.Windows.MessageBox.Show("WifiProtHelper initialization failed: " + e1.Message);
                    Application.Current.MainWindow.Close();
                    return;
                }

                // We can't start without write permissions 
                if (Utils.DirectoryExists(wifiProtPath) == false)
                {
                    if (!COMHelper.SysUtils.CreateDirectory(wifiProtPath))
                    {
                        throw new Exception("ERROR: CreateDirectory: " + wifiProtPath);
                    }
                }
                AppLogPath = Path.Combine(wifiProtPath, "App.log");
                Logger.Instance.LogMessage("-----------------------------------WP Start----------------------------------", Logger.MessageType.Info);

                // The window size is set before the single-instance check, so a second instance is
                // resized briefly before it closes.
                if (!SetApplicationWindowSize())
                {
                    Application.Current.MainWindow.Close();
                    return;
                }

                try
                {
                    if (IsApplicationAlreadyRunning())
                    {
                        Logger.Instance.LogMessage("Application is already running... Closing current instance", Logger.MessageType.Info);
                        Application.Current.MainWindow.Close();
                        return;
                    }

                    // Connect to the service
                    if (!wifiProtSvcProxy.Instance.Connect())
                    {
                        Utils.logUserEvent(UserLogEvent.Client2ServiceConnectError, "GUI_failed_to_connect");
                        Logger.Instance.LogAndReportException("ERROR: SL.App.InitializeMainPage: ", new Exception("could not connect to wifiProtService"));
                        System.Windows.MessageBox.Show("Could not connect to WiFi Protector service. Please make sure that the service is running or contact our support to help you with this operation.", "ERROR", MessageBoxButton.OK);
                        Application.Current.MainWindow.Close();
                        return;
                    }

                    // The service's ids come with its status
                    wifiProtAppController.UpdateStatus();

                    // Initialize hardware id string
                    InitializeUniqueID();

                    // Initialize product id string
                    InitializeProductID();

                    Utils.logUserEvent(UserLogEvent.ApplicationInitialize, Version);
                }
                catch (Exception e1)
                {
                    Logger.Instance.LogAndReportException(e1);
                }

                // This runs even if the inner block threw; it does not run after any of the early
                // returns.
                this.InitializeMainPage();
            }
            catch (Exception f)
            {
                Logger.Instance.LogAndReportException(f);
            }
        }
    }
}
