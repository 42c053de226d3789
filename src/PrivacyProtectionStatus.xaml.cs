/*
 * Shows a secured or unsecured icon and a localized Enabled or Disabled label for a boolean
 * dependency property, after a loading animation. Each change first hides the stcData panel, shows
 * stcAnim and restarts the AnimLoad storyboard, then updates the icon and text while they are
 * hidden. The instance overload then ensures that AnimLoad_Completed is subscribed once. That
 * handler stops the storyboard and swaps the opacities back, so the new state appears when the
 * animation ends.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace wifiProtSL
{
    public partial class PrivacyProtectionStatus : UserControl
    {
        //Define the IsPrivacyEnabled property as a DependencyProperty backing store.  
      
        public bool IsPrivacyEnabled
        {
            get { return (bool)GetValue(IsPrivacyEnabledProperty); }
            set { SetValue(IsPrivacyEnabledProperty, value); }
        }
        public static readonly DependencyProperty IsPrivacyEnabledProperty =
            DependencyProperty.Register("IsPrivacyEnabled", typeof(bool), typeof(PrivacyProtectionStatus), new PropertyMetadata(new PropertyChangedCallback(EnabledChanged)));
    


        /// <summary>
        /// StartAnim runs first so the data is already hidden while it is updated. The completion
        /// hookup comes last, so the data is revealed by the handler once the restarted storyboard
        /// finishes.
        /// </summary>
        public static void EnabledChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            PrivacyProtectionStatus privacyItemControl = d as PrivacyProtectionStatus;

            StartAnim(privacyItemControl);            

            if (privacyItemControl.IsPrivacyEnabled)
            {
                privacyItemControl.imgSecured.Visibility = Visibility.Visible;
                privacyItemControl.imgUnsecured.Visibility = Visibility.Collapsed;

                privacyItemControl.txtSecureStatus.Text= wifiProtSL.Resources.StringLangs.Enabled;
            }
            else
            {
                privacyItemControl.imgSecured.Visibility = Visibility.Collapsed;
                privacyItemControl.imgUnsecured.Visibility = Visibility.Visible;

                privacyItemControl.txtSecureStatus.Text = wifiProtSL.Resources.StringLangs.Disabled;
            }
            (d as PrivacyProtectionStatus).EnabledChanged(e);

        }

        private static void StartAnim(PrivacyProtectionStatus privacyItemControl)
        {
            privacyItemControl.stcData.Opacity = 0;
            privacyItemControl.stcAnim.Opacity = 1;
            // Stopping before Begin restarts the storyboard from the start if an earlier change is
            // still animating.
            privacyItemControl.AnimLoad.Stop();
            privacyItemControl.AnimLoad.Begin();
        }

        private void EnabledChanged(DependencyPropertyChangedEventArgs e)
        {
            // This runs on every change, so the handler is removed before it is added to keep
            // exactly one subscription.
            this.AnimLoad.Completed -= new EventHandler(AnimLoad_Completed);
            this.AnimLoad.Completed += new EventHandler(AnimLoad_Completed);
        }
      
        public PrivacyProtectionStatus()
        {
            InitializeComponent();
        }

        private void AnimLoad_Completed(object sender, EventArgs e)
        {
            this.AnimLoad.Stop();

            // This is the reverse of StartAnim: the updated data becomes visible and the loading
            // panel is hidden.
            this.stcData.Opacity = 1;
            this.stcAnim.Opacity = 0;
        }
      

    }
}
