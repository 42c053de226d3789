/*
 * Shows a country's name and flag through two string dependency properties. Their change callbacks
 * write straight into the txtCountry text and the imgFlag image from the XAML part of the class. A
 * null or empty name shows "N/A", and a null or empty code collapses the flag. The flag comes from
 * an embedded resource path built from the code, and one shared static handler hides the image if
 * that resource fails to load.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Imaging;

using wifiProtSL.Misc;
namespace wifiProtSL
{
    public partial class LocationControl : UserControl
    {
        public string CountryName
        {
            get { return (string)GetValue(CountryNameProperty); }
            set { SetValue(CountryNameProperty, value); }
        }

        public static readonly DependencyProperty CountryNameProperty =
           DependencyProperty.Register("CountryName", typeof(string), typeof(LocationControl), new PropertyMetadata(new PropertyChangedCallback(CountryNameChanged)));
         


        /// <summary>
        /// Runs on each change of CountryName, including changes made by bindings. It reads the new
        /// value back through the property instead of from e, so both branches see the current
        /// value.
        /// </summary>
        static void CountryNameChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            LocationControl locationControl = d as LocationControl;

            if (!string.IsNullOrEmpty(locationControl.CountryName))
            {
                locationControl.txtCountry.Text = locationControl.CountryName;
            }
            else
            {
                locationControl.txtCountry.Text = "N/A";
            }
        }

        public string CountryCode
        {
            get { return (string)GetValue(CountryCodeProperty); }
            set { SetValue(CountryCodeProperty, value); }
        }

        // Using a DependencyProperty as the backing store for CountryCode.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty CountryCodeProperty =
            DependencyProperty.Register("CountryCode", typeof(string), typeof(LocationControl), new PropertyMetadata(new PropertyChangedCallback(CountryCodeChanged)));
        

        /// <summary>
        /// A non-empty code makes the flag visible again before loading it, because an earlier
        /// empty code or load failure may have collapsed it.
        /// </summary>
        static void CountryCodeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            LocationControl locationControl = d as LocationControl;

            if (!string.IsNullOrEmpty(locationControl.CountryCode))
            {
                locationControl.imgFlag.Visibility=Visibility.Visible;
                // For a code of "FR" the relative URI becomes /wifiProtSL;component/Flags/FR.png,
                // a resource inside the wifiProtSL assembly. The code is inserted exactly as
                // given.
                ImageSource src = new BitmapImage(new Uri(string.Format("/wifiProtSL;component/Flags/{0}.png", locationControl.CountryCode), UriKind.Relative));
                locationControl.imgFlag.SetValue(Image.SourceProperty, src);
                // Removing before adding keeps a single subscription of the static handler,
                // however many times the code changes.
                locationControl.imgFlag.ImageFailed -= new EventHandler<ExceptionRoutedEventArgs>(imgFlag_ImageFailed);
                locationControl.imgFlag.ImageFailed += new EventHandler<ExceptionRoutedEventArgs>(imgFlag_ImageFailed);
            }
            else
                locationControl.imgFlag.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Static, so the same delegate can be removed and re-added above; it finds the failing
        /// image through sender. Any exception while hiding it is logged and reported rather than
        /// escaping the event.
        /// </summary>
        static void imgFlag_ImageFailed(object sender, ExceptionRoutedEventArgs e)
        {
            try
            {
                Image s = sender as Image;
                s.Visibility = Visibility.Collapsed;
            }

            catch (Exception ex)
            {

                Logger.Instance.LogAndReportException(ex);
            }
        }
        public LocationControl()
        {
            InitializeComponent();
        }
    }
}
