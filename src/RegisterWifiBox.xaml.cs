/*
 * Shows the license panels for a registered user and starts the upgrade flow. On load, either the
 * ads panel or the paid header and expiry panels are made visible, based on
 * wifiProtAppController.LicenseType. The upgrade button marks the app as entering from the
 * register point and asks the root MainPageWifiProt page to show the registration form.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using wifiProtSL.Database;
using wifiProtSL.Misc;
using wifiProtSL.Resources;

namespace wifiProtSL
{
    public partial class RegisterWifiBox : UserControl
    {
        private MainPageWifiProt mainPage;

        public RegisterWifiBox()
        {
            InitializeComponent();
            
            this.Loaded += new RoutedEventHandler(RegisterWifiBox_Loaded);
        }

        void RegisterWifiBox_Loaded(object sender, RoutedEventArgs e)
        {
            if (App.IsRegistered)
            {
                // A raw license value of 0 is treated like Ads. An unregistered app, or any other
                // license type, keeps the visibilities set in XAML.
                if ((wifiProtAppController.LicenseType == eLicenseType.Ads) || ((int)wifiProtAppController.LicenseType == 0))
                {
                    stcAds.Visibility = Visibility.Visible;
                }
                else if (wifiProtAppController.LicenseType == eLicenseType.Paid)
                {
                    stcAds.Visibility = Visibility.Collapsed;
                    grdHeader.Visibility = Visibility.Visible;
                    stcExpires.Visibility = Visibility.Visible;   
                }
            }
            
        }

        #region Event
        private void ButtonUpgrade_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Clearing DevicePoint makes RegisterForm.CloseRegisterBox later cancel the
                // registration rather than return to the device list.
                App.RegisterPoint = true;
                App.DevicePoint = false;

                mainPage = Application.Current.RootVisual as MainPageWifiProt;

                Utils.logUserEvent(UserLogEvent.UserAction, "btnUpgrade_Click");

                // If the root visual is not a MainPageWifiProt, the flags are still set but no
                // form is shown.
                if (mainPage != null)
                {
                    //Register Form
                    mainPage.ShowRegistartion();
                }
            }
            catch (Exception ex)
            {
                Logger.Instance.LogAndReportException(ex);
            }
        }

        #endregion
    }
}
