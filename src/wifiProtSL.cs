using System;
using System.Diagnostics;
using System.Net.NetworkInformation;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Browser;
using System.ServiceModel;
using System.IO;
using System.Text;
using System.ServiceModel.Channels;
using System.Security.Cryptography;
using System.Xml.Serialization;

using Microsoft.CSharp.RuntimeBinder;

namespace wifiProtSL
{
    namespace Misc
    {
       public static class RegistryHelper
        {
            public static void SplitKey(string keyName, out String baseKeyName, out string subKeyName)
            {
                baseKeyName = null;
                subKeyName = null;

                if (!string.IsNullOrEmpty(keyName))
                {
                    Int32 sep = keyName.IndexOf("\\");
                    if (sep > -1)
                    {
                        baseKeyName = keyName.Substring(0, sep).ToUpperInvariant();
                        subKeyName = keyName.Substring(sep + 1);
                    }
                }

                if (baseKeyName != "HKEY_CLASSES_ROOT" &&
                    baseKeyName != "HKEY_CURRENT_USER" &&
                    baseKeyName != "HKEY_LOCAL_MACHINE" &&
                    baseKeyName != "HKEY_USERS")
                {
                    throw new Exception(String.Format("RegistryHelper.SplitKey({0})", keyName));
                }
            }

            public static void SplitKey(string keyName, out String baseKeyName, out string subKeyPath, out string subKeyName)
            {
                baseKeyName = null;
                subKeyPath = null;
                subKeyName = null;

                if (!string.IsNullOrEmpty(keyName))
                {
                    Int32 sep = keyName.IndexOf("\\");
                    Int32 sepLast = keyName.LastIndexOf("\\");
                    if (sep > -1 && sepLast > -1)
                    {
                        baseKeyName = keyName.Substring(0, sep).ToUpperInvariant();
                        subKeyPath = keyName.Substring(sep + 1, sepLast - sep - 1);
                        subKeyName = keyName.Substring(sepLast + 1);
                    }
                }

                if (baseKeyName != "HKEY_CLASSES_ROOT" &&
                    baseKeyName != "HKEY_CURRENT_USER" &&
                    baseKeyName != "HKEY_LOCAL_MACHINE" &&
                    baseKeyName != "HKEY_USERS")
                {
                    throw new Exception(String.Format("RegistryHelper.SplitKey({0})", keyName));
                }
            }

            public static Boolean GetValueAndKind(string keyName, string valueName, RegistryValueOptions options, out object value, out RegistryValueKind valueKind)
            {
                value = null;
                valueKind = RegistryValueKind.Unknown;
                if (!string.IsNullOrEmpty(keyName))
                {
                    try
                    {
                        String baseKey, subKey;
                        SplitKey(keyName, out baseKey, out subKey);

                        String res = COMHelper.Registry.GetValue(baseKey, subKey, valueName);
                        if (!String.IsNullOrEmpty(res))
                        {
                            String[] parts = res.Split(new String[] { "\r\n" }, StringSplitOptions.None);
                            if (parts.Length == 3 && (parts[0] == "0"))
                            {
                                valueKind = (RegistryValueKind)Enum.ToObject(typeof(RegistryValueKind), Convert.ToInt32(parts[1]));

                                Byte[] data = Convert.FromBase64String(parts[2]);
                                if (data != null && data.Length >= 0)
                                {
                                    switch (valueKind)
                                    {
                                        case RegistryValueKind.Unknown:
                                        case RegistryValueKind.Binary:
                                            value = data;
                                            break;
                                        case RegistryValueKind.String:
                                        case RegistryValueKind.MultiString:
                                            value = System.Text.Encoding.Unicode.GetString(data, 0, data.Length);
                                            if (((string)value).EndsWith("\0"))
                                                value = ((string)value).Substring(0, ((string)value).Length - 1);
                                            break;
                                        case RegistryValueKind.ExpandString:
                                            value = System.Text.Encoding.Unicode.GetString(data, 0, data.Length);
                                            if (((string)value).EndsWith("\0"))
                                                value = ((string)value).Substring(0, ((string)value).Length - 1);
                                            if (options != RegistryValueOptions.DoNotExpandEnvironmentNames)
                                                value = Environment.ExpandEnvironmentVariables((string)value);
                                            break;
                                        case RegistryValueKind.DWord:
                                            value = BitConverter.ToInt32(data, 0);
                                            break;
                                        case RegistryValueKind.QWord:
                                            value = BitConverter.ToInt64(data, 0);
                                            break;
                                    }

                                    return true;
                                }
                                else
                                    throw new Exception(String.Format("RegistryHelper.GetValueNameAndKind({0}, {1}, {2})", keyName, valueName, options));
                            }
                        }
                    }
                    catch (Exception e)
                    {
                         Logger.Instance.LogException(e);
                    }
                }
                else
                    throw new Exception(String.Format("RegistryHelper.GetValueNameAndKind({0}, {1}, {2})", keyName, valueName, options));
                return false;
            }

            public static Object GetValue(string keyName, string valueName)
            {
                RegistryValueKind valueKind = RegistryValueKind.Unknown;
                Object value = null;
                if (RegistryHelper.GetValueAndKind(keyName, valueName, RegistryValueOptions.None, out value, out valueKind))
                    return value;
                return null;
            }

            public static Object GetValue(string keyName, string valueName, Object defaultValue)
            {
                RegistryValueKind valueKind = RegistryValueKind.Unknown;
                Object value = null;
                if (RegistryHelper.GetValueAndKind(keyName, valueName, RegistryValueOptions.None, out value, out valueKind))
                    return value;
                return defaultValue;
            }

            public static Object GetValue(string keyName, string valueName, Object defaultValue, RegistryValueOptions options)
            {
                RegistryValueKind valueKind = RegistryValueKind.Unknown;
                Object value = null;
                if (RegistryHelper.GetValueAndKind(keyName, valueName, options, out value, out valueKind))
                    return value;
                return defaultValue;
            }

            public static RegistryValueKind GetValueKind(string keyName, string valueName)
            {
                RegistryValueKind valueKind = RegistryValueKind.Unknown;
                Object value = null;
                if (RegistryHelper.GetValueAndKind(keyName, valueName, RegistryValueOptions.None, out value, out valueKind))
                    return valueKind;

                throw new Exception(String.Format("RegistryHelper.GetValueKind({0}, {1})", keyName, valueName));
            }

            public static Boolean DeleteValue(string keyName, string valueName)
            {
                if (!string.IsNullOrEmpty(keyName))
                {
                    try
                    {
                        String baseKey, subKey;
                        SplitKey(keyName, out baseKey, out subKey);

                        byte[] response = null;
                        if (!(wifiProtSvcProxy.Instance.Execute("RegistryHelper.DeleteValue", out response, new object[] { baseKey, subKey, valueName })))
                            throw new Exception(String.Format("RegistryHelper.DeleteValue({0}, {1}): Execute() error", keyName, valueName));

                        long returnValue = BitConverter.ToInt64(response, 0);
                        if (returnValue == 0)
                            return true;
                        else
                            Logger.Instance.LogMessage(String.Format("RegistryHelper.DeleteValue({0}, {1}) returned {2}", keyName, valueName, returnValue), Logger.MessageType.Error);
                    }
                    catch (Exception e)
                    {
                        Logger.Instance.LogAndReportException(e);
                    }
                }
                return false;
            }

            public static int GetSubKeyCount(string keyName)
            {
                Int32 count = 0;
                if (!string.IsNullOrEmpty(keyName))
                {
                    try
                    {
                        String baseKey, subKey;
                        SplitKey(keyName, out baseKey, out subKey);

                        count = COMHelper.Registry.GetSubKeyCount(baseKey, subKey);
                        if (count < 0)
                            count = 0;
                    }
                    catch (Exception e)
                    {
                        Logger.Instance.LogException(e);
                    }
                }
                return count;
            }

            public static int GetValueCount(string keyName)
            {
                Int32 count = 0;
                if (!string.IsNullOrEmpty(keyName))
                {
                    try
                    {
                        String baseKey, subKey;
                        SplitKey(keyName, out baseKey, out subKey);

                        count = COMHelper.Registry.GetValueCount(baseKey, subKey);
                        if (count < 0)
                            count = 0;
                    }
                    catch (Exception e)
                    {
                        Logger.Instance.LogException(e);
                    }
                }
                return count;
            }

            public static String[] GetValueNames(string keyName)
            {
                if (!string.IsNullOrEmpty(keyName))
                {
                    try
                    {
                        String baseKey, subKey;
                        SplitKey(keyName, out baseKey, out subKey);

                        String valueNames = COMHelper.Registry.GetValueNames(baseKey, subKey);
                        if (!String.IsNullOrEmpty(valueNames))
                        {
                            valueNames = valueNames.Substring(0, valueNames.Length - 2);
                            return valueNames.Split(new String[] { "\r\n" }, StringSplitOptions.None);
                        }
                    }
                    catch (Exception e)
                    {
                        Logger.Instance.LogException(e);
                    }
                }
                return new String[] { };
            }

            public static String[] GetSubKeyNames(string keyName)
            {
                if (!string.IsNullOrEmpty(keyName))
                {
                    try
                    {
                        String baseKey, subKey;
                        SplitKey(keyName, out baseKey, out subKey);

                        String subKeys = COMHelper.Registry.GetSubKeyNames(baseKey, subKey);
                        if (!String.IsNullOrEmpty(subKeys))
                            return subKeys.Split(new String[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                    }
                    catch (Exception e)
                    {
                        Logger.Instance.LogException(e);
                    }
                }
                return new String[] { };
            }
        }
    }

    #region Enum

    public enum ScanActionType { BY_GUI = 0, BY_SERVICE } ;
    public enum AVIgnoredType { FOLDER = 0, FILE };
    public enum eLicenseType { Undefined = 0, Ads, Paid };
    public enum GUIActionStarted { None = 0, FromSidePanel = 1, FromMainPanel = 2, FromSThreat = 3 , FromSScan = 4, FromSTray = 5};

    public enum AsyncResultCode
    {
        NO_ERROR = 0,
        ERROR = -1,
        PENDING = -2147483638,
        ERROR_BUSY = 170
    };

    public enum ProblemType
    {
        Unknown = 0,
        Registry,
        JunkFile,
        DiskFragmentation
    }

    public enum NetworkBucket
    {
        NotKnown = 0,
        Wired,
        WiFi,
        _3G,
        WiFi2
    }

    public enum NetworkIncreaseBucket
    {
        areWiredSum = 0,
        areWifiSum,
        are3GSum,
    }

    public enum ActionBoost
    {
        Start,
        Stop
    }

    public enum ScanStage
    {
        None = 0,
        Start,
        InProgress,
        Cancelled,
        Completed
    }

    public static class Version
    {
        public const String AssemblyVersion = "4.0.1.000";
        public const String AssemblyFileVersion = "4.0.1.000";
    }

    public interface IProblem
    {
        ProblemType Type { get; set; }
        Boolean IsSelected { get; set; }
        String Status { get; set; }
        String Description { get; set; }
    }

    public class Problem : IProblem, System.ComponentModel.INotifyPropertyChanged
    {
        String description;
        Boolean isSelected;

        public Problem()
        {
            this.Type = ProblemType.Unknown;
            this.IsSelected = false;
            this.Description = String.Empty;
        }

        public ProblemType Type { get; set; }

        public String Status { get; set; }

        public String Description
        {
            get { return description; }
            set
            {
                description = value;
                NotifyPropertyChanged("Description");
            }
        }

        public Boolean IsSelected
        {
            get { return isSelected; }
            set
            {
                isSelected = value;
                NotifyPropertyChanged("IsSelected");
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void NotifyPropertyChanged(String name)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(name));
        }
    }

    public class RegistryProblem : Problem, IProblem
    {
        public enum ActionType { Unknown = 0, DeleteValue, ChangeValue, CreateValue, DeleteKey };

        public RegistryProblem()
        {
            base.Type = ProblemType.Registry;
            this.Action = ActionType.Unknown;
        }

        public String KeyName { get; set; }

        public String ValueName { get; set; }

        public Misc.RegistryValueKind ValueKind { get; set; }

        public object Value { get; set; }

        public object OldValue { get; set; }

        public ActionType Action { get; set; }

        public override String ToString()
        {
            return String.Format("KeyName: {0}, ValueName: {1}, ValueKind: {2}, Action: {3}", KeyName, ValueName, ValueKind, Action);
        }
    }
    #endregion
}

namespace wifiProtSL.Misc
{
    #region Enum
    public enum LocationType { Registry = 1, File, Service };
    public enum DriveType { Unknown = 0, NoRootDirectory = 1, Removable = 2, Fixed = 3, Network = 4, CDRom = 5, Ram = 6 };
    public enum EnvironmentVariableTarget { Process = 0, User = 1, Machine = 2 };
    public enum RegistryValueKind { Unknown = 0, String = 1, ExpandString = 2, Binary = 3, DWord = 4, MultiString = 7, QWord = 11 };
    [Flags]
    public enum RegistryValueOptions { None = 0, DoNotExpandEnvironmentNames = 1 };
    #endregion
}

namespace wifiProtSL.LogError
{
    // /////////// //
    // Logger      //
    //             //
    // /////////// //

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName = "LogError.logErrorSoap")]
    public interface logErrorSoap
    {
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "http://tempuri.org/logError", ReplyAction = "*")]
        System.IAsyncResult BeginlogError(string errorMessage, string uniqueID, string clientInfo, string userMessage, int severity, System.AsyncCallback callback, object asyncState);

        int EndlogError(System.IAsyncResult result);

        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "http://tempuri.org/logError2", ReplyAction = "*")]
        System.IAsyncResult BeginlogError2(string errorMessage, string uniqueID, string clientInfo, string userMessage, int severity, int productID, System.AsyncCallback callback, object asyncState);

        int EndlogError2(System.IAsyncResult result);
    }
}

namespace wifiProtSL.ActivateproductService
{
    // /////////// //
    // Service(s)  //
    // Activation  //
    // /////////// //

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName = "ActivateproductService.activateProductSoap")]
    public interface activateProductSoap
    {
        [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "http://tempuri.org/activate", ReplyAction = "*")]
        System.IAsyncResult Beginactivate(activateRequest request, System.AsyncCallback callback, object asyncState);

        activateResponse Endactivate(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "http://tempuri.org/activate1", ReplyAction = "*")]
        System.IAsyncResult Beginactivate1(activate1Request request, System.AsyncCallback callback, object asyncState);

        activate1Response Endactivate1(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "http://tempuri.org/activateAndGetLicence", ReplyAction = "*")]
        System.IAsyncResult BeginactivateAndGetLicence(activateAndGetLicenceRequest request, System.AsyncCallback callback, object asyncState);

        activateAndGetLicenceResponse EndactivateAndGetLicence(System.IAsyncResult result);
    }
}
