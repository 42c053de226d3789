/*
 * User control showing a secured or unsecured state, with a loading animation played on each
 * change. Setting IsSecured hides the data panel, restarts AnimLoad, swaps the two images and sets
 * the status text. The Completed handler then stops the animation and shows the data panel again.
 * IsPlural only rewrites the text. Both change callbacks end by re-attaching the Completed
 * handler.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace wifiProtSL{
    public partial class SecureBox : UserControl{

        #region Attributes
        public bool IsSecured{
            get { return (bool)GetValue(IsSecuredProperty); }
            set { SetValue(IsSecuredProperty, value); }
        }

        /// <summary>
        /// The callback runs when the value changes, so assigning the same value again does not
        /// replay the animation.
        /// </summary>
        public static readonly DependencyProperty IsSecuredProperty = DependencyProperty.Register(
            "IsSecured",
            typeof(Boolean),
            typeof(SecureBox),
            new PropertyMetadata(new PropertyChangedCallback(SecureBox.SecuredChanged)));

        public static void SecuredChanged(DependencyObject d, DependencyPropertyChangedEventArgs e){
            SecureBox tecuredItemControl = d as SecureBox;

            // The animation starts before the images and text change, so the new state appears
            // behind the animation panel while it plays.
            StartAnim(tecuredItemControl);

            if(tecuredItemControl.IsSecured){
                tecuredItemControl.imgSecured.Visibility = Visibility.Visible;
                tecuredItemControl.imgUnsecured.Visibility = Visibility.Collapsed;

                tecuredItemControl.txtSecureStatus.Text = wifiProtSL.Resources.StringLangs.Secured;
            }
            else{
                tecuredItemControl.imgSecured.Visibility = Visibility.Collapsed;
                tecuredItemControl.imgUnsecured.Visibility = Visibility.Visible;

                // Always the singular text here, whatever IsPlural holds. Only PluralChanged
                // chooses UnsecuredPlural.
                tecuredItemControl.txtSecureStatus.Text = wifiProtSL.Resources.StringLangs.Unsecured;
            }

            (d as SecureBox).SecuredChanged(e);
        }

        public bool IsPlural{
            get { return (bool)GetValue(IsPluralProperty); }
            set { SetValue(IsPluralProperty, value); }
        }

        public static readonly DependencyProperty IsPluralProperty = DependencyProperty.Register(
            "IsPlural",
            typeof(Boolean),
            typeof(SecureBox),
            new PropertyMetadata(new PropertyChangedCallback(SecureBox.PluralChanged)));

        /// <summary>
        /// Sets only the status text: Secured while IsSecured, else chosen by IsPlural. It does not
        /// start the animation or touch either image, so the icons keep the state from the last
        /// IsSecured change.
        /// </summary>
        public static void PluralChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            SecureBox tecuredItemControl = d as SecureBox;

            if (tecuredItemControl.IsSecured)
                tecuredItemControl.txtSecureStatus.Text = wifiProtSL.Resources.StringLangs.Secured;
            else if (tecuredItemControl.IsPlural)
                tecuredItemControl.txtSecureStatus.Text = wifiProtSL.Resources.StringLangs.UnsecuredPlural;
            else
                tecuredItemControl.txtSecureStatus.Text = wifiProtSL.Resources.StringLangs.Unsecured;


            (d as SecureBox).SecuredChanged(e);
        }       
        #endregion

        #region Methods
        private static void StartAnim(SecureBox securedItemControl){
            //Set opacities
            securedItemControl.stcData.Opacity = 0;
            // The animation panel is shown fully while the data panel is hidden.
            // AnimLoad_Completed reverses both.
            securedItemControl.stcAnim.Opacity = 1;

            // Stopping before Begin restarts the storyboard from its start, even when an earlier
            // change left it running.
            securedItemControl.AnimLoad.Stop();
            securedItemControl.AnimLoad.Begin();
        }

        private void SecuredChanged(DependencyPropertyChangedEventArgs e){
            //Set animation callback
            this.AnimLoad.Completed -= new EventHandler(AnimLoad_Completed);
            // Removing first keeps exactly one subscription however many changes occur. Removal
            // with a new delegate works because delegates compare by target and method.
            this.AnimLoad.Completed += new EventHandler(AnimLoad_Completed);
        }
        #endregion

        #region Implement Events
        private void AnimLoad_Completed(object sender, EventArgs e){
            // Runs once per completed play and returns the panels to their resting opacities.
            this.AnimLoad.Stop();

            //Set opacities
            this.stcData.Opacity = 1;
            this.stcAnim.Opacity = 0;
        }
        #endregion

        public SecureBox()
        {
            // Required to initialize variables
            InitializeComponent();
        }
    }
}
