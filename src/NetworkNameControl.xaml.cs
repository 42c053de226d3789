/*
 * A user control whose constructor only loads its XAML-defined layout through InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using wifiProtSL.Resources;

namespace wifiProtSL
{
    public partial class NetworkNameControl : UserControl
    {
        public NetworkNameControl()
        {
            InitializeComponent();
        }
    }
}
