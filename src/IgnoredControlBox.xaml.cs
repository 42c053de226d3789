using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using wifiProtSL.Misc;
using wifiProtSL.Resources;

namespace wifiProtSL
{
	public partial class IgnoredControlBox : UserControl
	{
		private System.ComponentModel.BackgroundWorker backgroundAVWorker;
		private long nIgnoredListVersion;

		/// <summary>
		/// Builds the ignored-items panel from its XAML; each row check box in dgIgnoredAV and each
		/// bottom button is wired to a handler below.
		/// </summary>
		public IgnoredControlBox()
		{
			InitializeComponent();

			// No list read yet: the first status loads it, whatever its version.
			nIgnoredListVersion = -1;
			backgroundAVWorker = new System.ComponentModel.BackgroundWorker();
			backgroundAVWorker.DoWork += new DoWorkEventHandler(backgroundAVWorker_DoWork);
			backgroundAVWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(backgroundAVWorker_RunWorkerCompleted);
		}
		private void btnAddFolder_Click(object sender, RoutedEventArgs e)
		{
			// Silverlight has no folder dialog, so the folder of the picked file is added.
			AddPickedPath("btnAddFolder_Click", true);
		}

		private void chbxLocationSelect_Click(object sender, RoutedEventArgs e)
		{
			// chbxAll stays checked only while every row is.
			chbxAll.IsChecked = avController.ignoredItems.All(IsRowChecked);
		}

		private void btnAddFile_Click(object sender, RoutedEventArgs e)
		{
			AddPickedPath("btnAddFile_Click", false);
		}

		private void btnRemove_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				Utils.logUserEvent(UserLogEvent.UserAction, "btnRemove_Click");

				string[] ids = avController.ignoredItems.Where(IsRowChecked).Select(item => item.Id.ToString()).ToArray();
				if (ids.Length > 0)
				{
					StartAction(false, ids);
				}
			}
			catch (Exception ex)
			{
				Logger.Instance.LogAndReportException(ex);
			}
		}

		public void StopLoadingAnim()
		{
			AnimAction.Stop();
			grdAction.Visibility = Visibility.Collapsed;
		}

		private void btnExit_Click(object sender, RoutedEventArgs e)
		{
			Utils.logUserEvent(UserLogEvent.UserAction, "btnExitIgnored_Click");
			this.Visibility = Visibility.Collapsed;
		}

		private void chbxAll_Click(object sender, RoutedEventArgs e)
		{
			foreach (AVThreat item in avController.ignoredItems)
			{
				RowCheckBox(item).IsChecked = chbxAll.IsChecked;
			}
		}

		/// <summary>
		/// Reloads avController.ignoredItems when the service's ignored-list version differs from
		/// the one last read. Runs on the UI thread, which owns the grid's collection.
		/// </summary>
		public void UpdateIgnoredItems()
		{
			avController.status status = avController.Status;
			if (!status.bServiceIsRunning || status.nIgnoredListVersion == nIgnoredListVersion)
				return;

			string strResultCode = string.Empty;
			int nResultCode = 0;
			long nPendingId = 0;
			if (avController.GetIgnoredItems(ref strResultCode, ref nResultCode, ref nPendingId, avController.ignoredItems))
			{
				nIgnoredListVersion = status.nIgnoredListVersion;
			}
			dgIgnoredAV.ItemsSource = avController.ignoredItems;
			chbxAll.IsChecked = false;
		}

		/// <summary>
		/// The check box that the grid's cell template made for the row.
		/// </summary>
		private CheckBox RowCheckBox(AVThreat item)
		{
			return dgIgnoredAV.Columns[0].GetCellContent(item) as CheckBox;
		}

		private bool IsRowChecked(AVThreat item)
		{
			return RowCheckBox(item).IsChecked == true;
		}

		/// <summary>
		/// Asks for a file and adds it, or its folder, to the ignored items.
		/// </summary>
		private void AddPickedPath(string sEvent, bool bFolder)
		{
			try
			{
				Utils.logUserEvent(UserLogEvent.UserAction, sEvent);

				OpenFileDialog dialog = new OpenFileDialog();
				if (dialog.ShowDialog() == true)
				{
					StartAction(true, bFolder ? dialog.File.DirectoryName : dialog.File.FullName);
				}
			}
			catch (Exception ex)
			{
				Logger.Instance.LogAndReportException(ex);
			}
		}

		/// <summary>
		/// Adds paths or removes ids on backgroundAVWorker while grdAction's animation runs.
		/// </summary>
		private void StartAction(bool bAdd, params string[] items)
		{
			if (backgroundAVWorker.IsBusy)
				return;

			grdAction.Visibility = Visibility.Visible;
			AnimAction.Begin();
			backgroundAVWorker.RunWorkerAsync(new object[] { bAdd, items });
		}

		private void backgroundAVWorker_DoWork(object sender, DoWorkEventArgs e)
		{
			object[] args = (object[])e.Argument;
			string[] items = (string[])args[1];
			string strResultCode = string.Empty;
			int nResultCode = 0;
			long nPendingId = 0;

			bool bDone = (bool)args[0]
				? avController.AddIgnoredItem("userAddIgnoredItem", items, ref strResultCode, ref nResultCode, ref nPendingId)
				: avController.RemoveIgnoredItem("userRemoveIgnoredItem", items, ref strResultCode, ref nResultCode, ref nPendingId);
			avController.UpdateStatus();

			// A queued (pending) operation counts as done.
			e.Result = bDone && (nResultCode == 0 || nResultCode == (int)AsyncResultCode.PENDING);
		}

		/// <summary>
		/// Runs on the UI thread: ends the animation, tells the user of a failure and reloads the list.
		/// </summary>
		private void backgroundAVWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			StopLoadingAnim();
			if (e.Error != null)
			{
				Logger.Instance.LogAndReportException(e.Error);
			}
			if (e.Error != null || !(bool)e.Result)
			{
				MessageBox msb = new MessageBox(StringLangs.Error, StringLangs.ErrorExecuteAction, MainPageWifiProt.TypeMessage.ErrorAV);
				msb.Show();
			}
			UpdateIgnoredItems();
		}
	}
}
