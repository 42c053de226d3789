/*
 * User control showing connected or disconnected status, playing AnimLoad whenever IsConnected
 * changes. The static callback hides the data panel, restarts the animation, swaps the images and
 * sets the text. The instance overload then makes sure the Completed handler is attached. When the
 * animation finishes, that handler stops it and brings the data panel back.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace wifiProtSL{
    public partial class StatusConnectionBox : UserControl{

        #region Attributes
        public bool IsConnected{
            get { return (bool)GetValue(IsConnectedProperty); }
            set { SetValue(IsConnectedProperty, value); }
        }

        public static readonly DependencyProperty IsConnectedProperty = DependencyProperty.Register(
            "IsConnected",
            typeof(Boolean),
            typeof(StatusConnectionBox),
            new PropertyMetadata(new PropertyChangedCallback(StatusConnectionBox.ConnectedChanged)));

        public static void ConnectedChanged(DependencyObject d, DependencyPropertyChangedEventArgs e){
            StatusConnectionBox statusItemControl = d as StatusConnectionBox;

            // Starting first means the image and text swap happens while the data panel is at zero
            // opacity.
            StartAnim(statusItemControl);

            if(statusItemControl.IsConnected){
                statusItemControl.imgConnected.Visibility = Visibility.Visible;
                statusItemControl.imgDisconnected.Visibility = Visibility.Collapsed;

                statusItemControl.txtConnectionStatus.Text = wifiProtSL.Resources.StringLangs.Connected;
            }
            else{
                statusItemControl.imgConnected.Visibility = Visibility.Collapsed;
                statusItemControl.imgDisconnected.Visibility = Visibility.Visible;

                // Text and image both follow IsConnected alone; there is no third state.
                statusItemControl.txtConnectionStatus.Text = wifiProtSL.Resources.StringLangs.NotConnected;
            }

            (d as StatusConnectionBox).ConnectedChanged(e);
        }
        #endregion

        #region Methods
        private static void StartAnim(StatusConnectionBox statusItemControl){
            //Set opacities
            statusItemControl.stcData.Opacity = 0;
            // Reversed by AnimLoad_Completed once the storyboard finishes.
            statusItemControl.stcAnim.Opacity = 1;

            // Stop then Begin restarts from the beginning if a previous change is still animating.
            statusItemControl.AnimLoad.Stop();
            statusItemControl.AnimLoad.Begin();
        }

        private void ConnectedChanged(DependencyPropertyChangedEventArgs e){
            //Set animation callback
            this.AnimLoad.Completed -= new EventHandler(AnimLoad_Completed);
            // The unsubscribe before subscribing keeps the handler attached once, so repeated
            // changes do not stack handlers.
            this.AnimLoad.Completed += new EventHandler(AnimLoad_Completed);
        }
        #endregion

        #region Implement Events
        private void AnimLoad_Completed(object sender, EventArgs e){
            // Stopping the finished storyboard before the opacity swap leaves the panels in their
            // resting state.
            this.AnimLoad.Stop();

            //Set opacities
            this.stcData.Opacity = 1;
            this.stcAnim.Opacity = 0;
        }
        #endregion

        public StatusConnectionBox()
        {
            // Required to initialize variables
            InitializeComponent();
        }
    }
}
