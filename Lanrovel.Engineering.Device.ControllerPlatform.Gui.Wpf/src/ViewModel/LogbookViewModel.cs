using System.Collections;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using Lanrovel.Engineering.Device.ControllerPlatform.Logbook;
using Lanrovel.Engineering.Device.ControllerPlatform.LogbookReader;
using Lanrovel.Engineering.WpfInfrastructure;
using Lanrovel.Model.ConnectionManager;
using Lanrovel.Model.Device;
using Lanrovel.Services.ConnectionManager;

namespace Lanrovel.Engineering.Device.ControllerPlatform.Gui.Wpf.ViewModel
{
	// Inside the namespace: the core's ControllerPlatform.Gui.Resources would be found first otherwise.
	using Lanrovel.Engineering.Device.ControllerPlatform.Gui.Wpf.Properties;

	/// <summary>
	/// The logbook window's view model: reads the device's logbook in the background through the logbook loader,
	/// shows its entries through the severity and layer filter and offers the window's commands.
	/// </summary>
	public class LogbookViewModel : BindableObject
	{
		private readonly IDevice device;
		private readonly ObservableCollection<LogbookItemViewModel> items = new ObservableCollection<LogbookItemViewModel>();
		private Loader loader;
		private IList selectedItems;
		private bool readingLogbook;
		private bool hasCommunicationError;
		private string statusText;
		private bool canUpdateEventColumnWidth;

		public LogbookViewModel(IDevice device)
		{
			this.device = device;
			Items = CollectionViewSource.GetDefaultView(items);
			Filter = new LogbookFilter(Items.Refresh);
			Items.Filter = Filter.Filter;
			Commands = new LogbookCommands(device, this);
			StartReadingLogbook();
		}

		/// <summary>
		/// The entries read, as the filter shows them.
		/// </summary>
		public ICollectionView Items { get; }

		public LogbookFilter Filter { get; }

		public LogbookCommands Commands { get; }

		/// <summary>
		/// The entries selected in the grid.
		/// </summary>
		public IList SelectedItems
		{
			get => selectedItems;
			set
			{
				selectedItems = value;
				OnPropertyChanged();
				Commands.RaiseCanExecuteCommands();
			}
		}

		public bool ReadingLogbook
		{
			get => readingLogbook;
			private set
			{
				readingLogbook = value;
				OnPropertyChanged();
				Commands.RaiseCanExecuteCommands();
			}
		}

		/// <summary>
		/// The device was not connected when the logbook was to be read.
		/// </summary>
		public bool HasCommunicationError
		{
			get => hasCommunicationError;
			private set
			{
				hasCommunicationError = value;
				OnPropertyChanged();
				Commands.RaiseCanExecuteCommands();
			}
		}

		/// <summary>
		/// The loader's last message.
		/// </summary>
		public string StatusText
		{
			get => statusText;
			private set
			{
				statusText = value;
				OnPropertyChanged();
			}
		}

		/// <summary>
		/// Changes each time entries have been read, so that the grid sizes its event column to them.
		/// </summary>
		public bool CanUpdateEventColumnWidth
		{
			get => canUpdateEventColumnWidth;
			private set
			{
				canUpdateEventColumnWidth = value;
				OnPropertyChanged();
			}
		}

		/// <summary>
		/// Reads the logbook from the device, unless a read is running or the device is not connected.
		/// </summary>
		public void StartReadingLogbook()
		{
			if (ReadingLogbook)
			{
				return;
			}

			HasCommunicationError = SystemManager.GetService<IConnectionManager>().GetConnectionState(device) != ConnectionState.Connected;
			if (HasCommunicationError)
			{
				StatusText = Resources.NoConnection;
				return;
			}

			ReadingLogbook = true;
			loader = new Loader(device, CultureSettings.RegionalSettings, CultureSettings.Language);
			loader.StateChanged += LoaderStateChanged;
			loader.RunWorkerCompleted += LoaderRunWorkerCompleted;
			loader.RunWorkerAsync();
		}

		/// <summary>
		/// Removes the entries shown (the device's logbook has been cleared).
		/// </summary>
		public void ClearLogbookItems()
		{
			items.Clear();
			Filter.UpdateLayers(Enumerable.Empty<LayerFilterItem>());
		}

		/// <summary>
		/// Stops a running read; the window closes.
		/// </summary>
		public void Close()
		{
			loader?.CancelAsync();
		}

		private void LoaderStateChanged(object sender, StateChangedEventArgs e)
		{
			StatusText = e.Message;
			if (e.ShowDialog)
			{
				MessageBox.Show(e.Message, Resources.Error, MessageBoxButton.OK, MessageBoxImage.Error);
			}
		}

		private void LoaderRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			var completed = (Loader)sender;
			completed.StateChanged -= LoaderStateChanged;
			completed.RunWorkerCompleted -= LoaderRunWorkerCompleted;
			loader = null;
			if (completed.Logbook != null)
			{
				var parser = new LogbookItemParser(new ErrorDescriptionProvider(device), CultureSettings.RegionalSettings);
				items.Clear();
				foreach (var item in completed.Logbook.Items)
				{
					items.Add(new LogbookItemViewModel(item, parser));
				}

				Filter.UpdateLayers(completed.Logbook.Items.Select(item => (int)item.Layer).Distinct().OrderBy(layer => layer)
					.Select(layer => new LayerFilterItem(layer, parser.GetLayerText(layer))));
				CanUpdateEventColumnWidth = !CanUpdateEventColumnWidth;
			}

			ReadingLogbook = false;
		}
	}
}
