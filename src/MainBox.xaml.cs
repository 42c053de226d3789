/*
 * Handles the protect and stop-protection requests from the main page's buttons. Each one logs the
 * user action, switches protection through wifiProtAppController, records the expected VPN state
 * in App.LastVPNEnable and repaints the status. Exceptions are logged and reported, not rethrown.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using wifiProtSL.Misc;

namespace wifiProtSL
{
    /// <summary>
    /// The protection boxes of the main page and the protect / stop protection actions, which the
    /// main page's buttons and DeviceModalWindow's links run.
    /// </summary>
    public partial class MainBox : UserControl
    {
        public MainBox()
        {
            InitializeComponent();
        }

        #region Events

        public void btnProtect_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Utils.logUserEvent(UserLogEvent.UserAction, "btnProtect_Click");
                App.LastVPNEnable = wifiProtAppController.EnableProtection("userProtect", App.nDefaultSleepBig);
                // RefreshStatus bumps the page's refresh count, so a background poll that began
                // before this click is dropped rather than painted over the new state.
                App.MainWindowWifi.RefreshStatus();
            }
            catch (Exception ex)
            {
                Logger.Instance.LogAndReportException(ex);
            }
        }

        public void btnStopProtect_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Utils.logUserEvent(UserLogEvent.UserAction, "btnStopProtect_Click");
                wifiProtAppController.DisableProtection("userStopProtect");
                // No result is read from DisableProtection; false is stored outright, whereas
                // protect stores what EnableProtection returns.
                App.LastVPNEnable = false;
                App.MainWindowWifi.RefreshStatus();
            }
            catch (Exception ex)
            {
                Logger.Instance.LogAndReportException(ex);
            }
        }

        #endregion
    }
}
