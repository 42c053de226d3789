/*
 * Acts as a static client for a background service. Most methods send a named command through
 * wifiProtSvcProxy.Instance.Execute and decode the byte reply: 32-bit ints are read with
 * BitConverter at fixed offsets, and list replies have a status at 0, an element count at 4, a
 * byte length at 8 and UTF-16 text from offset 12. Each of these methods catches its own
 * exceptions, logs them and returns a default result, except GetWifiXmlProfiles, which lets them
 * reach GetWifiProfiles. Shared static state is the nets dictionary, updated by
 * IsBoostMyServiceRunning, and the UserRegistrationDone flag. GetNetworkUsageEx uses COMHelper
 * instead of the proxy, and a set of XML helpers turn profile XML into WiFiProfileInfo.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using System.Net.NetworkInformation;
using System.Windows.Threading;
using wifiProtSL.Misc;
using System.Xml.Serialization;
using System.Xml.Linq;
using System.Windows.Documents;

namespace wifiProtSL
{
  public static class wifiProtAppControler
  {
    public static byte ProductId = 4; 
    public static RegistrationType RegistrationType = RegistrationType.Undefined;

    private static object netsLock = new object();

    /// <summary>
    /// Entries are keyed by NetworkBucket. IsBoostMyServiceRunning only updates the Percentage of
    /// existing entries and never adds new ones.
    /// </summary>
    public static Dictionary<NetworkBucket, NetInterface> nets = new Dictionary<NetworkBucket, NetInterface>();

    /// <summary>
    /// Filled by OpenVPN_GetConfigurationManagerState. The constructor defaults are what callers
    /// get when the call fails, and they also cover the fields that shorter replies do not carry.
    /// </summary>
    public class ConfigurationManagerState
    {
      public Boolean bProtectionEnabled;
      public wifiProtAppControler.UPDATE_RESULTS lastResult;
      public wifiProtAppControler.UPDATE_RESULTS lastResult2;
      public Boolean bCertificateUpdateInProgress;
      public Boolean bAutomaticAlgorithmEnabled;
      public Boolean bProtectionStartedBySvc;
      public Boolean bHackerAttackInProgress;
      public Boolean bArpSpoofDetectionThreadRunning;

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
    };

    public class WiFiProfileInfo
    {
      public string sProfileXml;
      public string sInterfaceUUID;
      public Boolean isKnownPassword;
      public string sName;
      public string sHex;
      public string sConnectionType;
      public Boolean isConnected;
      public string sAuthentication;
      public string sEncryption;
      public Boolean bUseOneX;
      public string sKeyType;
      public string sProtected;
      public string sKeyMaterial;
      public double fPasswordComplexity;

      public WiFiProfileInfo()
      {
        // The constructor sets -1, but DecodeWifiProfileXml overwrites it with 0 when the
        // passwordcomplexity tag is absent.
        fPasswordComplexity = -1;
        isKnownPassword = false;
        isConnected = false;
        bUseOneX = false;
      }
    }

    /// <summary>
    /// These numbers are decoded by casting raw reply ints, so each value must match what the
    /// service sends.
    /// </summary>
    public enum UPDATE_RESULTS
    {
      UPDATED_OK = 0,
      BAD_LICENSE = 1,
      TOO_BUSY = 2,
      COMMUNICATION_ERROR_RETRY = 3,
      COMMUNICATION_ERROR_DONT_RETRY = 4,
      OPENVPN_USAGE_NOT_ENABLED = 5,
      NO_LICENSE = 6,
      JUST_STARTED = 7,
      SERVER_ERROR = 8,
      SERVER_TIMEOUT = 9,
      LICENSE_EXPIRED = 10
    };

    /// <summary>
    /// Returns true whenever the status is Success, even if no bucket was updated. The text
    /// alternates bucket id and percentage, separated by "^^^": "1^^^40^^^2^^^60" sets bucket 1 to
    /// 40 and bucket 2 to 60 when those keys exist. With an odd token count, tokens[i + 1] runs
    /// past the end; the exception is caught and the method returns false.
    /// </summary>
    public static Boolean IsBoostMyServiceRunning()
    {
      try
      {
        byte[] svcResult = null;
        string sMethodName = "SysUtils.IsBoostMyServiceRunning";
        if ( !wifiProtSvcProxy.Instance.Execute( sMethodName, out svcResult ) )
        {
          throw new Exception( String.Format( "ERROR: {0}: Execute()", sMethodName ) );
        }

        int nRetVal = BitConverter.ToInt32( svcResult, 0 );

        if ( nRetVal == (int)MethodStatus.Success )
        {
          int nArrLen = BitConverter.ToInt32( svcResult, 4 );
          int nStrLen = BitConverter.ToInt32( svcResult, 8 );

          if ( nArrLen > 0 )
          {
            // The GetString count is a byte count, so a 10-character string has nStrLen 20.
            String sBuckets = Encoding.Unicode.GetString( svcResult, 12, nStrLen );
            var tokens = sBuckets.Split( new string[] { "^^^" }, StringSplitOptions.None );

            for ( var i = 0; i < tokens.Length; i += 2 )
            {
              NetworkBucket nBucket = (NetworkBucket)int.Parse( tokens[i] );

              if ( nets.ContainsKey( nBucket ) )
              {
                nets[nBucket].Percentage = int.Parse( tokens[i + 1] );
              }
            }
          }

          return true;
        }

        return false;
      }
      catch ( Exception exc )
      {
        Logger.Instance.LogAndReportException( exc );
        return false;
      }
    }

    /// <summary>
    /// Any nonzero status is only logged; callers get no result.
    /// </summary>
    public static void KillwifiProtLauncherApp()
    {
      try
      {
        byte[] svcResult = null;
        if ( !wifiProtSvcProxy.Instance.Execute( "Process.KillwifiProtLauncherApp", out svcResult ) )
        {
          throw new Exception( "ERROR: Process.KillwifiProtLauncherApp: Execute()" );
        }

        int nRetVal = BitConverter.ToInt32( svcResult, 0 );

        if ( nRetVal != 0 )
        {
          Logger.Instance.LogMessage( "Process.Stop: RetVal=" + nRetVal, Logger.MessageType.Error );
        }
      }
      catch ( Exception exc )
      {
        Logger.Instance.LogAndReportException( exc );
      }
    }

    /// <summary>
    /// There is one identical struct per connection kind. In GetNetworkUsageEx, InterfaceIdx is the
    /// input and Speed the output, and IpAddress is not touched there.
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

    /// <summary>
    /// The reply lists speeds separated by '^' in the order wifi, wifi2, wired, 3G. A count other
    /// than 4 is logged but parsing continues. Each Speed is overwritten only when its field
    /// parses: "120^0^x" sets wifi 120 and wifi2 0, while wired and 3G keep their prior values.
    /// </summary>
    public static void GetNetworkUsageEx( ref WifiSpeed wifi, ref Wifi2Speed wifi2, ref WiredSpeed wired, ref _3GSpeed _3g )
    {
      try
      {
        string speedStr = COMHelper.SysUtils.GetNetworkUsageEx( wifi.InterfaceIdx, wifi2.InterfaceIdx, wired.InterfaceIdx, _3g.InterfaceIdx );
        var splitted = speedStr.Split( new char[] { '^' } );
        if ( splitted.Length != 4 )
        {
          Logger.Instance.LogMessage( String.Format( "GetNetworkUsageEx returned {0} results instead of 4. Please investigate!", splitted.Length ), Logger.MessageType.Error );
        }
        int speed;
        if ( splitted.Length > 0 && int.TryParse( splitted[0], out speed ) )
        {
          wifi.Speed = speed;
        }
        if ( splitted.Length > 1 && int.TryParse( splitted[1], out speed ) )
        {
          wifi2.Speed = speed;
        }
        if ( splitted.Length > 2 && int.TryParse( splitted[2], out speed ) )
        {
          wired.Speed = speed;
        }
        if ( splitted.Length > 3 && int.TryParse( splitted[3], out speed ) )
        {
          _3g.Speed = speed;
        }
        return;
      }
      catch ( Exception exc )
      {
        Logger.Instance.LogException( exc );
      }
    }

    /// <summary>
    /// Arguments go in the order description, IP, MAC, name, then "true" or "false" in lowercase.
    /// Only status 1 counts as failure; any other status returns true.
    /// </summary>
    public static bool UpdateDeviceTrustStatus( Device device, bool isTrusted )
    {
      try
      {
        byte[] svcResult = null;
        string sMethodName = "SysUtils.UpdateDeviceTrustStatus";
        if ( !wifiProtSvcProxy.Instance.Execute( sMethodName, out svcResult, new object[] { device.Description, device.IP, device.Mac, device.Name, isTrusted.ToString().ToLower() /*should we trust this device*/ } ) )
        {
          throw new Exception( String.Format( "ERROR: {0}: Execute()", sMethodName ) );
        }

        int nRetVal = BitConverter.ToInt32( svcResult, 0 );

        if ( nRetVal == 1 )
        {
          Logger.Instance.LogMessage( String.Format( "{0}: RetVal= {1}", sMethodName, nRetVal ), Logger.MessageType.Error );
          return false;
        }
      }
      catch ( Exception exc )
      {
        Logger.Instance.LogAndReportException( exc );
        return false;
      }

      return true;
    }

    /// <summary>
    /// The values are cast directly from the reply status.
    /// </summary>
    public enum ConnectedDevicesResults
    {
      Scan_OK = 0,
      Scan_Failed = 1,
      Scan_NotStarted = 2,
      Scan_NothingToDo = 3
    }

    /// <summary>
    /// Devices are appended to the caller's collection, which is not cleared first. Every status
    /// except Scan_Failed reads the list and is returned unchanged.
    /// </summary>
    public static ConnectedDevicesResults GetWifiConnectedDevices( ObservableCollection<Device> devices )
    {
      ConnectedDevicesResults rc = ConnectedDevicesResults.Scan_Failed;

      try
      {
        byte[] svcResult = null;
        string sMethodName = "SysUtils.GetWifiConnectedDevices";
        if ( !wifiProtSvcProxy.Instance.Execute( sMethodName, out svcResult ) )
        {
          throw new Exception( String.Format( "ERROR: {0}: Execute()", sMethodName ) );
        }

        rc = (ConnectedDevicesResults)BitConverter.ToInt32( svcResult, 0 );

        if ( rc != ConnectedDevicesResults.Scan_Failed )
        {
          int nArrLen = BitConverter.ToInt32( svcResult, 4 );
          int nStrLen = BitConverter.ToInt32( svcResult, 8 );

          if ( nArrLen > 0 )
          {
            String sNames = Encoding.Unicode.GetString( svcResult, 12, nStrLen );
            var tokens = sNames.Split( new string[] { "^^^" }, StringSplitOptions.None );

            // Tokens come in groups of six: ip, name, desc, mac, trusted, shouldEnable. i starts
            // at -1 and each pass pre-increments it six times, ending on the group's last index.
            // With 12 tokens, passes end at 5 and 11, and the loop stops because 11 < 11 is false.
            // A count that is not a multiple of six throws; the exception is caught and
            // Scan_Failed is returned, possibly after some devices were added.
            for ( int i = -1; ( i < tokens.Length - 1 ) && tokens.Length > 0; )
            {

              string ip            = tokens[++i];
              string name          = tokens[++i];
              string desc          = tokens[++i];
              string mac           = tokens[++i];
              bool   isTrusted     = tokens[++i].ToLower() == "true";
              bool   bShouldEnable = tokens[++i].ToLower() == "true";

              Device de = new Device( ip, name, desc, mac, isTrusted, bShouldEnable );
              devices.Add( de );
            }
          }
        }
        else
        {
          Logger.Instance.LogMessage( String.Format( "{0}: RetVal= {1}", sMethodName, rc ), Logger.MessageType.Error );
        }
      }
      catch ( Exception exc )
      {
        Logger.Instance.LogAndReportException( exc );
        return ConnectedDevicesResults.Scan_Failed;
      }

      return rc;
    }

    /// <summary>
    /// The member order fixes the numbers that OpenVPN_GetState casts from the reply; disconnected
    /// is 0.
    /// </summary>
    public enum conn_state_t
    {
      disconnected,
      connecting,
      reconnecting,
      connected,
      disconnecting,
      suspending,
      suspended
    }

    public static conn_state_t OpenVPN_GetState()
    {
      try
      {
        byte[] svcResult = null;
        string sMethodName = "OpenVPN.GetState";
        if ( !wifiProtSvcProxy.Instance.Execute( sMethodName, out svcResult ) )
        {
          throw new Exception( String.Format( "ERROR: {0}: Execute()", sMethodName ) );
        }

        int nRetVal = BitConverter.ToInt32( svcResult, 0 );
        return (conn_state_t)nRetVal;
      }
      catch ( Exception exc )
      {
        Logger.Instance.LogAndReportException( exc );
        return conn_state_t.disconnected;
      }
    }

    /// <summary>
    /// Tries three commands in turn, moving to the next while the reply is empty. First it sends
    /// "EnableProtection" with "gui", the reason and the timeout. Next it sends "OpenVPN.Enable2"
    /// with 0 when the reason is "user" and 1 otherwise. Last it sends "OpenVPN.Enable" with no
    /// arguments. Only the first command receives nTimeout. A nonzero first int means success; if
    /// the final reply is still empty, reading it throws and the method returns false.
    /// </summary>
    public static Boolean EnableProtection( String sReason, int nTimeout )
    {
      try
      {
        byte[] svcResult = null;
        string sMethodName = "EnableProtection";
        if ( !wifiProtSvcProxy.Instance.Execute( sMethodName, out svcResult, "gui", sReason, nTimeout ) )
        {
          throw new Exception( String.Format( "ERROR: {0}: Execute()", sMethodName ) );
        }

        if ( svcResult.Length == 0 )
        {
          svcResult = null;
          sMethodName = "OpenVPN.Enable2";
          bool userAction = ( sReason == "user" );
          if ( !wifiProtSvcProxy.Instance.Execute( sMethodName, out svcResult, Convert.ToInt32( !userAction ) ) )
          {
            throw new Exception( String.Format( "ERROR: {0}: Execute()", sMethodName ) );
          }
        }

        if ( svcResult.Length == 0 )
        {
          svcResult = null;
          sMethodName = "OpenVPN.Enable";
          if ( !wifiProtSvcProxy.Instance.Execute( sMethodName, out svcResult ) )
          {
            throw new Exception( String.Format( "ERROR: {0}: Execute()", sMethodName ) );
          }
        }

        Boolean bRetVal = !(0 == BitConverter.ToInt32( svcResult, 0 ));
        return bRetVal;
      }
      catch ( Exception exc )
      {
        Logger.Instance.LogAndReportException( exc );
        return false;
      }
    }

    /// <summary>
    /// Returns true when the first reply int is nonzero.
    /// </summary>
    public static Boolean CallLogEvent( String eventName, String eventValue )
    {
      try
      {
        byte[] svcResult = null;
        string sMethodName = "LogUserEventMethod";
        if ( !wifiProtSvcProxy.Instance.Execute( sMethodName, out svcResult, eventName, eventValue ) )
        {
          throw new Exception( String.Format( "ERROR: {0}: Execute()", sMethodName ) );
        }

        Boolean bRetVal = !(0 == BitConverter.ToInt32( svcResult, 0 ));
        return bRetVal;
      }
      catch ( Exception exc )
      {
        Logger.Instance.LogAndReportException( exc );
        return false;
      }
    }

    /// <summary>
    /// Uses the same three-step fallback as EnableProtection, with the matching Disable commands.
    /// </summary>
    public static Boolean DisableProtection( String sReason )
    {
      try
      {
        byte[] svcResult = null;
        string sMethodName = "DisableProtection";
        if ( !wifiProtSvcProxy.Instance.Execute( sMethodName, out svcResult, "gui", sReason ) )
        {
          throw new Exception( String.Format( "ERROR: {0}: Execute()", sMethodName ) );
        }

        if ( svcResult.Length == 0 )
        {
          svcResult = null;
          sMethodName = "OpenVPN.Disable2";
          bool userAction = ( sReason == "user" );
          if ( !wifiProtSvcProxy.Instance.Execute( sMethodName, out svcResult, Convert.ToInt32( !userAction ) ) )
          {
            throw new Exception( String.Format( "ERROR: {0}: Execute()", sMethodName ) );
          }
        }

        if ( svcResult.Length == 0 )
        {
          svcResult = null;
          sMethodName = "OpenVPN.Disable";
          if ( !wifiProtSvcProxy.Instance.Execute( sMethodName, out svcResult ) )
          {
            throw new Exception( String.Format( "ERROR: {0}: Execute()", sMethodName ) );
          }
        }
        Boolean bRetVal = !(0 == BitConverter.ToInt32( svcResult, 0 ));

        // This event is logged after any reply that decodes, whatever the reason argument or
        // bRetVal.
        Utils.logUserEvent( UserLogEvent.UserAction, "stopProtectionClicked" );

        return bRetVal;
      }
      catch ( Exception exc )
      {
        Logger.Instance.LogAndReportException( exc );
        return false;
      }
    }

    /// <summary>
    /// The reply length decides how much is read. The first three ints are always read, so a reply
    /// shorter than 12 bytes throws and the defaults are returned. At 20 bytes or more, the
    /// automatic-algorithm and started-by-service flags are added. At 32 bytes or more,
    /// lastResult2, the attack flag and the ARP thread flag are added; otherwise lastResult2 copies
    /// lastResult.
    /// </summary>
    public static ConfigurationManagerState OpenVPN_GetConfigurationManagerState()
    {
      try
      {
        byte[] svcResult = null;
        string sMethodName = "OpenVPN.GetConfigurationManagerState";
        if ( !wifiProtSvcProxy.Instance.Execute( sMethodName, out svcResult ) )
        {
          throw new Exception( String.Format( "ERROR: {0}: Execute()", sMethodName ) );
        }

        ConfigurationManagerState rc = new ConfigurationManagerState();

        rc.bProtectionEnabled = !( 0 == BitConverter.ToInt32( svcResult, 0 ) );
        rc.lastResult = (UPDATE_RESULTS)BitConverter.ToInt32( svcResult, 4 );
        rc.bCertificateUpdateInProgress = !( 0 == BitConverter.ToInt32( svcResult, 8 ) );

        rc.bAutomaticAlgorithmEnabled = false;
        rc.bProtectionStartedBySvc = false;
        if ( svcResult.Length >= 20 )
        {
          rc.bAutomaticAlgorithmEnabled = !( 0 == BitConverter.ToInt32( svcResult, 12 ) );
          rc.bProtectionStartedBySvc = !( 0 == BitConverter.ToInt32( svcResult, 16 ) );
        }

        if ( svcResult.Length >= 32 )
        {
          rc.lastResult2 = (UPDATE_RESULTS)BitConverter.ToInt32( svcResult, 20 );
          rc.bHackerAttackInProgress = !( 0 == BitConverter.ToInt32( svcResult, 24 ) );
          rc.bArpSpoofDetectionThreadRunning = !( 0 == BitConverter.ToInt32( svcResult, 28 ) );
        }
        else
        {
          rc.lastResult2 = rc.lastResult;
        }

        return rc;
      }
      catch ( Exception exc )
      {
        Logger.Instance.LogAndReportException( exc );
        return new ConfigurationManagerState();
      }
    }

    /// <summary>
    /// Sends 1 or 0, and returns true only for MethodStatus.Success.
    /// </summary>
    public static Boolean SwitchAutomaticProtectionAlgorithm( Boolean bEnable )
    {
      try
      {
        byte[] svcResult = null;
        string sMethodName = "SwitchAutomaticProtectionAlgorithm";
        if ( !wifiProtSvcProxy.Instance.Execute( sMethodName, out svcResult, Convert.ToInt32( bEnable ) ) )
        {
          throw new Exception( String.Format( "ERROR: {0}: Execute()", sMethodName ) );
        }

        int nRetVal = BitConverter.ToInt32( svcResult, 0 );

        return ( nRetVal == (int)MethodStatus.Success );
      }
      catch ( Exception exc )
      {
        Logger.Instance.LogAndReportException( exc );
        return false;
      }
    }

    /// <summary>
    /// The reply holds a status followed by the flag. A failed status returns false, the same as a
    /// disabled algorithm.
    /// </summary>
    public static Boolean IsAutomaticProtectionAlgorithmEnabled()
    {
      try
      {
        byte[] svcResult = null;
        string sMethodName = "IsAutomaticProtectionAlgorithmEnabled";
        if ( !wifiProtSvcProxy.Instance.Execute( sMethodName, out svcResult ) )
        {
          throw new Exception( String.Format( "ERROR: {0}: Execute()", sMethodName ) );
        }

        int nRetVal = BitConverter.ToInt32( svcResult, 0 );

        if ( nRetVal != (int)MethodStatus.Success )
        {
          return false;
        }

        nRetVal = BitConverter.ToInt32( svcResult, 4 );

        return ( nRetVal != 0 );
      }
      catch ( Exception exc )
      {
        Logger.Instance.LogAndReportException( exc );
        return false;
      }
    }

    /// <summary>
    /// Returns the first matching descendant in document order, or null. The string converts to an
    /// XName with no namespace, which is why DecodeWifiProfileXml renames xmlns first.
    /// </summary>
    internal static XElement GetTag( XDocument xmlDoc, string sName )
    {
      var e = xmlDoc.Descendants( sName );

      foreach ( var tag in e )
      {
        return tag;
      }
      return null;
    }

    /// <summary>
    /// The default is used only when the element is missing; an empty element returns "".
    /// </summary>
    internal static string GetString( XElement element, string sDefault = "" )
    {
      if ( element == null )
      {
        return sDefault;
      }
      return element.Value.ToString();
    }

    /// <summary>
    /// Parsing uses the en-US format, so "." is the decimal separator. A present but non-numeric
    /// value throws FormatException, which GetWifiProfiles catches, returning false.
    /// </summary>
    internal static double GetDouble( XElement element, double fDefault = 0 )
    {
      if ( element == null )
      {
        return fDefault;
      }

      System.Globalization.NumberFormatInfo provider = new System.Globalization.CultureInfo( "en-US" ).NumberFormat;
      return double.Parse( GetString( element ), provider );
    }

    internal static WiFiProfileInfo DecodeWifiProfileXml( string xmlString )
    {
      WiFiProfileInfo profile = new WiFiProfileInfo();

      // Renaming the default namespace declaration to a plain attribute leaves the elements
      // without a namespace, so name-only lookups through GetTag match. sProfileXml below keeps
      // the unmodified text.
      string cleanXmlString = xmlString.Replace( "xmlns=", "prexmlns=" );//workaround to allow linq to work with xml value

      var xmlDocument = XDocument.Parse( cleanXmlString );

      profile.sProfileXml = xmlString;
      profile.sInterfaceUUID = GetString( GetTag( xmlDocument, "InterfaceUUID" ) );
      // Boolean tags compare to "true" case-insensitively, and a missing tag reads as false.
      // sProtected, by contrast, is kept as raw text.
      profile.isKnownPassword = GetString( GetTag( xmlDocument, "knownpassword" ), "false" ).ToLower() == "true";
      profile.sName = GetString( GetTag( xmlDocument, "name" ) );
      profile.sHex = GetString( GetTag( xmlDocument, "hex" ) );
      profile.sConnectionType = GetString( GetTag( xmlDocument, "connectionType" ) );
      profile.sAuthentication = GetString( GetTag( xmlDocument, "authentication" ) );
      profile.sEncryption = GetString( GetTag( xmlDocument, "encryption" ) );
      profile.bUseOneX = GetString( GetTag( xmlDocument, "useOneX" ), "false" ).ToLower() == "true";
      profile.sKeyType = GetString( GetTag( xmlDocument, "keyType" ) );
      profile.sProtected = GetString( GetTag( xmlDocument, "protected" ), "false" );
      profile.sKeyMaterial = GetString( GetTag( xmlDocument, "keyMaterial" ) );
      profile.fPasswordComplexity = GetDouble( GetTag( xmlDocument, "passwordcomplexity" ), 0 );
      profile.isConnected = GetString( GetTag( xmlDocument, "isConnected" ), "false" ).ToLower() == "true";

      return profile;
    }

    /// <summary>
    /// Has no try/catch, so a failed Execute throws to the caller. Profiles arrive as one UTF-16
    /// string separated by '\0', and empty pieces such as a trailing terminator are dropped.
    /// Returns true on Success even when no profiles come back.
    /// </summary>
    internal static Boolean GetWifiXmlProfiles( List<string> xmlProfiles )
    {
      xmlProfiles.Clear();

      byte[] svcResult = null;
      string sMethodName = "GetWifiProfiles";
      if ( !wifiProtSvcProxy.Instance.Execute( sMethodName, out svcResult ) )
      {
        throw new Exception( String.Format( "ERROR: {0}: Execute()", sMethodName ) );
      }

      int nRetVal = BitConverter.ToInt32( svcResult, 0 );

      if ( nRetVal == (int)MethodStatus.Success )
      {
        int nArrLen = BitConverter.ToInt32( svcResult, 4 );
        int nStrLen = BitConverter.ToInt32( svcResult, 8 );

        if ( nArrLen > 0 )
        {
          String sNames = Encoding.Unicode.GetString( svcResult, 12, nStrLen );
          var profiles = sNames.Split( '\0' );

          foreach ( string xmlString in profiles )
          {
            if ( xmlString != "" )
            {
              xmlProfiles.Add( xmlString );
            }
          }
        }
        return true;
      }

      return false;
    }

    /// <summary>
    /// profiles is cleared first. If decoding throws partway through, the list may already hold
    /// some profiles when false is returned.
    /// </summary>
    public static Boolean GetWifiProfiles( List<WiFiProfileInfo> profiles )
    {
      try
      {
        Boolean bRc = true;

        profiles.Clear();
        var xmlProfiles = new List<string>();
        if ( GetWifiXmlProfiles( xmlProfiles ) )
        {
          foreach ( string xmlString in xmlProfiles )
          {
            profiles.Add( DecodeWifiProfileXml( xmlString ) );
          }
        }
        else
        {
          bRc = false;
        }
        return bRc;
      }
      catch ( Exception exc )
      {
        Logger.Instance.LogAndReportException( exc );
        return false;
      }
    }

    /// <summary>
    /// The string length in bytes sits at offset 4 and the text starts at offset 8, because this
    /// reply has no element count. Any failure returns an empty string.
    /// </summary>
    public static string GetPrimaryMacAddress()
    {
      try
      {
        byte[] svcResult = null;
        string sMethodName = "GetPrimaryMacAddress";
        if ( !wifiProtSvcProxy.Instance.Execute( sMethodName, out svcResult ) )
        {
          throw new Exception( String.Format( "ERROR: {0}: Execute()", sMethodName ) );
        }

        int nRetVal = BitConverter.ToInt32( svcResult, 0 );

        if ( nRetVal == (int)MethodStatus.Success )
        {
          int nStrLen = BitConverter.ToInt32( svcResult, 4 );

          return Encoding.Unicode.GetString( svcResult, 8, nStrLen );
        }

      }
      catch ( Exception exc )
      {
        Logger.Instance.LogAndReportException( exc );
      }
      return string.Empty;
    }

    public static string GetProductVersion()
    {
      try
      {
        byte[] svcResult = null;
        string sMethodName = "GetProductVersion";
        if ( !wifiProtSvcProxy.Instance.Execute( sMethodName, out svcResult ) )
        {
          throw new Exception( String.Format( "ERROR: {0}: Execute()", sMethodName ) );
        }

        if ( svcResult.Length == 0 )
        {
          return "0.0.0.1";
        }

        int nRetVal = BitConverter.ToInt32( svcResult, 0 );

        if ( nRetVal == 1 )
        {
          int nStrLen = BitConverter.ToInt32( svcResult, 4 );

          return Encoding.Unicode.GetString( svcResult, 8, nStrLen );
        }

      }
      catch ( Exception exc )
      {
        Logger.Instance.LogAndReportException( exc );
      }
      return string.Empty;
    }

    /// <summary>
    /// Set to true by the completion handler below regardless of e.Error or e.Cancelled.
    /// </summary>
    public static Boolean UserRegistrationDone = false;
    private static void wifiWSClient_RegisterUserCompleted( object sender, System.ComponentModel.AsyncCompletedEventArgs e )
    {
      UserRegistrationDone = true;
    }

  }
}
