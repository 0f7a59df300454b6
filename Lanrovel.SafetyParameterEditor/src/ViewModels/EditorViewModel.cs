/*
 * Backs the safety parameter editor's view with commands to load, save, export, print, download,
 * upload and reset a safety parameterset, and tracks which of them may run. Flags derived from the
 * device connection, the description load result and the read-only setting reach the view through
 * change notifications. Event aggregator events (connection changes, description loads, muting
 * toggles and transfer completion) drive those flags. File operations go through the parameterset
 * manager and the current values held by the safety parameter manager, while device operations go
 * through DeviceFunctions. The download and reset paths stop background communication, run a fixed
 * chain of checks before writing the device, and restart communication in a finally block; a retry
 * requested by a transfer-completed event is offered once the download has ended.
 */
using Lanrovel.Safety.Adapters;
using Lanrovel.Safety.Common;
using Lanrovel.Safety.Events;
using Lanrovel.Safety.Model;
using Lanrovel.Safety.Services;
using Lanrovel.Safety.Strategies;
using Lanrovel.Safety.View;
using Lanrovel.SafetyParameterEditor.Controller;
using Lanrovel.SafetyParameterEditor.Properties;
using Lanrovel.SafetyParameterEditor.ViewModels.Command;
using Lanrovel.SafetyParameterEditor.Views;
using Microsoft.Practices.Prism.Events;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;

namespace Lanrovel.SafetyParameterEditor.ViewModels
{
	[Export]
	public class EditorViewModel : Observable<EditorViewModel>, IPartImportsSatisfiedNotification, IDisposable
	{
		/// <summary>
		/// Selects the clipboard format used by CopyProjectChecksumToClipboard: the checksum's
		/// hexadecimal digits or its decimal value.
		/// </summary>
		private enum ProjectChecksumType
		{
			Hexadecimal = 0,
			Decimal
		}

		/// <summary>
		/// These event args are built once for the type and reused on every notification; the
		/// DeviceFunctionsEnabled setter raises all five because the other four properties are
		/// computed from it.
		/// </summary>
		private static readonly PropertyChangedEventArgs DeviceFunctionsEnabledProperty = CreateArgs(x => x.DeviceFunctionsEnabled);
		private static readonly PropertyChangedEventArgs AddressVerificationEnabledProperty = CreateArgs(x => x.AddressVerificationEnabled);
		private static readonly PropertyChangedEventArgs ParametersetReleaseEnabledProperty = CreateArgs(x => x.ParametersetReleaseEnabled);
		private static readonly PropertyChangedEventArgs PasswordFeatureEnabledProperty = CreateArgs(x => x.PasswordFeatureEnabled);
		private static readonly PropertyChangedEventArgs WriteFunctionsEnabledProperty = CreateArgs(x => x.WriteFunctionsEnabled);

		/// <summary>
		/// Compared with the device strategy's EncodedType in SetDeviceServiceState; a match sets
		/// the flag passed to VerifyDeviceServiceState.
		/// </summary>
		private const string EncodedTypeDoubleAxis = "69070004";

		/// <summary>
		/// Read from the description manager once in the constructor; VerifyImporting instead reads
		/// the manager's current description on every call.
		/// </summary>
		private readonly ISafetyOptionDescription safetyOptionDescription;

		/// <summary>
		/// Constructor-supplied services used by the file, download and reset paths, while
		/// GetDefaultFileName reads the checksum through the imported SafetyParameterManager field.
		/// </summary>
		private readonly IDescriptionManager descriptionManager;
		private readonly IParametersetManager parametersetManager;
		private readonly ISafetyParameterManager safetyParameterManager;

		/// <summary>
		/// MEF fills the imported members after the constructor returns, so they are still null
		/// inside the constructor and are first used from OnImportsSatisfied on.
		/// </summary>
		[Import]
		internal IMuting Muting;

		[Import]
		internal IAdapterController AdapterController;

		[Import]
		internal IDeviceCommunication DeviceCommunication;

		[Import]
		internal IDialogService DialogService;

		[Import]
		internal IDeviceFunctions DeviceFunctions { get; set; }

		[Import]
		internal IDeviceStrategyManager DeviceStrategyManager { get; set; }

		[Import]
		internal IPasswordManager PasswordManager;

		[Import]
		internal IParameterCoder ParameterCoder { get; set; }

		[Import]
		internal IEventAggregator EventAggregator { get; set; }

		[Import]
		internal ICommonSettings CommonSettings { get; set; }

		[Import]
		internal IDialogFactory DialogFactory;

		[Import]
		internal IPrintSafetyParameterset PrintSafetyParameterset;

		[Import]
		internal ISafetyParameterManager SafetyParameterManager;

		[Import]
		internal ITransferParametersetController TransferParametersetController { get; set; }

		/// <summary>
		/// Backing field for DeviceFunctionsEnabled; false until Loaded, a connection event or a
		/// muting toggle sets it.
		/// </summary>
		private bool deviceFunctionsEnabled = false;

		/// <summary>
		/// Attached property: assigning a CommandBindingCollection to a UIElement replaces that
		/// element's CommandBindings with it (see OnRegisterCommandBindingChanged).
		/// </summary>
		public static readonly DependencyProperty RegisterCommandBindingsProperty =
			DependencyProperty.RegisterAttached(
			"RegisterCommandBindings",
			typeof(CommandBindingCollection),
			typeof(EditorViewModel),
			new PropertyMetadata(null, OnRegisterCommandBindingChanged));

		/// <summary>
		/// Created once during type initialization; it is registered as a class binding for
		/// EditorViewModel and is also added to each instance's CommandBindings.
		/// </summary>
		private static readonly CommandBinding ShowHelpCommandBinding = InitializeShowHelpCommandBinding();

		private static CommandBinding InitializeShowHelpCommandBinding()
		{
			// Help can always execute; execution goes through the static DoShowHelp, which reaches
			// the live view model through instance.
			var result = new CommandBinding(ApplicationCommands.Help, DoShowHelp, CanExecute);
			CommandManager.RegisterClassCommandBinding(typeof(EditorViewModel), result);
			return result;
		}

		/// <summary>
		/// Most recently constructed view model, set in the constructor and cleared in Dispose; the
		/// static Help handler has no other way to reach the instance.
		/// </summary>
		private static EditorViewModel instance;
		/// <summary>
		/// Cleared by RetryDownload before it re-runs DownloadParameterSet, so the retry skips the
		/// confirmation question; DownloadParameterSet sets it back to true at once, so only one
		/// download is affected.
		/// </summary>
		private bool askForDownloadConfirmation = true;
		/// <summary>
		/// Set by TransferCompleted when a download transfer asks for a retry; DownloadParameterSet
		/// checks it after its finally block, and RetryDownload clears it before acting.
		/// </summary>
		private bool donwloadRetryRequested;

		[ImportingConstructor]
		public EditorViewModel(
			IDescriptionManager descriptionManager,
			IParametersetManager parametersetManager,
			ISafetyParameterManager safetyParameterManager,
			IDeviceCommunication deviceCommunication,
			IEventAggregator eventAggregator)
		{
			// Only descriptionManager is checked because it is dereferenced right below; the other
			// services may be null, and the file and device methods test for that before use.
			if (descriptionManager == null)
			{
				throw new ArgumentNullException(nameof(descriptionManager));
			}

			// Store for static event methods
			instance = this;

			this.safetyOptionDescription = descriptionManager.SafetyOptionDescription;

			this.descriptionManager = descriptionManager;
			this.parametersetManager = parametersetManager;
			this.safetyParameterManager = safetyParameterManager;

			// Every instance starts with the shared Help binding; Dispose removes it again.
			this.CommandBindings = new CommandBindingCollection { ShowHelpCommandBinding };

			// The transfer-completed subscription uses the constructor argument, whereas the other
			// events are subscribed in OnImportsSatisfied through the imported EventAggregator.
			if (eventAggregator != null)
			{
				var transferCompleted = eventAggregator.GetEvent<TransferCompletedEvent>();
				if (transferCompleted != null)
				{
					transferCompleted.Subscribe(TransferCompleted);
				}
			}

			// These three commands are created once; the other command properties below build a
			// new RelayCommand on every read.
			this.VerifySafetyAddressCommand = new RelayCommand(OpenVerifyAddressWindow);
			this.ReleaseParametersetCommand = new RelayCommand(OpenReleaseParametersetWindow);
			this.LoadedCommand = new RelayCommand(Loaded);
		}

		private static void CanExecute(object sender, CanExecuteRoutedEventArgs canExecuteRoutedEventArgs)
		{
			canExecuteRoutedEventArgs.CanExecute = true;
		}

		/// <summary>
		/// Called by MEF once all imports are set; the null-conditional calls skip any event that
		/// GetEvent returns as null.
		/// </summary>
		public void OnImportsSatisfied()
		{
			EventAggregator.GetEvent<ConnectionStateChangedEvent>()?.Subscribe(DeviceCommunication_ConnectionStateChanged);
			EventAggregator.GetEvent<DescriptionLoadEvent>()?.Subscribe(OnDescriptionLoadEvent);
			EventAggregator.GetEvent<ToggleDeviceFunctionsOnMutingEvent>()?.Subscribe(OnToggleDeviceFunctionsEvent);
		}

		/// <summary>
		/// A description load decides whether the editor functions are on and rebuilds both muting
		/// commands with availability computed from that result.
		/// </summary>
		private void OnDescriptionLoadEvent(bool bSuccess)
		{
			this.EditorFunctionsEnabled = bSuccess;

			InitializeMutingCommands();
		}

		/// <summary>
		/// Toggles device functions for muting: on always goes to off, while off goes to on only
		/// when the device is connected and the editor functions are enabled. Nothing happens when
		/// muting is unsupported.
		/// </summary>
		private void OnToggleDeviceFunctionsEvent(EventArgs args)
		{
			if (!Muting.IsMutingSupported)
			{
				return;
			}

			if (this.DeviceFunctionsEnabled)
			{
				this.DeviceFunctionsEnabled = false;
			}
			else
			{
				this.DeviceFunctionsEnabled = (DeviceCommunication.ConnectionState == ConnectionState.Connected)
							&& this.EditorFunctionsEnabled;
			}
		}

		/// <summary>
		/// Changing the muting password additionally requires the editor not to be read-only;
		/// starting the muting procedure does not. Both commands are recreated on every description
		/// load, replacing the earlier instances.
		/// </summary>
		private void InitializeMutingCommands()
		{
			bool isMutingAvailable = Muting.IsMutingSupported &&
									this.EditorFunctionsEnabled &&
									!CommonSettings.IsReadOnly;
			ChangeMutingPasswordCommand = new ChangeMutingPasswordCommand(DeviceCommunication, EventAggregator, DialogFactory, isMutingAvailable);

			bool isMutingProcedureAvailable = Muting.IsMutingSupported && this.EditorFunctionsEnabled;
			StartMutingProcedureCommand = new StartMutingProcedureCommand(DeviceCommunication, DialogFactory, EventAggregator, isMutingProcedureAvailable);
		}

		public bool EditorFunctionsEnabled { get; set; }

		/// <summary>
		/// Hidden rather than Collapsed, so the region keeps its layout space while the editor
		/// functions are off.
		/// </summary>
		public Visibility RegionVisibility => (!EditorFunctionsEnabled ? Visibility.Hidden : Visibility.Visible);

		public bool DeviceFunctionsEnabled
		{
			get { return deviceFunctionsEnabled; }
			set
			{
				// The value is stored and notified even when unchanged, and the four dependent
				// properties are notified with it.
				deviceFunctionsEnabled = value;
				OnPropertyChanged(DeviceFunctionsEnabledProperty);
				OnPropertyChanged(AddressVerificationEnabledProperty);
				OnPropertyChanged(ParametersetReleaseEnabledProperty);
				OnPropertyChanged(PasswordFeatureEnabledProperty);
				OnPropertyChanged(WriteFunctionsEnabledProperty);
			}
		}

		public bool AddressVerificationEnabled
		{
			get
			{
				// This property and ParametersetReleaseEnabled read
				// CommonSettings.DeviceInformation on every get, so device information must be set
				// whenever the view queries them.
				var engineeringDevice = CommonSettings.DeviceInformation.EngineeringDevice;
				return this.DeviceFunctionsEnabled && this.DeviceFunctions.IsAddressConfirmationSupported(engineeringDevice);
			}
		}

		public bool ParametersetReleaseEnabled
		{
			get
			{
				var engineeringDevice = CommonSettings.DeviceInformation.EngineeringDevice;
				return this.DeviceFunctionsEnabled && this.DeviceFunctions.IsParametersetReleaseSupported(engineeringDevice);
			}
		}

		/// <summary>
		/// True only when writing is possible and the device demands a download password.
		/// </summary>
		public bool PasswordFeatureEnabled => WriteFunctionsEnabled && DeviceFunctions.IsDownloadPasswordRequired;

		public bool WriteFunctionsEnabled => DeviceFunctionsEnabled && !CommonSettings.IsReadOnly;

		/// <summary>
		/// Runs on each connection change: both muting commands reevaluate CanExecute first, then
		/// device functions follow the connection unless a muting dialog is open. The cast to the
		/// concrete StartMutingProcedureCommand needs both muting commands to have been built by a
		/// description load before the first connection event.
		/// </summary>
		private void DeviceCommunication_ConnectionStateChanged(ConnectionState obj)
		{
			StartMutingProcedureCommand.InvokeCanExecuteChanged();
			ChangeMutingPasswordCommand.InvokeCanExecuteChanged();

			// If true -> StartMutionRoutine-Command was executed an willl set pending state,
			// as soon as muting routine is finished, this command will handle DeviceFunctions.Enabled state
			if (((StartMutingProcedureCommand)StartMutingProcedureCommand).IsMutingDialogOpened)
			{
				return;
			}

			// Example: connected with a successfully loaded description gives true; disconnected,
			// or a failed description load, gives false.
			this.DeviceFunctionsEnabled = (DeviceCommunication.ConnectionState == ConnectionState.Connected) && this.EditorFunctionsEnabled;
		}

		public ISafetyOptionDescription SafetyOptionDescription => this.safetyOptionDescription;

		public CommandBindingCollection CommandBindings { get; private set; }

		public bool UseLargeIcons => CommonSettings.UseLargeIcons;

		/// <summary>
		/// Opening a file is blocked in read-only mode; the other command properties here have no
		/// CanExecute condition.
		/// </summary>
		public ICommand OpenParametersetCommand => new RelayCommand((obj) => OpenParametersetFile(), (obj) => !CommonSettings.IsReadOnly);

		public ICommand SaveParametersetCommand => new RelayCommand((obj) => SaveParametersetFile());

		public ICommand DownloadParametersetCommand => new RelayCommand((obj) => DownloadParameterSet());

		public ICommand UploadParametersetCommand => new RelayCommand((obj) => UploadParameterSet());

		public ICommand ResetParametersetCommand => new RelayCommand((obj) => ResetParameterset());

		public ICommand ExportParametersetCommand => new RelayCommand((obj) => ExportParametersetFile());

		public ICommand ChangePasswordCommand => new RelayCommand((obj) => ChangeDownloadPassword());

		public ICommand VerifySafetyAddressCommand { get; private set; }

		public ICommand ReleaseParametersetCommand { get; private set; }

		public ICommand PrintParametersetCommand => new RelayCommand((obj) => PrintParameterset());

		public ICommand PrintPreviewParametersetCommand => new RelayCommand((obj) => PrintPreviewparameterset());

		/// <summary>
		/// Both copy commands share one method and differ only in the format value they pass.
		/// </summary>
		public ICommand CopyProjectChecksumHexadecimalValueCommand => new RelayCommand(obj => CopyProjectChecksumToClipboard(ProjectChecksumType.Hexadecimal));

		public ICommand CopyProjectChecksumDecimalValueCommand => new RelayCommand(obj => CopyProjectChecksumToClipboard(ProjectChecksumType.Decimal));

		public DeviceCommand StartMutingProcedureCommand { get; set; }

		public DeviceCommand ChangeMutingPasswordCommand { get; set; }

		/// <summary>
		/// Static accessor pair that WPF needs for the attached property; a null element is ignored
		/// on set and yields null on get.
		/// </summary>
		public static void SetRegisterCommandBindings(DependencyObject element, CommandBindingCollection value)
		{
			if (element != null)
			{
				element.SetValue(RegisterCommandBindingsProperty, value);
			}
		}

		public static CommandBindingCollection GetRegisterCommandBindings(DependencyObject element)
		{
			return (element != null) ? (CommandBindingCollection)element.GetValue(RegisterCommandBindingsProperty) : null;
		}

		public ICommand LoadedCommand { get; private set; }

		/// <summary>
		/// A sender that is not a UIElement, or a new value that is null or not a
		/// CommandBindingCollection, changes nothing; otherwise the element's existing bindings are
		/// cleared before the new ones are added, so none set earlier survive.
		/// </summary>
		private static void OnRegisterCommandBindingChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
		{
			var uiElement = sender as UIElement;
			if (uiElement != null)
			{
				var commands = e.NewValue as CommandBindingCollection;
				if (commands != null)
				{
					uiElement.CommandBindings.Clear();
					uiElement.CommandBindings.AddRange(commands);
				}
			}
		}

		/// <summary>
		/// Acts only when a retry was flagged. The flag is cleared first, so the re-run download,
		/// which checks it again at its end, retries only if a new retry is requested. Yes re-runs
		/// without the confirmation question; No, or no dialog service, calls
		/// FinalizeTransferToDevice(false, true).
		/// </summary>
		private void RetryDownload()
		{
			if (donwloadRetryRequested)
			{
				donwloadRetryRequested = false;
				string caption = Resources.RetryDownloadCaption;
				string message = Resources.RetryDownload;
				MessageBoxResult result = MessageBoxResult.No;

				if (DialogService != null)
				{
					result = DialogService.ShowMessage(message, caption, MessageBoxButton.YesNo, MessageBoxImage.Question);
				}

				if (result == MessageBoxResult.Yes)
				{
					askForDownloadConfirmation = false;
					DownloadParameterSet();
				}
				else
				{
					DeviceFunctions.FinalizeTransferToDevice(false, true);
				}
			}
		}

		/// <summary>
		/// Only download transfers matter. A retry request only sets the flag for
		/// DownloadParameterSet to act on later; a successful transfer without retry refreshes the
		/// device meta data with background communication paused; a failed one without retry does
		/// nothing here.
		/// </summary>
		private void TransferCompleted(TransferEventArgs transferEventArgs)
		{
			if (transferEventArgs.OperationType != TransferOperation.Download)
			{
				return;
			}

			if (transferEventArgs.AskForDownloadRetry)
			{
				donwloadRetryRequested = true;
			}
			else
			{
				if (transferEventArgs.Result)
				{
					DeviceFunctions.StopBackgroundCommunication();

					try
					{
						// Transfer into device finished without errors
						// -> Refresh the meta data
						DeviceFunctions.FinalizeTransferToDevice(true, false);
					}
					finally
					{
						DeviceFunctions.RestartBackgroundCommunication();
					}
				}
			}
		}

		/// <summary>
		/// Returns true only after the file loaded, every value verified and encrypted, and the
		/// user confirmed overwriting; every other path returns false, mostly after a message. The
		/// order is load, verify values, compare with the description, confirm, encrypt, then
		/// replace the set.
		/// </summary>
		private bool OpenParametersetFile()
		{
			if (this.safetyParameterManager == null || this.parametersetManager == null)
			{
				if (DialogService != null)
				{
					DialogService.ShowMessage(Resources.UnableToPerformOperation, Resources.Title, MessageBoxButton.OK, MessageBoxImage.Error);
				}

				return false;
			}

			if (DialogService == null)
			{
				return false; // Zip package without UI
			}

			var fileName = DialogService.OpenLoadDialog(Resources.BinaryFileFilter);
			if (!string.IsNullOrEmpty(fileName))
			{
				try
				{
					// FileShare.ReadWrite lets the file open even while another process holds it
					// open for reading or writing.
					using (var stream = System.IO.File.Open(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
					{
						var loadResult = parametersetManager.Load(stream);
						if (!loadResult.Success)
						{
							DialogService.ShowMessage(loadResult.Message, Resources.Title, MessageBoxButton.OK, MessageBoxImage.Error);
						}
						else
						{
							var parametersetDump = loadResult.ResultObject;

							// A successful load without a result object counts as failed, and no
							// message is shown for it.
							bool failed = parametersetDump == null;

							// Verify the parameterset dump values
							if (!failed)
							{
								failed = VerifyParametersetDump(parametersetDump);
							}

							// Verify the import (and check if parameter count are the same)
							if (!failed)
							{
								failed = VerifyImporting(parametersetDump, ImportWindowType.PARAMETERS);

								// Ask the user to confirm overwriting existing values
								if (!failed && DialogService.ShowMessage(Resources.ParametersetLoadConfirmMessage, Resources.Title, MessageBoxButton.YesNo, MessageBoxImage.Information) == MessageBoxResult.Yes)
								{
									var parameters = new List<IParameterValue>();

									foreach (IParameterValue item in parametersetDump.ParameterValues)
									{
										// Each loaded value is encrypted through ParameterCoder
										// before it is stored; a failure shows an error for that
										// value and the loop continues, so several failures give
										// several messages.
										var operation = this.ParameterCoder.EncryptValue(item.Parameter, item.Value);
										if (operation.Success)
										{
											parameters.Add(operation.ResultObject);
										}
										else
										{
											failed = true;
											DialogService.ShowMessage(Resources.ErrorEncryptingFailed, Resources.Title, MessageBoxButton.OK, MessageBoxImage.Error);
										}
									}

									// The old set is cleared only once every value has
									// encrypted, so a failed one leaves it as it was.
									if (!failed)
									{
										safetyParameterManager.ResetParameterset();
										safetyParameterManager.SetParameterValues(parameters);
										return true;
									}
								}
							}
						}
					}
				}
				catch (IOException)
				{
					// Each of the four caught exception types gets the same file-open message; any
					// other exception propagates out of the command.
					DialogService.ShowMessage(Resources.FileOpenFailed, Resources.Title, MessageBoxButton.OK, MessageBoxImage.Error);
					return false;
				}
				catch (NotSupportedException)
				{
					DialogService.ShowMessage(Resources.FileOpenFailed, Resources.Title, MessageBoxButton.OK, MessageBoxImage.Error);
					return false;
				}
				catch (UnauthorizedAccessException)
				{
					DialogService.ShowMessage(Resources.FileOpenFailed, Resources.Title, MessageBoxButton.OK, MessageBoxImage.Error);
					return false;
				}
				catch (ArgumentOutOfRangeException)
				{
					DialogService.ShowMessage(Resources.FileOpenFailed, Resources.Title, MessageBoxButton.OK, MessageBoxImage.Error);
					return false;
				}
			}

			return false;
		}

		/// <summary>
		/// Returns true when verification failed, a null dump included, matching the caller's
		/// failed flag. It stops at the first value the safety parameter manager rejects, so at
		/// most one message is shown.
		/// </summary>
		private bool VerifyParametersetDump(IParametersetDump parametersetDump)
		{
			if (parametersetDump == null)
			{
				return true;
			}

			var failed = false;

			foreach (var item in parametersetDump.ParameterValues)
			{
				if (!this.safetyParameterManager.VerifyParameterValue(item.Parameter, item))
				{
					// Update Dialog on error
					if (DialogService != null)
					{
						// Formatted with the invariant culture, passing the rejected value first
						// and the parameter's display name second.
						var message = string.Format(CultureInfo.InvariantCulture, Resources.ErrorImportVerificationFailed, item.Value, item.Parameter.DisplayName);
						DialogService.ShowMessage(message, Resources.Title, MessageBoxButton.OK, MessageBoxImage.Error);
					}

					failed = true;
					break;
				}
			}

			return failed;
		}

		/// <summary>
		/// Also returns true for failure. Parameters the file lacks open an import window whose
		/// result decides: false fails, while true, null, or no window at all continue. A version
		/// mismatch is reported only when nothing is missing and the file carries a version, and
		/// only as information that never fails the import.
		/// </summary>
		private bool VerifyImporting(IParametersetDump parametersetDump, ImportWindowType importWindowType)
		{
			if (parametersetDump == null)
			{
				return true;
			}

			bool failed = false;
			var missedParameters = GetMissedParameters(this.descriptionManager.SafetyOptionDescription, parametersetDump);

			var safetyOptionDescriptionVersion = this.descriptionManager.SafetyOptionDescription.Version;
			var loadedParameterSetVersion = parametersetDump.SafetyOptionVersion;
			var isVersionMatch = (safetyOptionDescriptionVersion == loadedParameterSetVersion);

			if (missedParameters.Count > 0)
			{
				// Show list view of parameters which are not in the file
				var result = (bool?)true;
				var dlg = DialogService.GetWindow<IParameterListImportWindow>();
				if (dlg != null)
				{
					dlg.ViewModel.ParametersetDump = parametersetDump;
					dlg.ViewModel.MissedParameters = missedParameters;
					dlg.ViewModel.WindowType = importWindowType;
					result = dlg.ShowDialog();
				}

				if (result == false)
				{
					failed = true;
				}
			}
			else if (!isVersionMatch && loadedParameterSetVersion != null)
			{
				DialogService.ShowMessage($"{String.Format(CultureInfo.CurrentCulture, Resources.VersionMismatch)}\n\n"
										+ $"{Resources.LoadedParameterSet} {loadedParameterSetVersion.ToString()}\n"
										+ $"{Resources.CurrentParameterSet} {safetyOptionDescriptionVersion.ToString()}",
										Resources.Title, MessageBoxButton.OK, MessageBoxImage.Information);
			}

			return failed;
		}

		/// <summary>
		/// Serializes into memory first, so a failing Save never creates or truncates the target
		/// file. Only a successful serialization is written, then the written file is read back
		/// through VerifyParametersetFile and deleted if that check fails.
		/// </summary>
		private bool SaveParametersetFile()
		{
			if (this.safetyParameterManager == null || this.parametersetManager == null)
			{
				if (DialogService != null)
				{
					DialogService.ShowMessage(Resources.UnableToPerformOperation, Resources.Title, MessageBoxButton.OK, MessageBoxImage.Error);
				}

				return false;
			}

			if (DialogService == null)
			{
				return false; // Zip package without UI
			}

			bool success = false;
			const int FilterIndexBinary = 1;
			// Filter index 0 of the binary filter; ExtractExtensionFromFilters shows how the
			// extension is cut out.
			var defaultExtension = ExtractExtensionFromFilters(Resources.BinaryFileFilter, FilterIndexBinary - 1);

			var defaultFileName = GetDefaultFileName();

			var fileName = DialogService.OpenSaveDialog(Resources.BinaryFileFilter, defaultExtension, defaultFileName);
			if (!string.IsNullOrEmpty(fileName))
			{
				// A name typed without the extension gets it appended, comparing
				// case-insensitively; for example "set" becomes "set.bin" when the filter's
				// extension is ".bin".
				if (!fileName.EndsWith(defaultExtension, StringComparison.OrdinalIgnoreCase))
				{
					fileName = fileName + defaultExtension;
				}

				var list = new ReadOnlyCollection<IParameterValue>(safetyParameterManager.ParameterValues);
				try
				{
					using (var fileStream = new MemoryStream())
					{
						var saveResult = parametersetManager.Save(fileStream, list);
						if (!saveResult.Success)
						{
							DialogService.ShowMessage(saveResult.Message, Resources.Title, MessageBoxButton.OK, MessageBoxImage.Error);
							return false;
						}

						// Save stream to binary file
						using (var binaryFileStream = new FileStream(fileName, System.IO.FileMode.Create))
						{
							// CopyTo copies from the current position, so the stream is rewound to
							// copy everything Save wrote.
							fileStream.Seek(0, SeekOrigin.Begin);
							fileStream.CopyTo(binaryFileStream);
						}

						var verifyResult = this.parametersetManager.VerifyParametersetFile(fileName);
						if (!verifyResult.Success)
						{
							DialogService.ShowMessage(Resources.VerificationFailed, Resources.Title, MessageBoxButton.OK, MessageBoxImage.Error);
							File.Delete(fileName);
						}

						success = verifyResult.Success;
					}
				}
				catch (IOException)
				{
					// On each of these exceptions a partly written file is deleted when one
					// exists.
					DialogService.ShowMessage(Resources.FileOpenFailed, Resources.Title, MessageBoxButton.OK, MessageBoxImage.Error);
					if (File.Exists(fileName))
					{
						File.Delete(fileName);
					}

					success = false;
				}
				catch (NotSupportedException)
				{
					DialogService.ShowMessage(Resources.FileOpenFailed, Resources.Title, MessageBoxButton.OK, MessageBoxImage.Error);
					if (File.Exists(fileName))
					{
						File.Delete(fileName);
					}

					success = false;
				}
				catch (UnauthorizedAccessException)
				{
					DialogService.ShowMessage(Resources.FileOpenFailed, Resources.Title, MessageBoxButton.OK, MessageBoxImage.Error);
					if (File.Exists(fileName))
					{
						File.Delete(fileName);
					}

					success = false;
				}
				catch (ArgumentOutOfRangeException)
				{
					DialogService.ShowMessage(Resources.FileOpenFailed, Resources.Title, MessageBoxButton.OK, MessageBoxImage.Error);
					if (File.Exists(fileName))
					{
						File.Delete(fileName);
					}

					success = false;
				}
			}

			return success;
		}

		/// <summary>
		/// Builds "&lt;device&gt;_0x&lt;checksum in hex&gt;_&lt;safety address&gt;.bin" in the
		/// current culture; for example device "Drive", checksum 6699 and address 5 give
		/// "Drive_0x1A2B_5.bin". Without an IDeviceInformation strategy the device part is the
		/// NotNamed resource, and any exception yields an empty name.
		/// </summary>
		private string GetDefaultFileName()
		{
			var engineeringDevice = CommonSettings.DeviceInformation.EngineeringDevice;

			try
			{
				var strategy = DeviceStrategyManager.GetStrategy(CommonSettings.DeviceInformation) as IDeviceInformation;

				var deviceName = Resources.NotNamed;
				if (strategy != null)
				{
					deviceName = strategy.DeviceName;
				}

				var checksum = SafetyParameterManager.ParametersetChecksum;
				var safetyAddress = DeviceFunctions.GetAddressVerificationParameters(engineeringDevice).ProjectSafetyAddress;

				return string.Format(CultureInfo.CurrentCulture, "{0}_0x{1:X}_{2}.bin", deviceName, checksum.Value, safetyAddress);
			}
			catch
			{
				// Surpress the error on filename generation.
				// Better have no default filename then showing an error page.
				return string.Empty;
			}
		}

		/// <summary>
		/// Runs the full download chain. Every failed check returns false, and all steps after
		/// StopBackgroundCommunication sit inside the try, so the finally restarts communication on
		/// each exit. A retry flagged by TransferCompleted during this call is offered only after
		/// that restart.
		/// </summary>
		private bool DownloadParameterSet()
		{
			if (DeviceCommunication == null || DeviceCommunication.ConnectionState != ConnectionState.Connected)
			{
				if (DialogService != null)
				{
					DialogService.ShowMessage(Resources.DeviceOfflineDownloadFails, Resources.Title, MessageBoxButton.OK, MessageBoxImage.Error);
				}

				return false;
			}

			if (DeviceFunctions == null ||
				safetyParameterManager == null || safetyParameterManager.ParameterValues == null)
			{
				if (DialogService != null)
				{
					DialogService.ShowMessage(Resources.UnableToPerformOperation, Resources.Title, MessageBoxButton.OK, MessageBoxImage.Error);
				}

				return false;
			}

			if (DialogService == null)
			{
				return false; // Zip package without UI
			}

			// Question UI
			MessageBoxResult result;
			// After an accepted retry the question is skipped once and the flag is reset, so the
			// next user-started download asks again.
			if (askForDownloadConfirmation)
			{
				string caption = Resources.DonwloadQuestionCaption;
				string message = Resources.DownloadQuestion;
				result = DialogService.ShowMessage(message, caption, MessageBoxButton.YesNo, MessageBoxImage.Question);
			}
			else
			{
				result = MessageBoxResult.Yes;
				askForDownloadConfirmation = true;
			}

			if (result != MessageBoxResult.Yes)
			{
				return false;
			}

			// Do action
			var list = new ReadOnlyCollection<IParameterValue>(safetyParameterManager.ParameterValues);

			// Check for non-native format and invalid values
			var checkParametersetVersionResult = this.DeviceFunctions.VerifyParameterSetVersion(list);
			// Both a failed operation and a false result block the download, showing the returned
			// message.
			if (!checkParametersetVersionResult.Success || !checkParametersetVersionResult.ResultObject)
			{
				DialogService.ShowMessage(checkParametersetVersionResult.Message, Resources.Error, MessageBoxButton.OK, MessageBoxImage.Error);
				return false;
			}

			DeviceFunctions.StopBackgroundCommunication();

			OperationResult result2;
			try
			{
				// Devices with safety address validation check the address, and the user may
				// continue on a mismatch; the other devices compare the module id instead.
				if (DeviceFunctions.HasSafetyAddressValidation)
				{
					if (!ValidateSafetyAddressISeries(true))
						return false;
				}
				else
				{
					if (!ValidateModuleId())
						return false;
				}

				// Prompt to enter download password if this mode is enabled
				if (!ValidatePassword())
					return false;

				// Comes after the password prompt and before the transfer, so the device state is
				// changed only once every user check has passed.
				if (!SetDeviceServiceState())
					return false;

				IProgressBarDialog progressBarDialog = null;
				// Signalled once the worker has tried to create the dialog; setting it in finally
				// means a throwing GetDialogControl still releases the waiting thread.
				var dialogCreated = new ManualResetEventSlim(false);

				// The progress dialog runs on its own STA thread, as WPF requires, while the
				// transfer blocks this thread; IsBackground keeps that thread from holding the
				// process open.
				var workerThread = new Thread(() =>
				{
					try
					{
						progressBarDialog = DialogFactory.GetDialogControl(DialogType.ProgressBarDialog) as IProgressBarDialog;
					}
					finally
					{
						dialogCreated.Set();
					}

					progressBarDialog?.ShowControl();
				});

				workerThread.SetApartmentState(ApartmentState.STA);
				workerThread.IsBackground = true;
				workerThread.Start();

				// Blocking transfer of the current values; its result selects the message, gates
				// the address recheck and becomes the return value.
				result2 = DeviceFunctions.TransferParametersetToDevice(list);
				// The dialog must be closed through the worker thread's own dispatcher, because
				// WPF objects may only be touched by the thread that created them.
				// The close waits until the worker thread has created the dialog, so its
				// dispatcher exists. Dispatcher.FromThread returns null when no dialog was
				// created, and the null check skips the close in that case.
				dialogCreated.Wait();
				if (workerThread.IsAlive && workerThread.ThreadState != ThreadState.Stopped)
				{
					Dispatcher.FromThread(workerThread)?.Invoke(() =>
				   {
					   progressBarDialog?.CloseControl();
				   });
				}

				if (!result2.Success)
				{
					string message = Resources.DownloadFailed;

					// The device's message is appended directly after the DownloadFailed text.
					if (!string.IsNullOrEmpty(result2.Message))
					{
						message += result2.Message;
					}

					DialogService.ShowMessage(message, Resources.Title, MessageBoxButton.OK, MessageBoxImage.Error);
				}
				else
				{
					DialogService.ShowMessage(Resources.DownloadFinished, Resources.Title, MessageBoxButton.OK, MessageBoxImage.Information);
				}

				// For address-validated devices the device error file is shown after every
				// download. After a success the address is checked again without prompting, and a
				// remaining mismatch opens the verify-address window.
				if (DeviceFunctions.HasSafetyAddressValidation)
				{
					OpenErrorTextWindow();

					if (result2.Success && !ValidateSafetyAddressISeries(false))
						OpenVerifyAddressWindow(null);
				}

				// Wait some time to ensure background communication threads already have completed (discard response data)
				Thread.Sleep(1500);

				// Now publish the changes
				EventAggregator.GetEvent<DeviceParametersetChangedEvent>().Publish(new DeviceParametersetChangedEvent());
			}
			finally
			{
				DeviceFunctions.RestartBackgroundCommunication();
			}

			// Outside the try, so background communication is already running again when the retry
			// starts its own download.
			if (donwloadRetryRequested)
			{
				RetryDownload();
			}

			return result2.Success;
		}

		/// <summary>
		/// Reads the release parameters for the engineering device and passes them to
		/// ReleaseParameterset; the initial result is always replaced.
		/// </summary>
		private OperationResult ReleaseParameterSet()
		{
			var result = new OperationResult(true);

			var param = DeviceFunctions.GetParametersetReleaseParameters(CommonSettings.DeviceInformation.EngineeringDevice);
			result = DeviceFunctions.ReleaseParameterset(CommonSettings.DeviceInformation.EngineeringDevice, param);
			return result;
		}

		/// <summary>
		/// Returns whether the device may be written. Address-validated devices verify the service
		/// state, passing whether the strategy's EncodedType equals EncodedTypeDoubleAxis; other
		/// devices are asked to enter service state directly. If that fails, the user confirms in a
		/// dialog and SetDeviceState runs with the STO choice; a failure there shows a message and
		/// returns false.
		/// </summary>
		private bool SetDeviceServiceState()
		{
			OperationResult result = new OperationResult(false);
			bool intoOperation = false;

			if (DeviceFunctions.HasSafetyAddressValidation)
			{
				// Generate GetParametersetReleaseParameters for VerifyDeviceServiceState.
				// Necessary to have the actual ProjectSafetyAddress in the result
				var strategy = GetDeviceInformation();
				bool isDoubleAxis = strategy?.EncodedType == EncodedTypeDoubleAxis;

				result = DeviceFunctions.VerifyDeviceServiceState(isDoubleAxis);
				intoOperation = result.Success;
			}
			else
			{
				// Not connected -> Popup for required action
				result = this.DeviceFunctions.SetDeviceIntoServiceState();
			}

			// The dialog is fetched before the DialogService check, so without a dialog service
			// false is returned and nothing is shown.
			if (!result.Success)
			{
				var dialogControl = DialogFactory.GetDialogControl(DialogType.SetServiceStateDialog) as ISetServiceStateDialog;

				if (DialogService == null)
				{
					return false;
				}

				if (dialogControl == null)
				{
					DialogService.ShowMessage(Resources.UnableToPerformOperation, Resources.Title, MessageBoxButton.OK, MessageBoxImage.Error);
					return false;
				}

				dialogControl.ShowControl();

				bool isSTORequested = dialogControl.IsSTOChecked;
				// A dialog closed without a result (null) counts as refusal.
				result.Success = dialogControl.ControlResult ?? false;

				if (result.Success == false)
				{
					return false;
				}
				else
				{
					result = DeviceFunctions.SetDeviceState(isSTORequested);

					if (!result.Success)
					{
						// Yields "<failure text>", a line break, then "<error text>(s):<device
						// message>".
						string title = string.Format(CultureInfo.CurrentCulture, "{0}\n{1}(s):{2}", Resources.SetDeviceStateFailure, Resources.Error, result.Message);
						DialogService.ShowMessage(title, Resources.Title, MessageBoxButton.OK, MessageBoxImage.Error);
					}
				}
			}

			// Required for double drive.
			if (intoOperation)
			{
				// Reached only when VerifyDeviceServiceState succeeded; the return value then
				// comes from SetDeviceIntoServiceState instead of the verification.
				result = this.DeviceFunctions.SetDeviceIntoServiceState();
			}

			return result.Success;
		}

		/// <summary>
		/// True when no password is needed or the stored one has not expired; otherwise the
		/// password dialog's result, with a null result counting as false.
		/// </summary>
		private bool ValidatePassword()
		{
			var result = true; // Expecting no downloadpassword

			// Prompt to enter download password if this mode is enabled
			if (DeviceFunctions.IsDownloadPasswordRequired && PasswordManager.PasswordExpired)
			{
				var dialogControl = this.DialogFactory.GetDialogControl(DialogType.EnterPasswordDialog);
				dialogControl.ShowControl();
				result = dialogControl.ControlResult ?? false;
			}

			return result;
		}

		/// <summary>
		/// Reads the project's module id from the parameter whose Id equals "ModulID", ignoring
		/// case, wherever it sits in the list; without that parameter 0 is validated.
		/// Convert.ToUInt16 throws for a value that is not a number in 0 to 65535.
		/// </summary>
		private bool ValidateModuleId()
		{
			ushort moduleId = 0;

			// Try to find parameter ModulID by irrelevant order of parameters in param. list
			var paramId = safetyParameterManager.ParameterValues.FirstOrDefault(p =>
							p.Parameter.Id.Equals("ModulID", StringComparison.OrdinalIgnoreCase));

			if (paramId != null)
			{
				moduleId = Convert.ToUInt16(paramId.Value, CultureInfo.InvariantCulture);
			}

			var result = DeviceFunctions.ValidateModuleId(moduleId);

			// In case the Parameter drom project of module ID is not correspond to the device's drive profile number
			if (!result.Success && result.ResultObject != 0)
			{
				// A mismatch with a nonzero device id lets the user decide: Yes continues, while
				// No or a missing dialog service stops the download. A failure reporting 0 stops
				// it after showing the device's message.
				var deviceModuleId = result.ResultObject;

				string caption = Resources.CheckModuleIDCaption;
				// Both ids appear in decimal, the device's id first and the project's second.
				string message = $"{Resources.CheckModuleIdText1}"
					+ $"{Environment.NewLine}"
					+ $"{Resources.CheckModuleIdText2}"
					+ $"{Environment.NewLine}"
					+ $"{Environment.NewLine}"
					+ $"{Resources.CheckModuleIdText3}"
					+ $"{Convert.ToString(deviceModuleId, 10)}"
					+ $"{Environment.NewLine}"
					+ $"{Resources.CheckModuleIdText4}"
					+ $"{Convert.ToString(moduleId, 10)}"
					+ $"{Environment.NewLine}"
					+ $"{Environment.NewLine}"
					+ $"{Resources.CheckModuleIdText5}";

				MessageBoxResult downloadResponse = MessageBoxResult.No;

				if (DialogService != null)
				{
					downloadResponse = DialogService.ShowMessage(message, caption, MessageBoxButton.YesNo, MessageBoxImage.Warning);
				}

				if (downloadResponse == MessageBoxResult.No)
					return false;
			}
			else if (!result.Success)
			{
				if (DialogService != null)
				{
					DialogService.ShowMessage(result.Message, Resources.Title, MessageBoxButton.OK, MessageBoxImage.Error);
				}

				return false;
			}

			// If no error in ModuleId validation
			return true;
		}

		/// <summary>
		/// True when the device confirms the address. On failure, a nonzero project address either
		/// asks the user (when prompting) or returns false, and a zero project address shows the
		/// error and returns false. Without device information it returns false without asking the
		/// device; the post-download recheck passes false, so it never prompts.
		/// </summary>
		private bool ValidateSafetyAddressISeries(bool promptUserToContinueDownload)
		{
			if (CommonSettings.DeviceInformation != null)
			{
				OperationResult<SafetyAddressPair> verifyPSA = DeviceFunctions.VerifySafetyAddressISeries();

				if (verifyPSA.Success)
					return true;

				// In case no SafetyAddress was found - project equals default (0000), which is an invalid state for ISeries
				if (!verifyPSA.Success && verifyPSA.ResultObject.ParametersetSafetyAddress != 0)
				{
					if (promptUserToContinueDownload)
					{
						ushort deviceSafetyAddress = verifyPSA.ResultObject.DeviceSafetyAddress;
						ushort projectSafetyAddress = verifyPSA.ResultObject.ParametersetSafetyAddress;
						return ShowSafetyAddressMismatchDialogBox(deviceSafetyAddress, projectSafetyAddress);
					}
				}
				else if (!verifyPSA.Success)
				{
					if (DialogService != null)
					{
						DialogService.ShowMessage(verifyPSA.Message, Resources.ConfirmSafetyAddressTooltip, MessageBoxButton.OK, MessageBoxImage.Error);
					}

					return false;
				}
			}

			return false;
		}

		/// <summary>
		/// Delegates the read-back to TransferParametersetController; ResetParameterset also uses
		/// this.
		/// </summary>
		private void UploadParameterSet()
		{
			TransferParametersetController.UploadParameterset(true);
		}

		/// <summary>
		/// Needs a connected device and a Yes to the confirmation. On the success path it returns
		/// the result of restarting background communication, because the finally block overwrites
		/// operationResult; every early return yields false regardless of the restart.
		/// </summary>
		private bool ResetParameterset()
		{
			MessageBoxResult result = MessageBoxResult.No;

			// Offline
			if (DeviceCommunication == null || DeviceCommunication.ConnectionState != ConnectionState.Connected)
			{
				if (DialogService != null)
				{
					DialogService.ShowMessage(Resources.DeviceOfflineResetFails, Resources.Title, MessageBoxButton.OK, MessageBoxImage.Error);
				}

				return false;
			}

			if (DialogService != null)
			{
				result = DialogService.ShowMessage(Resources.ResetConfirmation, Resources.ResetCaption, MessageBoxButton.YesNo, MessageBoxImage.Question);
			}

			if (result != MessageBoxResult.Yes)
			{
				return false;
			}

			if (DeviceFunctions == null || PasswordManager == null)
			{
				if (DialogService != null)
				{
					DialogService.ShowMessage(Resources.UnableToPerformOperation, Resources.ResetCaption, MessageBoxButton.OK, MessageBoxImage.Error);
				}

				return false;
			}

			// Stopped before the try, so the finally restarts communication even when stopping
			// itself reported failure.
			OperationResult operationResult = DeviceFunctions.StopBackgroundCommunication();

			try
			{
				if (!operationResult.Success)
				{
					if (DialogService != null)
					{
						DialogService.ShowMessage(Resources.ResetFailed, Resources.ResetCaption, MessageBoxButton.OK, MessageBoxImage.Error);
					}

					return false;
				}

				// Prompt to enter download password if this mode is enabled
				if (DeviceFunctions.IsDownloadPasswordRequired)
				{
					var dialogControl = DialogFactory.GetDialogControl(DialogType.EnterPasswordDialog);

					var control = dialogControl as IEnterPasswordDialog;
					// Only an IEnterPasswordDialog can be told to check the default password; any
					// other dialog type ends the reset with false and no message.
					if (control != null)
					{
						// Force password dialog to check for the well-known default password
						control.CheckDefaultPassword = true;
					}
					else
					{
						return false;
					}

					dialogControl.ShowControl();
					operationResult.Success = dialogControl.ControlResult ?? false;

					if (!operationResult.Success)
					{
						if (DialogService != null)
						{
							DialogService.ShowMessage(Resources.ResetFailed, Resources.ResetCaption, MessageBoxButton.OK, MessageBoxImage.Error);
						}

						return false;
					}
				}

				// Enforce STO
				if (!SetDeviceServiceState())
					return false;

				// Reached only after the password check and the service state change succeeded.
				operationResult = DeviceFunctions.ResetParameterset();
				if (!operationResult.Success)
				{
					if (DialogService != null)
					{
						DialogService.ShowMessage(Resources.ResetFailed, Resources.ResetCaption, MessageBoxButton.OK, MessageBoxImage.Error);
					}

					return false;
				}

				if (DialogService != null)
				{
					DialogService.ShowMessage(Resources.ResetSuccessful, Resources.ReadbackSuccessfulCaption, MessageBoxButton.OK, MessageBoxImage.Information);
				}

				// For address-validated devices the reset values are read back so the safety
				// address can be verified.
				if (DeviceFunctions.HasSafetyAddressValidation)
				{
					// read back parameters for Verify safety address
					UploadParameterSet();
				}

				// Wait some time to ensure background comunication threads already have completed (discard response data)
				Thread.Sleep(800);

				// Now publish the changes
				EventAggregator.GetEvent<DeviceParametersetChangedEvent>().Publish(new DeviceParametersetChangedEvent());
			}
			finally
			{
				operationResult = DeviceFunctions.RestartBackgroundCommunication();
			}

			return operationResult.Success;
		}

		/// <summary>
		/// Writes the current values in the format matching the filter the user picked; returns
		/// false when the dialog is cancelled or the export fails, showing the export message in
		/// the latter case.
		/// </summary>
		private bool ExportParametersetFile()
		{
			if (this.safetyParameterManager == null || this.parametersetManager == null)
			{
				if (DialogService != null)
				{
					DialogService.ShowMessage(Resources.UnableToPerformOperation, Resources.Title, MessageBoxButton.OK, MessageBoxImage.Error);
				}

				return false;
			}

			if (DialogService != null)
			{
				var filename = DialogService.OpenSaveDialog(Resources.ParametersetFilterBeckhoffAndCSV);
				if (string.IsNullOrEmpty(filename))
				{
					return false;
				}

				var list = new ReadOnlyCollection<IParameterValue>(this.safetyParameterManager.ParameterValues);
				// FilterIndex is treated as 1-based by the subtraction; a "*.*" filter yields an
				// empty extension, so the name is kept as typed.
				var extension = ExtractExtensionFromFilters(DialogService.Filter, DialogService.FilterIndex - 1);
				var fileinfo = new FileInfo(filename.EndsWith(extension, StringComparison.OrdinalIgnoreCase) ? filename : filename + extension);

				var saveFormat = ExportFormat.Beckhoff;

				// The match is case-sensitive: ".xml" and ".csv" pick their formats, and any other
				// extension, an empty one included, keeps the default format.
				switch (extension)
				{
					case ".xml": saveFormat = ExportFormat.XML; break;
					case ".csv": saveFormat = ExportFormat.CSV; break;
				}

				var saveResult = this.parametersetManager.Export(fileinfo, list, saveFormat);
				if (saveResult.Success)
				{
					return true;
				}

				this.DialogService.ShowMessage(saveResult.Message, Resources.Title, MessageBoxButton.OK, MessageBoxImage.Error);
			}

			return false;
		}

		/// <summary>
		/// True only when the dialog returns true; a missing dialog or a null result gives false.
		/// </summary>
		private bool ChangeDownloadPassword()
		{
			bool succeed = false;

			var dialogControl = this.DialogFactory.GetDialogControl(DialogType.ChangePasswordDialog);
			if (dialogControl == null)
			{
				return false;
			}

			dialogControl.ShowControl();

			if (dialogControl.ControlResult.HasValue)
			{
				succeed = dialogControl.ControlResult.Value;
			}

			return succeed;
		}

		/// <summary>
		/// Static because it is a class command handler; it does nothing when no view model is
		/// alive and leaves showing help to the host adapter, if one is returned.
		/// </summary>
		private static void DoShowHelp(object obj, ExecutedRoutedEventArgs executedRoutedEventArgs)
		{
			if (instance != null)
			{
				var hostAdapter = instance.AdapterController.GetAdapter<IHostAdapter>();
				hostAdapter?.ShowHelp();
			}
		}

		/// <summary>
		/// Unlike the connection handler, this ignores EditorFunctionsEnabled and enables device
		/// functions from the connection alone.
		/// </summary>
		private void Loaded(object obj)
		{
			this.DeviceFunctionsEnabled = (DeviceCommunication.ConnectionState == ConnectionState.Connected);
		}

		/// <summary>
		/// Shows the safety address verification dialog modally after calling SetOwner on its
		/// window; device entries are added only when device information exists.
		/// </summary>
		private void OpenVerifyAddressWindow(object obj)
		{
			IVerificationWindow dlg = DialogService.GetWindow<IVerificationWindow>();
			dlg.VerificationType = VerificationType.SafetyAddress;

			if (CommonSettings.DeviceInformation != null)
			{
				var verificationParameters = DeviceFunctions.GetAddressVerificationParameters(CommonSettings.DeviceInformation.EngineeringDevice);
				var deviceName = GetDeviceName();
				dlg.AddAddressVerificationSet(CommonSettings.DeviceInformation.EngineeringDevice, CommonSettings.DeviceInformation.DeviceType, deviceName, verificationParameters);
			}

			var mwindow = dlg.Window;
			if (mwindow != null)
			{
				mwindow.SetOwner();
			}

			dlg.ShowDialog();
		}

		/// <summary>
		/// Both addresses appear in decimal. Only Yes continues the download; No or a missing
		/// dialog service returns false.
		/// </summary>
		private bool ShowSafetyAddressMismatchDialogBox(ushort deviceSafetyAddress, ushort parameterSetSafetyAddress)
		{
			bool isDownloadTrue = false;

			string pretext1 = Resources.CheckVerifyAddrText1;
			string pretext2 = Resources.CheckVerifyAddrText2;
			string psa1 = string.Format(CultureInfo.CurrentCulture, "{0}", deviceSafetyAddress);
			string pretext3 = Resources.CheckVerifyAddrText3;
			string psa2 = string.Format(CultureInfo.CurrentCulture, "{0}", parameterSetSafetyAddress);
			string mtext = Resources.DownloadQuestion;

			string caption = Resources.ConfirmSafetyAddressTooltip;
			string message = $"{pretext1}" + Environment.NewLine
					+ $"{pretext2}" + $"{psa1}" + Environment.NewLine
					+ $"{pretext3}" + $"{psa2}" + Environment.NewLine
					+ $"{mtext}";

			MessageBoxResult downloadResponse = MessageBoxResult.No;

			if (DialogService != null)
			{
				downloadResponse = DialogService.ShowMessage(message, caption, MessageBoxButton.YesNo, MessageBoxImage.Warning);
			}

			if (downloadResponse.Equals(MessageBoxResult.Yes))
				isDownloadTrue = true;

			return isDownloadTrue;
		}

		/// <summary>
		/// Empty when no strategy manager is available or the strategy does not implement
		/// IDeviceInformation.
		/// </summary>
		private string GetDeviceName()
		{
			var deviceName = string.Empty;

			var deviceInformation = GetDeviceInformation();
			if (deviceInformation != null)
			{
				deviceName = deviceInformation.DeviceName;
			}

			return deviceName;
		}

		private IDeviceInformation GetDeviceInformation()
		{
			return DeviceStrategyManager != null ? DeviceStrategyManager.GetStrategy(CommonSettings.DeviceInformation) as IDeviceInformation : null;
		}

		/// <summary>
		/// A non-empty error list opens the error window and the result message is ignored. With no
		/// entries, only the message is shown with its semicolons removed, and nothing at all when
		/// it is empty.
		/// </summary>
		private void OpenErrorTextWindow()
		{
			IErrorTextWindow dlg = DialogService.GetWindow<IErrorTextWindow>();

			OperationResult<IEnumerable<SafetyError>> result = DeviceFunctions.ReadErrorFile();

			List<SafetyError> resultList = result.ResultObject.ToList();
			string errorMessage = result.Message;

			if (resultList.Count > 0)
			{
				dlg.AddErrorList(resultList);
				dlg.ShowDialog();
				return;
			}
			else
			{
				// Error if SafetyErrorCount > 0 or has a ErrorMessage string, which is likely not inside Safe Error List
				if (!string.IsNullOrEmpty(errorMessage))
				{
					errorMessage = string.Format(CultureInfo.CurrentCulture, "{0}\n{1}(s):{2}", Resources.ReadErrorFileFailed, Resources.Error, errorMessage.Replace(";", String.Empty));
					DialogService.ShowMessage(errorMessage, Resources.Title, MessageBoxButton.OK, MessageBoxImage.Error);
				}
			}
		}

		/// <summary>
		/// Same dialog as address verification but in release mode, opened only after
		/// ValidatePassword succeeds.
		/// </summary>
		private void OpenReleaseParametersetWindow(object obj)
		{
			if (!ValidatePassword())
				return;

			IVerificationWindow dlg = DialogService.GetWindow<IVerificationWindow>();
			dlg.VerificationType = VerificationType.ParametersetRelease;

			if (CommonSettings.DeviceInformation != null)
			{
				var verificationParameters = DeviceFunctions.GetParametersetReleaseParameters(CommonSettings.DeviceInformation.EngineeringDevice);
				var deviceName = GetDeviceName();
				dlg.AddAddressVerificationSet(CommonSettings.DeviceInformation.EngineeringDevice, CommonSettings.DeviceInformation.DeviceType, deviceName, verificationParameters);
			}

			var mwindow = dlg.Window;
			if (mwindow != null)
			{
				mwindow.SetOwner();
			}

			dlg.ShowDialog();
		}

		/// <summary>
		/// Filter strings alternate description and pattern, so pattern n sits at odd position
		/// 2n+1. Example: "Binary (*.bin)|*.bin|All (*.*)|*.*" with index 0 gives "*.bin", then
		/// ".bin" after the leading asterisk is dropped; index 1 gives "*.*", which becomes empty.
		/// An index with no matching pattern also returns empty.
		/// </summary>
		private static string ExtractExtensionFromFilters(string filter, int index)
		{
			string result = string.Empty;

			// Extract all extensions
			string[] formats = filter.Split('|');
			for (int i = 1; i < formats.Length; i += 2)
			{
				// Get the corresponding file extension
				if ((index * 2 + 1) == i)
				{
					result = formats[i];
				}
			}

			// Remove '*' - Format must be *.ext
			if (!string.IsNullOrEmpty(result))
			{
				result = result.Equals("*.*", StringComparison.OrdinalIgnoreCase) ? string.Empty : result.Substring(1);
			}

			return result;
		}

		/// <summary>
		/// Starts from every description parameter and removes each one the dump contains; dump
		/// parameters unknown to the description are ignored. Example: description A, B, C and dump
		/// A, C, X leave B. List.Remove takes out one equal element per call.
		/// </summary>
		private static IList<ISafetyParameter> GetMissedParameters(ISafetyOptionDescription description, IParametersetDump parametersetDump)
		{
			var missingParameters = new List<ISafetyParameter>(description.Parameters);

			foreach (var item in parametersetDump.ParameterValues)
			{
				missingParameters.Remove(item.Parameter); // Ignores not existing item
			}

			return missingParameters;
		}

		/// <summary>
		/// Does nothing without a safety parameter manager; the same holds for the preview below.
		/// </summary>
		private void PrintParameterset()
		{
			if (this.safetyParameterManager == null)
			{
				return;
			}

			this.PrintSafetyParameterset.PrintParameterset(null, true, true);
		}

		private void PrintPreviewparameterset()
		{
			if (this.safetyParameterManager == null)
			{
				return;
			}

			this.PrintSafetyParameterset.PrintPreviewParameterset(null, true, true);
		}

		/// <summary>
		/// Nothing is copied when there is no checksum. The hexadecimal form drops the first two
		/// characters of the checksum's string form, while the decimal form writes Value in the
		/// invariant culture, so 6699 is copied as "6699".
		/// </summary>
		private void CopyProjectChecksumToClipboard(ProjectChecksumType checksumType)
		{
			var checksum = safetyParameterManager.ParametersetChecksum;

			if (checksum == null)
			{
				return;
			}

			switch (checksumType)
			{
				case ProjectChecksumType.Hexadecimal: Clipboard.SetText(checksum.ToString().Substring(2)); break;
				case ProjectChecksumType.Decimal: Clipboard.SetText(checksum.Value.ToString(CultureInfo.InvariantCulture)); break;
				default: break;
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Removes the shared Help binding from this instance's collection and clears the static
		/// reference, so DoShowHelp does nothing afterwards.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				this.CommandBindings.Remove(ShowHelpCommandBinding);
				instance = null;
			}
		}
	}
}
