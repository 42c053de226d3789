/*
 * Shows a secured or unsecured icon and a localized label for an integer property. A value of 1
 * shows enabled, -1 is handled specially, and any other value shows disabled. Each change first
 * hides the data and starts the loading storyboard. For -1 the callback stops there, leaving the
 * loading panel visible with the storyboard running. For any other value it sets the icon and
 * text, and SecuredChanged then stops the storyboard and reveals the data in the same call.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace wifiProtSL
{
    public partial class ProtectionBox : UserControl
    {
        //Define the IsEnabled property as a DependencyProperty backing store.  
       
        public int IsEnabled
        {
            get { return (int)GetValue(IsEnabledProperty); }
            set { SetValue(IsEnabledProperty, value); }
        }
        /// <summary>
        /// Registered as int, so setters and bindings must supply an int. Values such as 0 and 2
        /// both display as disabled.
        /// </summary>
        public static readonly DependencyProperty IsEnabledProperty =
            DependencyProperty.Register("IsEnabled", typeof(int), typeof(ProtectionBox), new PropertyMetadata(new PropertyChangedCallback(EnabledChanged)));
    

        public static void EnabledChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ProtectionBox statusItemControl = d as ProtectionBox;

            StartAnim(statusItemControl);

            // For example, setting -1 restarts the storyboard and returns. The loading panel stays
            // shown until the value changes to something else.
            if (statusItemControl.IsEnabled == -1)            
                return;
            
            if (statusItemControl.IsEnabled == 1)
            {
                statusItemControl.imgSecured.Visibility = Visibility.Visible;
                statusItemControl.imgUnsecured.Visibility = Visibility.Collapsed;

                statusItemControl.txtSecureStatus.Text= wifiProtSL.Resources.StringLangs.Enabled;
            }
            else
            {
                statusItemControl.imgSecured.Visibility = Visibility.Collapsed;
                statusItemControl.imgUnsecured.Visibility = Visibility.Visible;

                statusItemControl.txtSecureStatus.Text= wifiProtSL.Resources.StringLangs.Disabled;
            }
            
            (d as ProtectionBox).SecuredChanged(e);

        }

        private static void StartAnim(ProtectionBox statusItemControl)
        {
            statusItemControl.stcData.Opacity = 0;
            statusItemControl.stcAnim.Opacity = 1;
            statusItemControl.AnimLoad.Stop();
            statusItemControl.AnimLoad.Begin();
        }

        /// <summary>
        /// Stops the storyboard that StartAnim began moments earlier and shows the data at once.
        /// Outside the -1 case, the loading state is therefore undone within the same callback.
        /// </summary>
        private void SecuredChanged(DependencyPropertyChangedEventArgs e)
        {            
            this.AnimLoad.Stop();            

            this.stcData.Opacity = 1;
            this.stcAnim.Opacity = 0;

        }
      
        public ProtectionBox()
        {
            InitializeComponent();
        }

        private void AnimLoad_Completed(object sender, EventArgs e)
        {
        }

        
    }
}
