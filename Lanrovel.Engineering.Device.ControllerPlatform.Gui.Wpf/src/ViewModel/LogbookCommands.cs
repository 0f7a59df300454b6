/*
 * Builds the five commands behind the logbook window's buttons and carries them out against the
 * device: exporting the loaded entries to a semicolon-separated file, clearing the device logbook
 * after confirmation, opening context help for one selected entry, re-reading the logbook and
 * resetting a device error. The enablement predicates read LogbookViewModel state each time they
 * are queried, and RaiseCanExecuteCommands makes bound buttons query them again. Services are
 * fetched from SystemManager at the moment a command runs, not held as fields.
 */
using System;
using System.IO;
using System.Text;
using System.Windows;
using Lanrovel.Engineering.Device.ControllerPlatform.LogbookReader;
using Lanrovel.Engineering.Device.ControllerPlatform.Logbook;
using Lanrovel.Engineering.Infrastructure.DateAndTime;
using Lanrovel.Engineering.WpfInfrastructure;
using Lanrovel.Model.ConnectionManager;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.ApplicationController;
using Lanrovel.Services.ConnectionManager;
using Lanrovel.Services.Device;
using Lanrovel.Services.HelpManager;
using Lanrovel.Services.HelpManager.Utilities;
using Lanrovel.Services.Parameter;
using Microsoft.Win32;

namespace Lanrovel.Engineering.Device.ControllerPlatform.Gui.Wpf.ViewModel
{
	// Inside the namespace: the core's ControllerPlatform.Gui.Resources would be found first otherwise.
	using Lanrovel.Engineering.Device.ControllerPlatform.Gui.Wpf.Properties;

	public class LogbookCommands
	{
		private readonly IDevice device;
		private readonly LogbookViewModel logbookViewModel;

		public LogbookCommands(IDevice device, LogbookViewModel logbookViewModel)
		{
			{
				this.device = device;
				this.logbookViewModel = logbookViewModel;

				// View mode is checked once here and the lambdas capture the result. In view mode,
				// Delete and ResetError stay disabled for the window's lifetime, while Refresh and
				// Export remain available.
				var viewOnly = false;
				var applicationController = SystemManager.GetService<IApplicationController>();
				if (applicationController != null)
				{
					if (applicationController.Switches.HasFlag(ApplicationSwitches.ViewModeRequested))
					{
						viewOnly = true;
					}
				}

				// Export only waits for reading to finish; unlike Delete, Refresh and ResetError,
				// it stays enabled during a communication error.
				ExportCommand = new DelegateCommand(ExportLogbook, CanExecuteCommand);
				DeleteCommand =
					new DelegateCommand(DeleteLogbookAtDevice, () => !logbookViewModel.ReadingLogbook && !logbookViewModel.HasCommunicationError && !viewOnly);
				HelpCommand = new DelegateCommand(ShowHelp, CanExecuteHelpCommand);
				RefreshCommand = new DelegateCommand(logbookViewModel.StartReadingLogbook,
					() => !logbookViewModel.ReadingLogbook && !logbookViewModel.HasCommunicationError);
				ResetErrorCommand = new DelegateCommand(ResetError, () => !logbookViewModel.ReadingLogbook && !logbookViewModel.HasCommunicationError && !viewOnly);
			}

			bool CanExecuteCommand()
			{
				return !logbookViewModel.ReadingLogbook;
			}

			// A null selection yields null from ?., which compares unequal to 1, so help is
			// disabled.
			bool CanExecuteHelpCommand()
			{
				return (logbookViewModel.SelectedItems?.Count == 1);
			}
		}

		public DelegateCommand ExportCommand { get; }

		public DelegateCommand DeleteCommand { get; }

		public DelegateCommand HelpCommand { get; }

		public DelegateCommand RefreshCommand { get; }

		public DelegateCommand ResetErrorCommand { get; }

		/// <summary>
		/// Raises CanExecuteChanged on all five commands so bound controls re-evaluate the
		/// predicates, which read current view-model state rather than stored values.
		/// </summary>
		internal void RaiseCanExecuteCommands()
		{
			ExportCommand.RaiseCanExecuteChanged();
			DeleteCommand.RaiseCanExecuteChanged();
			HelpCommand.RaiseCanExecuteChanged();
			RefreshCommand.RaiseCanExecuteChanged();
			ResetErrorCommand.RaiseCanExecuteChanged();
		}

		private void ExportLogbook()
		{
			var saveFileDialog = new SaveFileDialog
			{
				Title = Resources.ExportLogbookFileDialog,
				Filter = @"*.log|*.log|*.csv|*.csv|*.*|*.*",
				RestoreDirectory = true
			};

			var result = saveFileDialog.ShowDialog();
			// Cancelling the dialog returns false and skips the export entirely.
			if (result == false)
			{
				return;
			}

			ExportLogbookFile(saveFileDialog.FileName);
		}

		/// <summary>
		/// Writes four header lines, a caption row and one row per entry, each row having seven
		/// semicolon-separated fields. Any failure is traced and reported in a message box; the
		/// finally block closes the writer, so a partially written file can remain.
		/// </summary>
		private void ExportLogbookFile(string filename)
		{
			// Declared outside the try so that the finally block can close it.
			StreamWriter file = null;
			try
			{
				file = File.CreateText(filename);
				var sb = new StringBuilder();

				var connectionManager = SystemManager.GetService<IConnectionManager>();
				var parameterManager = SystemManager.GetService<IParameterManager>();
				// Stays as the not-read text unless the device is connected, the parameter exists
				// and the read reports no error.
				var currentDeviceTime = Resources.CurrentDeviceTimeNotRead;
				if (connectionManager.GetConnectionState(device) == ConnectionState.Connected)
				{
					var parameter = parameterManager.GetParameter(device, new IndexId(0x245B, 2));
					if (parameter != null)
					{
						var parameterResult = parameterManager.Read(parameter);
						if (parameterResult.HasError == false)
						{
							currentDeviceTime = parameterResult.ParameterValue.ValueText;
						}
					}
				}

				// The resource strings are format strings; WriteLine substitutes the argument into
				// each.
				file.WriteLine(Resources.DeviceName, device.DisplayName);
				file.WriteLine(Resources.CurrentDeviceTime, currentDeviceTime);
				file.WriteLine(Resources.CurrentTime, DateTime.Now.ToString(System.Globalization.DateTimeFormatInfo.CurrentInfo));
				file.WriteLine(Resources.CurrentTimeZone,
					LocalizedTimeZoneName.GetLocalizedName(TimeZone.CurrentTimeZone, CultureSettings.Language));

				sb.Append(Resources.EntryNumberCaption + @";");
				sb.Append(Resources.TimeCaption + @";");
				sb.Append(Resources.CounterCaption + @";");
				sb.Append(Resources.SeverityCaption + @";");
				sb.Append(Resources.EventIdCaption + @";");
				sb.Append(Resources.EventTextCaption + @";");
				sb.Append(Resources.LayerCaption ?? "");

				file.WriteLine(sb.ToString());

				// SourceCollection is the unfiltered list, so rows hidden by the filter are
				// exported too; objects of other types are skipped.
				foreach (var item in logbookViewModel.Items.SourceCollection)
				{
					var logbookItemViewModel = item as LogbookItemViewModel;
					if (logbookItemViewModel != null)
					{
						var sbLine = new StringBuilder();
						sbLine.Append($@"{logbookItemViewModel.EntryNumber};");
						sbLine.Append(logbookItemViewModel.Time + @";");
						sbLine.Append(logbookItemViewModel.Counter + @";");
						sbLine.Append(logbookItemViewModel.Severity + @";");
						sbLine.Append(logbookItemViewModel.EventId + @";");
						// Semicolons inside the text would split the field, so they become spaces:
						// "a;b" is written as "a b". A null text gives an empty field.
						sbLine.Append(logbookItemViewModel.EventText?.Replace(";", " ") + @";");
						sbLine.Append(logbookItemViewModel.Layer ?? "");
						file.WriteLine(sbLine.ToString());
					}
				}
			}
			catch (Exception ex)
			{
				var tracing = SystemManager.GetTracing(this);
				tracing.Exception("Export IPC logbook to file failed!", ex);
				MessageBox.Show(Resources.ExportLogBookToFileFailed, Resources.Error, 
					MessageBoxButton.OK, MessageBoxImage.Error);
			}
			finally
			{
				file?.Close();
			}
		}

		/// <summary>
		/// Answering No leaves everything untouched. Otherwise the displayed items are cleared
		/// after the attempt, whether the command succeeded, reported failure or threw.
		/// </summary>
		private void DeleteLogbookAtDevice()
		{
			if (MessageBox.Show(Resources.ClearLogbookText, 
				    Resources.ClearLogbookCaption, 
				    MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.No)
			{
				return;
			}

			try
			{
				var i2022Command = new I2022Command();
				var commandOk = i2022Command.Execute(device, 15);
				if (!commandOk)
				{
					MessageBox.Show(Resources.ClearLogbookFailed, Lanrovel.Engineering.Device.ControllerPlatform.Gui.Wpf.Properties.Resources.Error, 
						MessageBoxButton.OK, MessageBoxImage.Error);
				}
			}
			catch (Exception ex)
			{
				var tracing = SystemManager.GetTracing(this);
				tracing.Exception("Clear IPC logbook failed!", ex);
				MessageBox.Show(Resources.ClearLogbookFailed, Lanrovel.Engineering.Device.ControllerPlatform.Gui.Wpf.Properties.Resources.Error, 
					MessageBoxButton.OK, MessageBoxImage.Error);
			}

			logbookViewModel.ClearLogbookItems();
		}

		/// <summary>
		/// Returns silently when the help service or device is missing, or when the selection is
		/// not exactly one entry.
		/// </summary>
		private void ShowHelp()
		{
			var helpChmFiles = SystemManager.GetService<IHelpChmFiles>();
			var helpProviderFactory = SystemManager.GetService<IHelpProviderFactory>();

			if ((helpChmFiles == null) || (device == null))
			{
				return;
			}

			if (logbookViewModel.SelectedItems?.Count != 1)
			{
				return;
			}

			if (logbookViewModel.SelectedItems[0] is LogbookItemViewModel item)
			{
				var id = GetTermStoreId(device, item.Item);
				var helpProvider = helpProviderFactory.GetDeviceHelpProvider(device, id);
				helpChmFiles.ShowHelp(helpProvider);
			}
		}

		/// <summary>
		/// Only entries with EntryVersion 1 get a topic id; all others return 0. The key is built
		/// from the text list and event ids, so TextListId 3 and EventId 12 give "Err_3.12". It is
		/// looked up in the device description's error list, and a null result (no list) or an
		/// empty string (no match) fails TryParse, which yields 0.
		/// </summary>
		private static int GetTermStoreId(IDevice device, Lanrovel.Engineering.Device.ControllerPlatform.LogbookReader.LogbookItem logbookItem)
		{
			var id = 0;
			if (logbookItem.EntryVersion == 1)
			{
				var lxdDescriptionManager = SystemManager.GetService<ILxdDescriptionManager>();
				var lxdDevice = lxdDescriptionManager.GetLxd(device);
				var errorId = string.Format(CultureSettings.RegionalSettings, "Err_{0}.{1}", logbookItem.TextListId, logbookItem.EventId);
				if (!int.TryParse(GetTermStoreId(lxdDevice, errorId), out id))
				{
					id = 0;
				}

				return id;
			}

			return id;
		}

		/// <summary>
		/// Returns the TID of the first error whose RID equals errorId, null when the error list is
		/// missing or empty, and an empty string when nothing matches.
		/// </summary>
		private static string GetTermStoreId(DorsaVo.LXDDevice lxdDevice, string errorId)
		{
			if (lxdDevice?.ErrorList == null)
			{
				return null;
			}

			if ((lxdDevice.ErrorList.Errors == null) ||
			    (lxdDevice.ErrorList.Errors.Count == 0))
			{
				return null;
			}

			foreach (var error in lxdDevice.ErrorList.Errors)
			{
				if (errorId == error.RID)
				{
					return error.TID;
				}
			}

			return string.Empty;
		}

		/// <summary>
		/// Delegates to the IResetError service for this device; the command is enabled only
		/// outside view mode, while no read is running and no communication error is set.
		/// </summary>
		private void ResetError()
		{
			var resetError = SystemManager.GetService<IResetError>();
			resetError.ResetError(device, 0);
		}
	}
}
