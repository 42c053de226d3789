using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using wifiProtSL.Misc;
using wifiProtSL.Resources;

namespace wifiProtSL
{
    /// <summary>
    /// The main page: the protection boxes (mainBox), the Wi-Fi box with the devices and networks
    /// lists, the registration panel and form, and the antivirus part. A background refresher
    /// polls the service and applies its status on the dispatcher.
    /// </summary>
    public partial class MainPageWifiProt : UserControl
    {
        #region Enum

        public enum TypeMessage
        {
            Error,
            ErrorAV,
            ErrorS,
            Success,
            None,
            Question,
            Exit,
            RegistredDevice,
            UnRegistredDevice,
            WifiInfo,
            Update,
            UpdateQ
        }

        public enum StatusButton
        {
            None
        }

        #endregion

        private ObservableCollection<Device> devices = new ObservableCollection<Device>();
        // Counts RefreshStatus calls, so a poll that began before a user action is not applied over it.
        private int nRefreshCount;

        public MainPageWifiProt()
        {
            InitializeComponent();

            btnProtect.Click += new RoutedEventHandler(mainBox.btnProtect_Click);
            btnStopProtect.Click += new RoutedEventHandler(mainBox.btnStopProtect_Click);

            // Loading dots until the first status, so that its value shows whatever it is.
            mainBox.protectionBox.IsEnabled = -1;
            avStatusBox.IsEnabled = -1;
            // The bool boxes start away from their false default, so the first status is a change whatever it is.
            mainBox.statusConnectionBox.IsConnected = true;
            mainBox.secureBox.IsSecured = true;
            mainBox.privacyProtectionStatus.IsPrivacyEnabled = true;
            mainBox.statusControl.IsSecured = true;
            mainBox.statusBox.IsEnabled = true;
            definitionBox.IsEnabled = true;

            Thread refresher = new Thread(StatusRefresher);
            refresher.IsBackground = true;
            refresher.Start();
        }

        #region Status

        /// <summary>
        /// Polls the service every App.nDefaultSleepMore ms until App.CloseStatus; skips a turn
        /// while App.PauseRefreshing.
        /// </summary>
        private void StatusRefresher()
        {
            while (!App.CloseStatus)
            {
                try
                {
                    if (!App.PauseRefreshing)
                    {
                        int nCount = nRefreshCount;
                        Action apply = PollStatus();
                        Dispatcher.BeginInvoke(() => { if (nCount == nRefreshCount) apply(); });
                    }
                }
                catch (Exception ex)
                {
                    Logger.Instance.LogAndReportException(ex);
                }
                Thread.Sleep(App.nDefaultSleepMore);
            }
        }

        /// <summary>
        /// Polls now and applies at once; used on the UI thread after a user action.
        /// </summary>
        public void RefreshStatus()
        {
            nRefreshCount++;
            PollStatus()();
        }

        /// <summary>
        /// Reads the service's status (no UI access) and returns the step that applies it.
        /// </summary>
        private Action PollStatus()
        {
            wifiProtAppController.UpdateStatus();
            avController.UpdateStatus();
            ObservableCollection<Device> connected = new ObservableCollection<Device>();
            wifiProtAppController.ConnectedDevicesResults scan = wifiProtAppController.GetWifiConnectedDevices(connected);

            wifiProtAppController.status status = wifiProtAppController.Status;
            avController.status avStatus = avController.Status;
            return () => ApplyStatus(status, avStatus, scan, connected);
        }

        private void ApplyStatus(wifiProtAppController.status status, avController.status avStatus,
                                 wifiProtAppController.ConnectedDevicesResults scan, ObservableCollection<Device> connected)
        {
            bool bConnected = wifiProtAppController.IsConnected(status.VpnConnectionState);

            mainBox.protectionBox.IsEnabled = !status.bServiceIsRunning ? -1 : (status.bVpnCfgProtectionEnabled ? 1 : 0);
            mainBox.statusConnectionBox.IsConnected = bConnected;
            mainBox.secureBox.IsSecured = bConnected;
            mainBox.privacyProtectionStatus.IsPrivacyEnabled = status.bVpnCfgProtectionEnabled && bConnected;
            mainBox.statusControl.IsSecuredStatus = false;
            mainBox.statusControl.IsSecured = (status.dwHackerDetectionAttackId == 0);
            mainBox.statusBox.IsEnabled = status.bVpnCfgAutomaticAlgorithmEnabled;
            mainBox.locationControl.CountryName = bConnected ? status.sLastSecuredLocation : status.sLastOriginalLocation;
            mainBox.locationControl.CountryCode = bConnected ? status.sActuallyConnectedServerCountry : string.Empty;

            avStatusBox.IsEnabled = !avStatus.bServiceIsRunning ? -1 : (avStatus.bOnAccessEnabled ? 1 : 0);
            definitionBox.IsEnabled = !avStatus.bDefinitionsAreExpired;
            ignoredControlBox.UpdateIgnoredItems();

            if (scan != wifiProtAppController.ConnectedDevicesResults.Scan_Failed)
            {
                statusWifiBox.DevCounter = connected.Count.ToString();
                App.AllDevicesTrusted = connected.All(d => d.IsTrusted);
                statusWifiBox.IsTrusted = App.AllDevicesTrusted.ToString();
            }
        }

        #endregion

        #region Devices and networks

        public void ShowDevices()
        {
            try
            {
                App.DevicePoint = true;
                registerForm.Visibility = Visibility.Collapsed;
                stcMain.Visibility = Visibility.Visible;
                lstNetworks.Visibility = Visibility.Collapsed;

                devices.Clear();
                wifiProtAppController.GetWifiConnectedDevices(devices);
                lstDevices.ItemsSource = devices;
                lstDevices.Visibility = Visibility.Visible;
            }
            catch (Exception ex)
            {
                Logger.Instance.LogAndReportException(ex);
            }
        }

        /// <summary>
        /// Hides the devices and shows the Wi-Fi networks (App.networks) from the service's profiles.
        /// </summary>
        public void HideDevices()
        {
            try
            {
                App.DevicePoint = false;
                lstDevices.Visibility = Visibility.Collapsed;

                List<wifiProtAppController.WiFiProfileInfo> profiles = new List<wifiProtAppController.WiFiProfileInfo>();
                wifiProtAppController.GetWifiProfiles(profiles);
                App.networks = new ObservableCollection<NetworksWifi>(profiles.Select(p => new NetworksWifi
                {
                    NetworkName = p.sName,
                    InterfaceUuid = p.sInterfaceUUID,
                    KeyMaterial = p.sKeyMaterial,
                    ConnectionType = p.sConnectionType,
                    IsConnected = p.isConnected,
                    IsPasswordSecured = !String.IsNullOrEmpty(p.sKeyMaterial),
                    SAuthentication = p.sAuthentication,
                    SEncryption = p.sEncryption,
                    isKnownPassword = p.isKnownPassword
                }));
                lstNetworks.SelectedIndex = -1;
                lstNetworks.ItemsSource = App.networks;
                lstNetworks.Visibility = Visibility.Visible;
            }
            catch (Exception ex)
            {
                Logger.Instance.LogAndReportException(ex);
            }
        }

        private void lstNetworks_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                NetworksWifi network = lstNetworks.SelectedItem as NetworksWifi;
                if (network != null)
                {
                    App.currentWifiNetwork = network;
                    DeviceModalWindow window = new DeviceModalWindow(wifiProtAppController.Status.bVpnCfgProtectionEnabled);
                    window.Show();
                }
            }
            catch (Exception ex)
            {
                Logger.Instance.LogAndReportException(ex);
            }
        }

        #endregion

        #region Registration

        public void ShowRegistartion()
        {
            stcMain.Visibility = Visibility.Collapsed;
            registerForm.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Active: the code must pass the licence check, else an error message is shown and the
        /// licence type stays; Cancel: back to the main page.
        /// </summary>
        public void HideRegistartion(RegisterForm.ActionRegister action, string code)
        {
            try
            {
                if (action == RegisterForm.ActionRegister.Active)
                {
                    if (!CryptoHash.CheckUniqueCode(code))
                    {
                        Logger.Instance.LogMessage("Activation code refused", Logger.MessageType.Info);
                        MessageBox msb = new MessageBox(StringLangs.Error, StringLangs.ErrorExecuteAction, TypeMessage.Error);
                        msb.Show();
                        return;
                    }
                    wifiProtAppController.ChangeLicenseType_SetVal_DB_Update(eLicenseType.Paid, "HideRegistartion");
                }
                registerForm.Visibility = Visibility.Collapsed;
                stcMain.Visibility = Visibility.Visible;
            }
            catch (Exception ex)
            {
                Logger.Instance.LogAndReportException(ex);
            }
        }

        /// <summary>
        /// Puts a new RegisterWifiBox in place, whose Loaded picks the panel of the current licence type.
        /// </summary>
        public void UpdateRegistartionStatusAsync()
        {
            Dispatcher.BeginInvoke(() =>
            {
                grdRegister.Children.Clear();
                grdRegister.Children.Add(new RegisterWifiBox());
            });
        }

        #endregion
    }
}
