/*
 * Shows a protection-status message and a control that switches protection. Clicking that control
 * sets App.PopupStatus, forwards the click to the main page's mainBox handler using
 * App.MainWindowWifi's button as sender, then closes with DialogResult false. OK closes with true
 * and Cancel with false.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace wifiProtSL
{
	public partial class DeviceModalWindow : ChildWindow
	{
		MainPageWifiProt mainPage;

		public DeviceModalWindow() {
			InitializeComponent();
		}

		/// <summary>
		/// When enableProtectionMode is true, the text describes enabled protection and
		/// hbDisableProtection is shown. Otherwise the disable text and hbEnableProtection are
		/// shown.
		/// </summary>
		public DeviceModalWindow(bool enableProtectionMode) {
			InitializeComponent();

		if (enableProtectionMode)
		  {
			txtInfo.Text = wifiProtSL.Resources.StringLangs.EnabledProtectionInfo;
			hbDisableProtection.Visibility = Visibility.Visible;
		  }
		  else
		  {
			txtInfo.Text = wifiProtSL.Resources.StringLangs.DisableProtectInfo;
			hbEnableProtection.Visibility = Visibility.Visible;
		  }
		}

		private void OKButton_Click(object sender, RoutedEventArgs e)	{
			this.DialogResult = true;
		}

		private void CancelButton_Click(object sender, RoutedEventArgs e) {
			this.DialogResult = false;
		}

		private void hbEnableProtection_Click(object sender, RoutedEventArgs e)
		{			   
		  App.PopupStatus = true;
		  // If the root visual is not a MainPageWifiProt, no handler runs, but the window still
		  // closes with false.
		  mainPage  = (Application.Current.RootVisual as MainPageWifiProt);
		  if (mainPage != null)
		  {
			  mainPage.mainBox.btnProtect_Click(App.MainWindowWifi.btnProtect, null);
		  }
		  this.DialogResult = false;
		}

		private void hbDisableProtection_Click(object sender, RoutedEventArgs e)
		{			   
		  App.PopupStatus = true;
		  mainPage  = (Application.Current.RootVisual as MainPageWifiProt);
		  if (mainPage != null)
		  {
			  mainPage.mainBox.btnStopProtect_Click(App.MainWindowWifi.btnStopProtect, null);
		  }
		  this.DialogResult = false;
		}
	}
}
