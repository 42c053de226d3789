/*
 * Shows a secured or unsecured status with a checked or unchecked image and a localized message,
 * playing a loading animation before revealing the data. Setting IsSecured is what drives the
 * display: its callback starts the animation, picks the images and text, then arranges for the
 * data panel to reappear when the animation completes. IsSecuredStatus has no callback and only
 * chooses between the two message pairs, so it must be set before IsSecured to take effect.
 * StatusText writes txtStatus directly, so whichever of StatusText or IsSecured changes last
 * decides the shown text.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using wifiProtSL.Resources;

namespace wifiProtSL
{
    public partial class StatusControl : UserControl
    {
        /// <summary>
        /// Registered under the name "StatusText"; its callback runs only when the stored value
        /// actually changes.
        /// </summary>
        public static readonly DependencyProperty IsStatusTextProperty = DependencyProperty.Register("StatusText", typeof(string), typeof(StatusControl), new PropertyMetadata(StatusTextChanged));
        public string StatusText
        {
            get { return (string)GetValue(IsStatusTextProperty); }
            set { SetValue(IsStatusTextProperty, value); }
        }
        public static void StatusTextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            StatusControl i = d as StatusControl;
            i.txtStatus.Text = i.StatusText;
        }

        public static readonly DependencyProperty IsSecuredStatusProperty = DependencyProperty.Register("IsSecuredStatus", typeof(bool), typeof(StatusControl), new PropertyMetadata(null));
        public bool IsSecuredStatus
        {
            get { return (bool)GetValue(IsSecuredStatusProperty); }
            set { SetValue(IsSecuredStatusProperty, value); }
        }

        public static readonly DependencyProperty IsSecuredProperty = DependencyProperty.Register("IsSecured", typeof(bool), typeof(StatusControl), new PropertyMetadata(SecuredChanged));
        public bool IsSecured
        {
            get { return (bool)GetValue(IsSecuredProperty); }
            set { SetValue(IsSecuredProperty, value); }
        }
        /// <summary>
        /// Dependency property callbacks fire only on a real change, so setting IsSecured to its
        /// current value replays no animation and refreshes no text.
        /// </summary>
        public static void SecuredChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            StatusControl i = d as StatusControl;
            StartAnim(i);
            if (i.IsSecured)
            {
                i.imgChecked.Visibility = Visibility.Visible;
                i.imgUnchecked.Visibility = Visibility.Collapsed;

                // With IsSecuredStatus true the texts are Secured and Unsecured; otherwise they
                // are NoThreat and HackerAttack.
                if (i.IsSecuredStatus == true)
                    i.txtStatus.Text = StringLangs.Secured;
                else
                    i.txtStatus.Text = StringLangs.NoThreat;

            }
            else
            {
                i.imgChecked.Visibility = Visibility.Collapsed;
                i.imgUnchecked.Visibility = Visibility.Visible;
                if (i.IsSecuredStatus == true)
                    i.txtStatus.Text = StringLangs.Unsecured;
                else
                    i.txtStatus.Text = StringLangs.HackerAttack;
            }
            (d as StatusControl).SecuredChanged(e);
        }
        /// <summary>
        /// Hides the data panel and shows the animation panel; Stop before Begin restarts the
        /// storyboard from its start if it is already running.
        /// </summary>
        private static void StartAnim(StatusControl securedItemControl)
        {
            securedItemControl.stcData.Opacity = 0;
            securedItemControl.stcAnim.Opacity = 1;
            securedItemControl.AnimLoad.Stop();
            securedItemControl.AnimLoad.Begin();
        }

        private void SecuredChanged(DependencyPropertyChangedEventArgs e)
        {
            // Removing before adding keeps exactly one Completed subscription, however many times
            // IsSecured changes.
            AnimLoad.Completed -= new EventHandler(AnimLoad_Completed);
            AnimLoad.Completed += new EventHandler(AnimLoad_Completed);
        }
        /// <summary>
        /// Reverses StartAnim, showing the data panel again and hiding the animation panel.
        /// </summary>
        void AnimLoad_Completed(object sender, EventArgs e)
        {
            AnimLoad.Stop();
            stcData.Opacity = 1;
            stcAnim.Opacity = 0;
        }
        public StatusControl()
        {
            InitializeComponent();
        }
    }
}
