/*
 * Status panel whose load overlay plays while content is pending. The constructor shows the
 * overlay, dims the background and loops AnimLoad forever. A change to either DevCounter or
 * IsTrusted shows both grids and switches the animation to a single run so it can finish. It then
 * restarts the animation and attaches the Completed handler, which stops the animation and
 * collapses the overlay. CloseAnim hides the overlay directly, even if stopping fails. The two
 * links log a user event and then call ShowDevices or HideDevices on the root page when the root
 * visual is a MainPageWifiProt. No method here restores the background opacity set in the
 * constructor.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using wifiProtSL.Misc;

namespace wifiProtSL{
    public partial class StatusWifiBox : UserControl{
        /// <summary>
        /// Refetched from the application root on every click. It is null when the root visual is
        /// some other type.
        /// </summary>
        private MainPageWifiProt mainPage;

        #region Attributes
        public string DevCounter{
            get { return (string)GetValue(DevCounterProperty); }
            set { SetValue(DevCounterProperty, value); }
        }

        public static readonly DependencyProperty DevCounterProperty = DependencyProperty.Register(
            "DevCounter",
            typeof(string),
            typeof(StatusWifiBox),
            new PropertyMetadata(new PropertyChangedCallback(StatusWifiBox.DevCounterPropertyChanged)));

        /// <summary>
        /// The new string value is never read. Any change only triggers the overlay animation,
        /// exactly as IsTrusted does.
        /// </summary>
        public static void DevCounterPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e){
            StatusWifiBox trustedItemControl = d as StatusWifiBox;

            // Both grids are shown, so the overlay plays over the main content until Completed
            // collapses grdLoad.
            trustedItemControl.grdMain.Visibility = Visibility.Visible;
            trustedItemControl.grdLoad.Visibility = Visibility.Visible;

            StartAnim(trustedItemControl);
            (d as StatusWifiBox).DevCounterPropertyChanged(e);
        }

        private void DevCounterPropertyChanged(DependencyPropertyChangedEventArgs e){
            //Set animation callback
            this.AnimLoad.Completed -= new EventHandler(AnimLoad_Completed);
            // The remove-then-add pair leaves one subscription, so the handler runs once per
            // completion.
            this.AnimLoad.Completed += new EventHandler(AnimLoad_Completed);
        }



        public string IsTrusted{
            get { return (string)GetValue(IsTrustedProperty); }
            set { SetValue(IsTrustedProperty, value); }
        }

        public static readonly DependencyProperty IsTrustedProperty = DependencyProperty.Register(
            "IsTrusted",
            typeof(string),
            typeof(StatusWifiBox),
            new PropertyMetadata(new PropertyChangedCallback(StatusWifiBox.TrustedChanged)));

        /// <summary>
        /// Same steps as DevCounterPropertyChanged. Each callback attaches the same handler, and
        /// the shared removal keeps it to one subscription.
        /// </summary>
        public static void TrustedChanged(DependencyObject d, DependencyPropertyChangedEventArgs e){
            StatusWifiBox trustedItemControl = d as StatusWifiBox;

            trustedItemControl.grdMain.Visibility = Visibility.Visible;
            trustedItemControl.grdLoad.Visibility = Visibility.Visible;

            StartAnim(trustedItemControl);

            (d as StatusWifiBox).TrustedChanged(e);
        }
        #endregion

        #region Methods
        private static void StartAnim(StatusWifiBox trustedItemControl){
            // Replacing the Forever repeat set in the constructor with one iteration lets the
            // storyboard end. A storyboard repeating forever never raises Completed, so the
            // overlay would stay up.
            trustedItemControl.AnimLoad.RepeatBehavior = new RepeatBehavior(1);
            // Stop resets the looping run, so Begin starts a fresh single pass.
            trustedItemControl.AnimLoad.Stop();
            trustedItemControl.AnimLoad.Begin();
        }

        private void TrustedChanged(DependencyPropertyChangedEventArgs e){
            //Set animation callback
            this.AnimLoad.Completed -= new EventHandler(AnimLoad_Completed);
            this.AnimLoad.Completed += new EventHandler(AnimLoad_Completed);
        }
        #endregion

        #region Implement Events
        private void AnimLoad_Completed(object sender, EventArgs e){
            this.AnimLoad.Stop();
            // Only the overlay is hidden; grdMain stays visible.
            this.grdLoad.Visibility = Visibility.Collapsed;
        }
        #endregion

        public StatusWifiBox()
        {
            // Required to initialize variables
            try {
                InitializeComponent();

                // Initial loading state: overlay visible, background at half opacity, and an
                // endless loop until the first property change or CloseAnim.
                this.grdLoad.Visibility = Visibility.Visible;
                this.grdBackground.Opacity = .5;
                this.AnimLoad.RepeatBehavior = RepeatBehavior.Forever;
                this.AnimLoad.Begin();
            }
            catch(Exception ex) {
                // If setup throws, the overlay is collapsed so the control does not keep a load
                // grid it cannot animate.
                Logger.Instance.LogAndReportException(ex);
                this.grdLoad.Visibility = Visibility.Collapsed;
            }

        }

        public void CloseAnim() {
            try {
                // The inner catch logs a failed Stop, and finally hides grdLoad whether or not
                // Stop succeeded.
                try {
                    this.AnimLoad.Stop();
                }
                catch (Exception ex) {
                    Logger.Instance.LogAndReportException(ex);
                }
            }
            finally {
                this.grdLoad.Visibility = Visibility.Collapsed;
            }
        }

        private void HyperlinkButton_Click(object sender, RoutedEventArgs e) {
            try {
                // The event name is logged before navigation, so the click is recorded even if the
                // root page is not found.
                Utils.logUserEvent(UserLogEvent.UserAction, "hyperLink_ViewNetworkDevices_Click");

                mainPage = Application.Current.RootVisual as MainPageWifiProt;
                if (mainPage != null) {
                    // Switches the main page to the device list.
                    mainPage.ShowDevices();
                }
            }
            catch (Exception ex) {
                Logger.Instance.LogAndReportException(ex);
            }
        }

        private void hbViewWifi_Click(object sender, RoutedEventArgs e) {
            try {
                Utils.logUserEvent(UserLogEvent.UserAction, "hyperLink_ViewWiFiProfiles_Click");

                mainPage = Application.Current.RootVisual as MainPageWifiProt;
                if (mainPage != null) {
                    // Switches the main page back from the device list to the WiFi profiles.
                    mainPage.HideDevices();
                }
            }
            catch (Exception ex) {
                Logger.Instance.LogAndReportException(ex);
            }
        }
    }
}
