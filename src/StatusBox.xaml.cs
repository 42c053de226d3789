/*
 * Shows a secured or unsecured icon and a localized Enabled or Disabled label for a boolean
 * dependency property, with a loading animation in between. A change hides stcData, shows stcAnim
 * and restarts AnimLoad. It then sets the icon and text and subscribes AnimLoad_Completed once.
 * When the storyboard ends, that handler stops it and makes the data visible again.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace wifiProtSL
{
    public partial class StatusBox : UserControl
    {
        //Define the IsEnabled property as a DependencyProperty backing store.  
       
        public bool IsEnabled
        {
            get { return (bool)GetValue(IsEnabledProperty); }
            set { SetValue(IsEnabledProperty, value); }
        }

        public static readonly DependencyProperty IsEnabledProperty =
            DependencyProperty.Register("IsEnabled", typeof(bool), typeof(StatusBox), new PropertyMetadata(new PropertyChangedCallback(EnabledChanged)));


     
    

        /// <summary>
        /// Static change callback. The icon and text are set while the data panel is hidden, and
        /// revealing them waits for AnimLoad_Completed.
        /// </summary>
        public static void EnabledChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            StatusBox statusItemControl = d as StatusBox;

            StartAnim(statusItemControl);
            
            if (statusItemControl.IsEnabled)
            {
                statusItemControl.imgSecured.Visibility = Visibility.Visible;
                statusItemControl.imgUnsecured.Visibility = Visibility.Collapsed;

                statusItemControl.txtSecureStatus.Text= wifiProtSL.Resources.StringLangs.Enabled;
            }
            else
            {
                statusItemControl.imgSecured.Visibility = Visibility.Collapsed;
                statusItemControl.imgUnsecured.Visibility = Visibility.Visible;

                statusItemControl.txtSecureStatus.Text = wifiProtSL.Resources.StringLangs.Disabled;
            }
            
            (d as StatusBox).SecuredChanged(e);

        }

        private static void StartAnim(StatusBox statusItemControl)
        {
            statusItemControl.stcData.Opacity = 0;
            statusItemControl.stcAnim.Opacity = 1;
            // Stopping first lets a change that arrives during a running animation start it over
            // from the beginning.
            statusItemControl.AnimLoad.Stop();
            statusItemControl.AnimLoad.Begin();
        }

        private void SecuredChanged(DependencyPropertyChangedEventArgs e)
        {
            // This runs on every change, so the handler is removed before it is added to keep a
            // single subscription.
            this.AnimLoad.Completed -= new EventHandler(AnimLoad_Completed);
            this.AnimLoad.Completed += new EventHandler(AnimLoad_Completed);
          }
      
        public StatusBox()
        {
            InitializeComponent();
        }

        private void AnimLoad_Completed(object sender, EventArgs e)
        {
            // Once the storyboard has ended, it is stopped and the opacities are swapped back,
            // which shows the updated data and hides the loading panel.
            this.AnimLoad.Stop();

            this.stcData.Opacity = 1;
            this.stcAnim.Opacity = 0;

        }
      

    }
}
