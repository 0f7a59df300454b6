/*
 * Code-behind that gives each logbook window its own view model for the given device and lets that
 * view model release its work when the window closes.
 */
using System.ComponentModel;
using System.Windows;
using Lanrovel.Engineering.Device.ControllerPlatform.Gui.Wpf.ViewModel;
using Lanrovel.Model.Device;

namespace Lanrovel.Engineering.Device.ControllerPlatform.Gui.Wpf.View
{
	/// <summary>
	///    Interaction logic for LogbookWindow.xaml
	/// </summary>
	public partial class LogbookWindow
	{
		public LogbookWindow(IDevice device)
		{
			InitializeComponent();
			DataContext = new LogbookViewModel(device);
		}

		private void LogbookWindow_OnClosing(object sender, CancelEventArgs e)
		{
			var viewModel = DataContext as LogbookViewModel;
			viewModel?.Close();
		}

		/// <summary>
		/// Window.Close raises Closing, so the view model cleanup above also runs for this button.
		/// </summary>
		private void ButtonClose_OnClick(object sender, RoutedEventArgs e)
		{
			Close();
		}
	}
}
