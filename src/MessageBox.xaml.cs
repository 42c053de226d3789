/*
 * Builds a child-window dialog whose look depends on MainPageWifiProt.TypeMessage. The typed
 * constructor sets the border and text colours, shows or hides buttons and panels for that type,
 * then fills in the title and message. Each click handler ends by setting DialogResult, which
 * closes the dialog. App.ErrorFormReportActive is cleared whenever the typed constructor runs, and
 * in this class only btnFeedback_Click sets it back to true. chbxMsgDisplay_Click saves the check
 * box state to the DB setting "FreeModeBox" before closing.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using wifiProtSL.Database;
using wifiProtSL.Resources;

namespace wifiProtSL
{
	public partial class MessageBox : ChildWindow
	{
        /// <summary>
        /// Only loads the XAML, so every control keeps its declared visibility and the text stays
        /// empty.
        /// </summary>
        public MessageBox()
		{
			this.InitializeComponent();
		}

		public MessageBox(string topic, string message, MainPageWifiProt.TypeMessage type) {
            this.InitializeComponent();
            // The flag starts false here, so after closing it is true only if btnFeedback_Click
            // ran in this dialog.
            App.ErrorFormReportActive = false;		
		  // Each case changes only the controls it names, and the rest keep their XAML defaults;
		  // for example, Error and Success never touch btnOk. An unlisted type changes nothing but
		  // still gets a title and message.
		  switch (type)
		  {
			  case MainPageWifiProt.TypeMessage.Error:
				childWindow.BorderBrush = new SolidColorBrush(Colors.Red);
				childWindow.Foreground = new SolidColorBrush(Colors.Red);
				btnNo.Visibility = Visibility.Collapsed;
				btnYes.Visibility = Visibility.Collapsed;
				grdStatusShields.Visibility = Visibility.Visible;
				pathRed.Visibility = Visibility.Visible;
				stcBottom.Visibility = Visibility.Collapsed;
				break;

			  // ErrorAV is the Error layout plus btnFeedback. When App.tempErrorList has at least
			  // one entry, grdThreats is also shown with that list bound to dgThreads. With an
			  // empty list the grid keeps its default.
			  case MainPageWifiProt.TypeMessage.ErrorAV:
				childWindow.BorderBrush = new SolidColorBrush(Colors.Red);
				childWindow.Foreground = new SolidColorBrush(Colors.Red);
				btnNo.Visibility = Visibility.Collapsed;
				btnYes.Visibility = Visibility.Collapsed;
				grdStatusShields.Visibility = Visibility.Visible;
				pathRed.Visibility = Visibility.Visible;
				stcBottom.Visibility = Visibility.Collapsed;
				btnFeedback.Visibility = Visibility.Visible;
				if (App.tempErrorList.Count > 0)
				  {
					  grdThreats.Visibility = Visibility.Visible;
					  this.dgThreads.ItemsSource = App.tempErrorList;
				  }
				break;
			// ErrorS is the Error layout plus btnFeedback, without the threat grid.
			case MainPageWifiProt.TypeMessage.ErrorS:
				childWindow.BorderBrush = new SolidColorBrush(Colors.Red);
				childWindow.Foreground = new SolidColorBrush(Colors.Red);
				btnNo.Visibility = Visibility.Collapsed;
				btnYes.Visibility = Visibility.Collapsed;
				grdStatusShields.Visibility = Visibility.Visible;
				pathRed.Visibility = Visibility.Visible;
				stcBottom.Visibility = Visibility.Collapsed;
				btnFeedback.Visibility = Visibility.Visible;
				break;
			case MainPageWifiProt.TypeMessage.Success:
				childWindow.BorderBrush = new SolidColorBrush(Colors.Green);
				childWindow.Foreground = new SolidColorBrush(Colors.Gray);
				btnNo.Visibility = Visibility.Collapsed;
				btnYes.Visibility = Visibility.Collapsed;
				grdStatusShields.Visibility = Visibility.Visible;
				pathGreen.Visibility = Visibility.Visible;
				stcBottom.Visibility = Visibility.Collapsed;
				break;
			// None is the only type that shows chbxMsgDisplay.
			case MainPageWifiProt.TypeMessage.None:
				childWindow.BorderBrush = new SolidColorBrush(Colors.DarkGray);
				childWindow.Foreground = new SolidColorBrush(Colors.Gray);
				grdStatusShields.Visibility = Visibility.Collapsed;
				btnYes.Visibility = Visibility.Collapsed;
				btnNo.Visibility = Visibility.Collapsed;
				btnOk.Visibility = Visibility.Visible;
				chbxMsgDisplay.Visibility = Visibility.Visible;
				stcBottom.Visibility = Visibility.Collapsed;
				break;
			// Question hides btnOk but never touches btnYes and btnNo, so those keep their XAML
			// visibility.
			case MainPageWifiProt.TypeMessage.Question:
				childWindow.BorderBrush = new SolidColorBrush(Colors.DarkGray);
				childWindow.Foreground = new SolidColorBrush(Colors.Gray);
				grdStatusShields.Visibility = Visibility.Collapsed;
				btnOk.Visibility = Visibility.Collapsed;
				stcBottom.Visibility = Visibility.Collapsed;
				break;
			// Exit is the Question layout with txtQuestion also made visible.
			case MainPageWifiProt.TypeMessage.Exit:
				childWindow.BorderBrush = new SolidColorBrush(Colors.DarkGray);
				childWindow.Foreground = new SolidColorBrush(Colors.Gray);
				grdStatusShields.Visibility = Visibility.Collapsed;
				btnOk.Visibility = Visibility.Collapsed;
				txtQuestion.Visibility = Visibility.Visible;
				stcBottom.Visibility = Visibility.Collapsed;
				break;
			case MainPageWifiProt.TypeMessage.RegistredDevice:
				childWindow.BorderBrush = new SolidColorBrush(Colors.DarkGray);
				childWindow.Foreground = new SolidColorBrush(Colors.Gray);
				grdStatusShields.Visibility = Visibility.Collapsed;
				btnOk.Visibility = Visibility.Visible;
				hbRegister.Visibility = Visibility.Collapsed;
				btnYes.Visibility = Visibility.Collapsed;
				btnNo.Visibility = Visibility.Collapsed;
				txtBottom.Visibility = Visibility.Collapsed;
				stcBottom.Visibility = Visibility.Collapsed;

				break;
			// This is the only type that makes stcBottom visible. It shows hbRegister and puts the
			// EnableProtection text in txtBottom.
			case MainPageWifiProt.TypeMessage.UnRegistredDevice:
				childWindow.BorderBrush = new SolidColorBrush(Colors.DarkGray);
				childWindow.Foreground = new SolidColorBrush(Colors.Gray);
				grdStatusShields.Visibility = Visibility.Collapsed;
				btnYes.Visibility = Visibility.Collapsed;
				btnNo.Visibility = Visibility.Collapsed;
				btnOk.Visibility = Visibility.Visible;
				hbRegister.Visibility = Visibility.Visible;
				txtBottom.Text = StringLangs.EnableProtection;
				stcBottom.Visibility = Visibility.Visible;
				break;
			case MainPageWifiProt.TypeMessage.WifiInfo:
				childWindow.BorderBrush = new SolidColorBrush(Colors.DarkGray);
				childWindow.Foreground = new SolidColorBrush(Colors.Gray);
				grdStatusShields.Visibility = Visibility.Collapsed;
				btnYes.Visibility = Visibility.Collapsed;
				btnNo.Visibility = Visibility.Collapsed;
				btnOk.Visibility = Visibility.Visible;
				chbxMsgDisplay.Visibility = Visibility.Collapsed;
				stcBottom.Visibility = Visibility.Collapsed;
				break;
			// Update and UpdateQ both hide OK, Yes and No. Update shows the
			// btnUpdateNow/btnUpdateLater pair, and UpdateQ shows
			// btnYesUpdateNow/btnNoUpdateLater.
			case MainPageWifiProt.TypeMessage.Update:
				  childWindow.BorderBrush = new SolidColorBrush(Colors.DarkGray);
				  childWindow.Foreground = new SolidColorBrush(Colors.Gray);
				  grdStatusShields.Visibility = Visibility.Collapsed;
				  btnYes.Visibility = Visibility.Collapsed;
				  btnNo.Visibility = Visibility.Collapsed;
				  btnOk.Visibility = Visibility.Collapsed;
				  chbxMsgDisplay.Visibility = Visibility.Collapsed;
				  stcBottom.Visibility = Visibility.Collapsed;
				  btnUpdateNow.Visibility = Visibility.Visible;
				  btnUpdateLater.Visibility = Visibility.Visible;
				  break;
			case MainPageWifiProt.TypeMessage.UpdateQ:
				  childWindow.BorderBrush = new SolidColorBrush(Colors.DarkGray);
				  childWindow.Foreground = new SolidColorBrush(Colors.Gray);
				  grdStatusShields.Visibility = Visibility.Collapsed;
				  btnYes.Visibility = Visibility.Collapsed;
				  btnNo.Visibility = Visibility.Collapsed;
				  btnOk.Visibility = Visibility.Collapsed;
				  chbxMsgDisplay.Visibility = Visibility.Collapsed;
				  stcBottom.Visibility = Visibility.Collapsed;
				  btnYesUpdateNow.Visibility = Visibility.Visible;
				  btnNoUpdateLater.Visibility = Visibility.Visible;
				  break;
		  }
		  // Title and message are set after the switch, so every type gets them.
		  txtTitle.Text = topic;
		  txtInfo.Text = message;
		}
       
		private void OKButton_Click(object sender, RoutedEventArgs e) {
		  this.DialogResult = true;
		}

		private void CancelButton_Click(object sender, RoutedEventArgs e)
		{
		   this.DialogResult = false;
		}

		private void hbRegister_Click(object sender, RoutedEventArgs e)
		{
			// Cancel also closes with false but leaves Tag unchanged, so clearing Tag is the only
			// difference between the two results.
			Tag = null;
		  this.DialogResult = false;
		}

		private void chbxMsgDisplay_Click(object sender, RoutedEventArgs e)
		{
		  // IsChecked is a nullable bool: only true stores "1", while false or null stores "0".
		  // The dialog then closes with true in both cases.
		  bool? isChecked = (sender as CheckBox).IsChecked;
		  if (isChecked == true)
		  {
			  DB.SetSettingValue("FreeModeBox", "1");
		  }
		  else
		  {
			  DB.SetSettingValue("FreeModeBox", "0");
		  }
		  this.DialogResult = true;		
		}

		private void btnFeedback_Click(object sender, RoutedEventArgs e)
		{
		  // Closes with false, the same result as Cancel, so the flag is what tells a feedback
		  // request apart.
		  App.ErrorFormReportActive = true;
		  this.DialogResult = false;
		}
	}
}
