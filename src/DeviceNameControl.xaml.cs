/*
 * Code-behind for a user control that only loads its XAML content and adds no behavior.
 */
using System.Windows;
using System.Windows.Controls;

namespace wifiProtSL
{
    public partial class DeviceNameControl : UserControl
    {
        public DeviceNameControl()
        {
            // Required to initialize variables
            InitializeComponent();
        }
    }
}
