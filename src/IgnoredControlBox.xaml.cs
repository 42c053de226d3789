using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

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
		}
		private void btnAddFolder_Click(object sender, RoutedEventArgs e)
		{
		}

		private void chbxLocationSelect_Click(object sender, RoutedEventArgs e)
		{
		}

		private void btnAddFile_Click(object sender, RoutedEventArgs e)
		{
		}

		private void btnRemove_Click(object sender, RoutedEventArgs e)
		{
		}

		public void StopLoadingAnim()
		{
		}

		private void btnExit_Click(object sender, RoutedEventArgs e)
		{

		}

		private void chbxAll_Click(object sender, RoutedEventArgs e)
		{
		}
	}
}
