/*
 * An AVStatusBox control shows an enabled or disabled state from an integer dependency property.
 * Each change first shows the loading animation panel and hides the data panel. For any value
 * other than -1, it then picks the secured or unsecured image and a localized label, stops the
 * animation and shows the data again, all in the same call. A value of -1 leaves the animation
 * running and the data hidden.
 */
namespace wifiProtSL
{
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using wifiProtSL.Resources;
    public partial class AVStatusBox : UserControl
{
    /// <summary>
    /// Registered as an int rather than a bool, so it has three states: -1 for a state not yet
    /// known, 1 for enabled, and any other value for disabled.
    /// </summary>
    public static readonly DependencyProperty IsEnabledProperty =
    DependencyProperty.Register(
        "IsEnabled",
        typeof(int),
        typeof(AVStatusBox),
        new PropertyMetadata(EnabledChanged));


        public int IsEnabled
    {
        get
        {
            return (int)GetValue(IsEnabledProperty);
        }

        set
        {
            SetValue(IsEnabledProperty, value);  
        }
    }


    /// <summary>
    /// Runs only when the value actually changes. StartAnim always runs first, so a change to -1
    /// still restarts the loading animation.
    /// </summary>
    public static void EnabledChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {        

        AVStatusBox b = d as AVStatusBox;

        StartAnim(b);

        // When the value is -1 this branch is skipped, so the control keeps showing the animation
        // until a later change.
        if (b.IsEnabled != -1)
        {
            if (b.IsEnabled == 1)
            {
                b.imgSecured.Visibility = Visibility.Visible;
                b.imgUnsecured.Visibility = Visibility.Collapsed;

                b.txtSecureStatus.Text = StringLangs.Enabled;
            }
            else
            {
                b.imgSecured.Visibility = Visibility.Collapsed;
                b.imgUnsecured.Visibility = Visibility.Visible;

                b.txtSecureStatus.Text = StringLangs.Disabled;
            }


            ((AVStatusBox)d).SecuredChanged(e);
        }
    }

    private static void StartAnim(AVStatusBox statusItemControl)
    {

        statusItemControl.stcData.Opacity = 0;
        statusItemControl.stcAnim.Opacity = 1;

        statusItemControl.AnimLoad.Stop();
        statusItemControl.AnimLoad.Begin();
    }

    private void SecuredChanged(DependencyPropertyChangedEventArgs e)
    {
        this.AnimLoad.Stop();
        this.stcData.Opacity = 1;
        this.stcAnim.Opacity = 0;
    }

    private void AnimLoad_Completed(object sender, EventArgs e)
    {


    }

    #region userControlOthers
    public AVStatusBox()
    {
        InitializeComponent();
    }
    #endregion
}
}
