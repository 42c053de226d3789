/*
 * A DefinitionBox control shows whether definitions are up to date from a bool dependency
 * property. On each change it restarts the loading animation and hides the data panel. It then
 * sets the secured or unsecured image and a localized up-to-date or out-of-date label. Unlike the
 * data panel in AVStatusBox, this one is revealed only when the animation's Completed event fires,
 * so the animation plays out before the result shows.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace wifiProtSL
{
    using wifiProtSL.Resources;

    public partial class DefinitionBox : UserControl
    {
        /// <summary>
        /// A bool with no default set in the metadata. The callback runs only on a real change, so
        /// the first value that differs from the current one triggers the animation.
        /// </summary>
        public static readonly DependencyProperty IsEnabledProperty =
        DependencyProperty.Register(
            "IsEnabled",
            typeof(bool),
            typeof(DefinitionBox),
            new PropertyMetadata(EnabledChanged));


        public bool IsEnabled
        {
            get
            {
                return (bool)GetValue(IsEnabledProperty);
            }

            set
            {
                SetValue(IsEnabledProperty, value);
            }
        }


        public static void EnabledChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            DefinitionBox statusItemControl = d as DefinitionBox;

            StartAnim(statusItemControl);

            if (((DefinitionBox)d).IsEnabled)
            {
                statusItemControl.imgSecured.Visibility = Visibility.Visible;
                statusItemControl.imgUnsecured.Visibility = Visibility.Collapsed;

                statusItemControl.txtSecureStatus.Text = StringLangs.UpToDate;
            }
            else
            {
                statusItemControl.imgSecured.Visibility = Visibility.Collapsed;
                statusItemControl.imgUnsecured.Visibility = Visibility.Visible;

                statusItemControl.txtSecureStatus.Text = StringLangs.OutOfDate;
            }

            ((DefinitionBox)d).SecuredChanged(e);
        }

        /// <summary>
        /// Calling Stop before Begin restarts the storyboard from its start, even if a previous
        /// change left it running.
        /// </summary>
        private static void StartAnim(DefinitionBox statusItemControl)
        {
            statusItemControl.stcData.Opacity = 0;
            statusItemControl.stcAnim.Opacity = 1;

            statusItemControl.AnimLoad.Stop();
            statusItemControl.AnimLoad.Begin();
        }

        /// <summary>
        /// Removing the handler before adding it keeps exactly one subscription, however many
        /// changes occur, so AnimLoad_Completed runs once for each completion.
        /// </summary>
        private void SecuredChanged(DependencyPropertyChangedEventArgs e)
        {
            this.AnimLoad.Completed -= AnimLoad_Completed;
            this.AnimLoad.Completed += AnimLoad_Completed;
        }

        /// <summary>
        /// Stops the finished storyboard and swaps the panels back, making the status data visible
        /// and the animation invisible.
        /// </summary>
        private void AnimLoad_Completed(object sender, EventArgs e)
        {
            this.AnimLoad.Stop();
            this.stcData.Opacity = 1;
            this.stcAnim.Opacity = 0;
        }

        #region userControlOthers
        public DefinitionBox()
        {
            InitializeComponent();
        }
        #endregion
    }
}
