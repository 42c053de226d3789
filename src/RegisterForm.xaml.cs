/*
 * Lets the user enter an activation code and passes it to the root MainPageWifiProt page, which is
 * read from Application.Current.RootVisual each time it is needed. Activate passes the code with
 * ActionRegister.Active. Cancel, exit and an accepted dialog all go through CloseRegisterBox,
 * which uses App.DevicePoint to choose between the device list and a cancelled registration.
 * Right-clicking a text box builds a new cut/copy/paste menu: each item carries the box in
 * DataContext and its action in Tag, and itemMenu_Click reads both back before closing the menu
 * held in the shared contextMenu field. Most handlers pass exceptions to
 * Logger.Instance.LogAndReportException instead of letting them escape.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Browser;
using wifiProtSL.Resources;
using wifiProtSL.Misc;

namespace wifiProtSL
{
    public partial class RegisterForm : UserControl
    {
        #region Private field
        /// <summary>
        /// Root page, fetched again before each use; it is null when the root visual is another
        /// type, and then the calls on it are skipped.
        /// </summary>
        private MainPageWifiProt mainPage;

        /// <summary>
        /// Menu opened by the latest right-click; itemMenu_Click closes whichever menu this field
        /// holds at that moment.
        /// </summary>
        ContextMenu contextMenu;
        /// <summary>
        /// Scratch reference reused while each of the three menu items is built.
        /// </summary>
        MenuItem itemMenu;
        #endregion

        #region Contructor
        public RegisterForm()
        {
            InitializeComponent();
            try
            {
                string value = wifiProtSL.Database.DB.GetSettingValue("LastOriginalIP");
            }
            catch { }

            // In the Mivobex GUI type the URL box is prefilled with a fixed shop address.
            if(App.GUIVersion == App.GUIType.Mivobex)
            {
                txtUrl.Text = "http://shop.partner.example/buy.aspx";
            }
        }
        #endregion

        #region Enum
        /// <summary>
        /// Tells the root page whether the registration view is closing to activate with a code or
        /// as a cancellation.
        /// </summary>
        public enum ActionRegister
        {
            Active,
            Cancel
        }
        #endregion

        /// <summary>
        /// Stored in each menu item's Tag so the shared click handler can tell which action was
        /// picked.
        /// </summary>
        private enum MenuTextItem
        {
            Cut,
            Copy,
            Paste
        }

        #region Events
        private void btnActive_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Utils.logUserEvent(UserLogEvent.UserAction, "btnActivateNow_Click");

                Logger.Instance.LogMessage("Trying to activate using code", Logger.MessageType.Info);

                // An empty code does nothing beyond logging, and the finally block still clears
                // the box.
                if (!string.IsNullOrEmpty(txtCode.Text))
                {
                    mainPage = Application.Current.RootVisual as MainPageWifiProt;
                    if (mainPage != null)
                    {
                        mainPage.HideRegistartion(ActionRegister.Active, txtCode.Text);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Instance.LogAndReportException(ex);
            }
            finally
            {
                // Runs on every path, including empty input and a thrown exception, so the entered
                // code never stays in the box.
                txtCode.Text = string.Empty;
            }
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Utils.logUserEvent(UserLogEvent.UserAction, "btnCancelActivateNow_Click");
                CloseRegisterBox();
            }
            catch (Exception ex)
            {
                Logger.Instance.LogAndReportException(ex);
            }  
        }

        private void CloseRegisterBox()
        {
            try
            {
                mainPage = Application.Current.RootVisual as MainPageWifiProt;
                // When the form was opened from the device view, closing returns to the device
                // list instead of reporting a cancelled registration.
                if (App.DevicePoint)
                {
                    if (mainPage != null)
                    {
                        mainPage.ShowDevices();
                    }
                }
                else if (mainPage != null)
                {
                    mainPage.HideRegistartion(ActionRegister.Cancel, string.Empty);
                }
            }
            catch(Exception ex)
            {
                Logger.Instance.LogAndReportException(ex);
            }            

        }
        #endregion

        #region Private functions
        private void msg_Closed(object sender, EventArgs e)
        {
            try
            {
                // Only an accepted dialog closes the form, and a false or null DialogResult leaves
                // it open. If the sender is not a ChildWindow the cast gives null, and the
                // resulting exception is logged.
                if ((sender as ChildWindow).DialogResult == true)
                {
                    CloseRegisterBox();
                }
            }
            catch (Exception ex)
            {
                Logger.Instance.LogAndReportException(ex);
            }            
        }

        private void ActivateContextMenu(object sender, MouseButtonEventArgs e)
        {
            contextMenu = new ContextMenu();

            itemMenu = new MenuItem();
            itemMenu.Header = StringLangs.CutItem;
            itemMenu.Tag = MenuTextItem.Cut;
            // The right-clicked control travels in DataContext, and itemMenu_Click casts it to
            // TextBox, so this menu must only be wired to text boxes.
            itemMenu.DataContext = sender;
            contextMenu.Items.Add(itemMenu);
            itemMenu.Click += new RoutedEventHandler(itemMenu_Click);

            itemMenu = new MenuItem();
            itemMenu.Header = StringLangs.CopyItem;
            itemMenu.Tag = MenuTextItem.Copy;
            itemMenu.DataContext = sender;
            contextMenu.Items.Add(itemMenu);
            itemMenu.Click += new RoutedEventHandler(itemMenu_Click);

            itemMenu = new MenuItem();
            itemMenu.Header = StringLangs.PasteItem;
            itemMenu.Tag = MenuTextItem.Paste;
            itemMenu.DataContext = sender;
            contextMenu.Items.Add(itemMenu);
            itemMenu.Click += new RoutedEventHandler(itemMenu_Click);

            // Offsets are taken relative to LayoutRoot so the menu appears at the click point.
            contextMenu.IsOpen = true;
            contextMenu.HorizontalOffset = e.GetPosition(LayoutRoot).X;
            contextMenu.VerticalOffset = e.GetPosition(LayoutRoot).Y;
        }

        private void itemMenu_Click(object sender, RoutedEventArgs e)
        {
            TextBox tbx = (TextBox)(sender as MenuItem).DataContext;

            switch((MenuTextItem)(sender as MenuItem).Tag)
            {
                case MenuTextItem.Cut:
                    Clipboard.SetText(tbx.SelectedText);
                    // Clearing the selection after copying it removes the cut text from the box.
                    tbx.SelectedText = string.Empty;
                    break;
                case MenuTextItem.Copy:
                    if (tbx.SelectedText.Length > 0)
                    {
                        Clipboard.SetText(tbx.SelectedText);
                    }
                    break;
                case MenuTextItem.Paste:
                    // Paste replaces the whole text of the box with the clipboard text, not just
                    // the selection.
                    if(Clipboard.ContainsText())
                    {
                        tbx.Text = Clipboard.GetText();
                    }
                    break;
            }
            contextMenu.IsOpen = false;
        }

        #endregion

        /// <summary>
        /// Both right-click handlers share one menu builder, and sender is the box the menu will
        /// act on.
        /// </summary>
        private void txtCode_MouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            ActivateContextMenu(sender, e);
        }

        private void TextBox_MouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            ActivateContextMenu(sender, e);
        }

        /// <summary>
        /// Takes the same closing path as cancel, logged under its own event name.
        /// </summary>
        private void btnExit_Click(object sender, RoutedEventArgs e)
        {
            Utils.logUserEvent(UserLogEvent.UserAction, "btnExitActivateNow_Click");
            CloseRegisterBox();
        }
    }
}
