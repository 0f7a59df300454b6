namespace Lanrovel.SafetyParameterEditor {
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Lanrovel.Safety.Adapters;
using Lanrovel.Safety.Common;
using Lanrovel.Safety.Events;
using Lanrovel.Safety.Model;
using Lanrovel.Safety.Services;
using Lanrovel.Safety.View;
using Lanrovel.SafetyParameterEditor.Controller;
using Lanrovel.SafetyParameterEditor.Views;
using Microsoft.Practices.Prism.Events;
using NLog;

/// <summary>
/// Provides interface for the SafetyEditor.
/// </summary>
[SuppressMessage("Exception Safety", "C1052:Rule 52: Dispose Object Members even in the event of an Exception", Justification = "Analyze incorrectly flags Close() in the exception handler.")]
public class SafetyEditor : IDisposable {
    /// <summary>
    /// Trace-level logger named after the full type name, so entry and exit traces can be filtered
    /// per class.
    /// </summary>
    private static readonly Logger Logger = LogManager.GetLogger(typeof(SafetyEditor).FullName);
    /// <summary>
    /// Set once by Close and never cleared; both Initialize overloads refuse to load while it is
    /// true.
    /// </summary>
    private bool isClosed;
    /// <summary>
    /// Passed to description loading, muting queries and exported data; cleared to null by Close.
    /// </summary>
    private object? engineeringDevice;
    /// <summary>
    /// Tracks the group last reported by ParameterGroupChangedEvent or passed to Initialize; handed
    /// to the Closing event so the caller can restore the selection.
    /// </summary>
    private IParameterGroup? selectedGroup;
    private IPasswordManager? passwordManager;
    private readonly ICommonSettings? commonSettings;
    /// <summary>
    /// Kept only when the description failed to load, so Control can show the reason instead of the
    /// main view.
    /// </summary>
    private string? initializationError;

    /// <summary>
    /// Set the handle of the editor needs as owner for showing windows.
    /// </summary>
    /// <param name="window">The handle of the owner window.</param>
    public static void SetOwnerWindowHandle(nint window) {
        // Shared static value, so every editor instance uses the same owner window for its
        // dialogs.
        WindowExtensions.OwnerWindowHandle = window;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="SafetyEditor"/> class.
    /// </summary>
    /// <param name="deviceInformation">Information about current device.</param>
    /// <param name="descriptionFile">The description file.</param>
    /// <param name="readOnly">Set true, if readonly mode is enabled.</param>
    /// <param name="useLargeIcons">Set true, if large icons should be used.</param>
    /// <param name="testBootstrapper">Inject a bootstrapper for unit tests. This parameter ist omitted in non-test code.</param>
    internal SafetyEditor(ISafetyDeviceInformation deviceInformation, FileInfo descriptionFile, bool readOnly, bool useLargeIcons, Bootstrapper? testBootstrapper = null)
        : this(deviceInformation, descriptionFile, new SafetyEditorProperties { ReadOnly = readOnly, UseLargeIcons = useLargeIcons }, testBootstrapper) {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="SafetyEditor"/> class.
    /// </summary>
    /// <param name="deviceInformation">Information about current device.</param>
    /// <param name="descriptionFile">The description file.</param>
    /// <param name="properties">Safety EditorProperties.</param>
    /// <param name="testBootstrapper">Inject a bootstrapper for unit tests. This parameter ist omitted in non-test code.</param>
    internal SafetyEditor(ISafetyDeviceInformation deviceInformation, FileInfo descriptionFile, SafetyEditorProperties properties, Bootstrapper? testBootstrapper = null) {
        // Order matters here: the bootstrapper must run before any exported service is requested,
        // and the settings must be filled before the description is loaded.
        Logger.Trace("Enter SafetyEditor.ctor");

        // Initialize bootstrapper...
        this.Bootstrapper = testBootstrapper ?? new Bootstrapper(BaseSafetyDirectory!);

        // Initialize component services
        this.Bootstrapper.Run();

        // Captured before loading the description because the description manager needs the
        // engineering device.
        engineeringDevice = deviceInformation.EngineeringDevice;

        commonSettings = this.Bootstrapper.GetExportedValue<ICommonSettings>();
        // The settings are shared through the container, so other components read the device,
        // read-only mode and icon size from here.
        commonSettings.DeviceInformation = deviceInformation;
        commonSettings.IsReadOnly = properties.ReadOnly;
        commonSettings.UseLargeIcons = properties.UseLargeIcons;

        this.passwordManager = this.Bootstrapper.GetExportedValue<IPasswordManager>();

        IEventAggregator eventAggregator = this.Bootstrapper.GetExportedValue<IEventAggregator>();
        ParametersetChangedEvent? checksumEvent = eventAggregator.GetEvent<ParametersetChangedEvent>();
        // The editor forwards parameter set changes to its own SafetyParametersetChanged event; a
        // missing event object simply means no forwarding.
        checksumEvent?.Subscribe(this.OnSafetyParametersetChanged);

        ParameterGroupChangedEvent? groupEvent = eventAggregator.GetEvent<ParameterGroupChangedEvent>();
        // Null groups are ignored by the handler, so a deselection never clears the remembered
        // group.
        groupEvent?.Subscribe(this.OnParameterGroupSelected);

        OperationResult operationResult;
        IDescriptionManager descriptionManager = this.Bootstrapper.GetExportedValue<IDescriptionManager>();

        // Load description
        try {
            // The null-conditional is redundant after the constructor chain, but keeps the current
            // UI culture as the fallback language when no description language is set.
            CultureInfo language = properties?.DeviceDescriptionLanguage ?? CultureInfo.CurrentUICulture;
            operationResult = descriptionManager.LoadSafetyOptionDescription(this.engineeringDevice, descriptionFile, language);
        }
        catch (FileNotFoundException ex) {
            // Only a missing file is turned into a result; any other exception from loading leaves
            // the constructor.
            Logger.Trace(ex);

            // file not found
            operationResult = new OperationResult(false, Lanrovel.SafetyParameterEditor.Properties.Resources.DescriptionFileNotFound);
        }

        // Publish event so that the Adapter can show a message if the description import failed.
        DescriptionLoadEvent? descriptionLoadEvent = eventAggregator.GetEvent<DescriptionLoadEvent>();
        // Published before the parameter set is created, with the success flag only; listeners get
        // the message separately through the dialog below.
        descriptionLoadEvent?.Publish(operationResult.Success);

        // A parameter set is created only from a loaded description. Without it HasParameterset
        // stays false, and Control shows the initialization error.
        if (operationResult.Success) {
            ISafetyOptionDescription safetyOptionDescription = descriptionManager.SafetyOptionDescription;
            ISafetyParameterManager safetyParameterManager = this.Bootstrapper.GetExportedValue<ISafetyParameterManager>();
            safetyParameterManager.CreateParameterset(safetyOptionDescription);
        }
        else {
            IDialogService? dialogService = this.Bootstrapper.GetExportedValue<IDialogService>();
            // Stored even when no dialog service is exported, so the error control still has text
            // to show.
            this.initializationError = operationResult.Message;
            if (dialogService != null) {
                dialogService.ShowMessage(operationResult.Message, Lanrovel.SafetyParameterEditor.Properties.Resources.Title, MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }

        Logger.Trace("Leave SafetyEditor.ctor");
    }


    /// <summary>
    /// Gets the Bootstrapper.
    /// </summary>
    /// <value>the Bootstrapper.</value>
    public Bootstrapper Bootstrapper { get; }

    /// <summary>
    /// Gets a value indicating whether this instance is closed.
    /// </summary>
    /// <value>A value indicating whether this instance is closed.</value>
    internal bool IsClosed => this.isClosed;

    /// <summary>
    /// Handler for ParameterGroupChangedEvent.
    /// </summary>
    private void OnParameterGroupSelected(IParameterGroup? parameterGroup) {
        if (parameterGroup == null) {
            return;
        }

        this.selectedGroup = parameterGroup;
    }

    /// <summary>
    /// Opens the parameter set in RAW data format and loads all values in the SPE parameter set.
    /// </summary>
    /// <param name="parametersetData">The parameter set data.</param>
    /// <param name="parametersetChecksum">The parameter set checksum.</param>
    /// <param name="selectedParameterGroup">The selected parameter group object.</param>
    /// <param name="passwordSetStopwatch">Time since the Dialog password for Onlineparameters was set.</param>
    /// <returns>A <see cref="Result"/> that indicates if the parameter set was loaded successfully with a message.</returns>
    public Result Initialize(byte[] parametersetData, ulong parametersetChecksum, object? selectedParameterGroup, System.Diagnostics.Stopwatch? passwordSetStopwatch = null) {
        // Raw overload. Null data is a caller error and throws. Invalid contents are reported as a
        // failed Result with a dialog.
        if (parametersetData == null) {
            throw new ArgumentNullException(nameof(parametersetData));
        }

        Logger.Trace("Enter SafetyEditor.Initialize");
        Result? result = null;
        // A closed editor has released its services, so loading is refused and reported as
        // EditorClosed.
        if (!this.isClosed) {
            var parametersetManager = this.Bootstrapper.GetExportedValue<IParametersetManager>();
            var parameterCoder = this.Bootstrapper.GetExportedValue<IParameterCoder>();
            var safetyParameterManager = this.Bootstrapper.GetExportedValue<ISafetyParameterManager>();

            // Continues the password timeout from the stopwatch handed back by a previous editor's
            // Closing event, so reopening does not restart it.
            this.passwordManager.ResumeTimer(passwordSetStopwatch);

            // Load preset (must be validated by adapter before!)
            using (var inputStream = new MemoryStream()) {
                inputStream.Write(parametersetData, 0, parametersetData.Length);
                // Rewind after writing; otherwise Load would start reading at the end of the
                // stream.
                inputStream.Seek(0, SeekOrigin.Begin);
                OperationResult<IParametersetDump> operationResult = parametersetManager.Load(inputStream);
                // A dump that cannot be parsed is reported as falsified data, not as a format
                // error.
                if (!operationResult.Success) {
                    result = new Result(false, Lanrovel.SafetyParameterEditor.Properties.Resources.ParameterSetDataFalsified);
                }
                else {
                    IParametersetDump parametersetDump = operationResult.ResultObject!;

                    // Copy values to safety descriptions
                    var encryptedValues = new List<IParameterValue>();
                    // All-or-nothing: the first value that fails to encrypt stops the loop, and no
                    // value is applied.
                    foreach (var valueContainer in parametersetDump.ParameterValues) {
                        OperationResult<IParameterValue> encryptValueResult = parameterCoder.EncryptValue(valueContainer.Parameter, valueContainer.Value);
                        if (encryptValueResult.Success) {
                            encryptedValues.Add(encryptValueResult.ResultObject!);
                        }
                        else {
                            result = new Result(false, Lanrovel.SafetyParameterEditor.Properties.Resources.ErrorEncryptingFailed);
                            break;
                        }
                    }

                    if (result == null) {
                        // Values are applied only after every one has encrypted, so a partial set
                        // never reaches the manager.
                        safetyParameterManager.SetParameterValues(encryptedValues);
                    }
                }
            }

            // Compare and approve parameterset ( == checksum)
            if (result == null) {
                Checksum checksum = safetyParameterManager.ParametersetChecksum;
                // A checksum of 0 skips the comparison. Otherwise the recomputed checksum must
                // match exactly, or the loaded set is discarded. Example: caller 0x1234 against
                // computed 0x1235 resets the set.
                if (parametersetChecksum != 0UL && (checksum.Value == parametersetChecksum) == false) {
                    result = new Result(false, Lanrovel.SafetyParameterEditor.Properties.Resources.ParameterSetDataFalsified);
                    safetyParameterManager.ResetParameterset();
                }
                else {
                    result = new Result(true);
                }
            }

            // Anything that is not an IParameterGroup becomes null, and the null is also written
            // to the shared settings.
            this.selectedGroup = selectedParameterGroup as IParameterGroup;
            this.commonSettings!.LastSelectedParameterGroup = this.selectedGroup;
        }
        else {
            result = new Result(false, Lanrovel.SafetyParameterEditor.Properties.Resources.EditorClosed);
        }

        // Every failure, including a closed editor, is shown to the user here as well as returned.
        if (result.Success == false) {
            var dialogService = this.Bootstrapper.GetExportedValue<IDialogService>();
            dialogService.ShowMessage(result.Message, Lanrovel.SafetyParameterEditor.Properties.Resources.Error, MessageBoxButton.OK, MessageBoxImage.Hand);
        }

        Logger.Trace("Leave SafetyEditor.Initialize");
        return result;
    }

    /// <summary>
    /// Opens the parameter set in safety value list format and loads all values in the SPE parameter set.
    /// </summary>
    /// <param name="valueList">The safety value list.</param>
    /// <param name="skipChecksum">If <see langword="true"/>, the checksum will be ignored.</param>
    /// <param name="selectedParameterGroup">The selected parameter group object.</param>
    /// <param name="passwordSetStopwatch">Time since the Dialog password for Onlineparameters was set.</param>
    /// <returns>A <see cref="Result"/> that indicates if the parameter set was loaded successfully with a message.</returns>
    public Result Initialize(SafetyParameterValueList valueList, bool skipChecksum, object? selectedParameterGroup, System.Diagnostics.Stopwatch? passwordSetStopwatch = null) {
        // Value-list overload. Unlike the raw overload, it first resets the current set, so any
        // failure leaves the editor without values.
        if (valueList == null) {
            throw new ArgumentNullException(nameof(valueList));
        }

        Logger.Trace("Enter SafetyEditor.Initialize(SafetyParameterValueList)");
        // The warning is shown before the closed check, so it appears even if the load is then
        // refused.
        if (skipChecksum) {
            var dialogService = this.Bootstrapper.GetExportedValue<IDialogService>();
            dialogService.ShowMessage(Lanrovel.SafetyParameterEditor.Properties.Resources.UnsafeImportMessage, Lanrovel.SafetyParameterEditor.Properties.Resources.Warning, MessageBoxButton.OK, MessageBoxImage.Exclamation);
        }

        Result? result = null;
        var safetyParameterManager = this.Bootstrapper.GetExportedValue<ISafetyParameterManager>();

        try {
            if (!this.isClosed) {
                var parameterCoder = this.Bootstrapper.GetExportedValue<IParameterCoder>();
                safetyParameterManager.ResetParameterset();
                this.passwordManager.ResumeTimer(passwordSetStopwatch);
                var encryptedValues = new List<IParameterValue>();
                // An empty list counts as success and applies no values, so the set stays reset
                // with its defaults.
                if (valueList.SafetyParameterIds.Any() == false) { // special case, if value list is empty
                    result = new Result(true);
                }
                else {
                    // Maps parameter ids to their definitions. A duplicate id in the manager's
                    // values would throw from Add, and the catch below would turn that into a
                    // reset.
                    var encryptionDictionary = new Dictionary<string, ISafetyParameter>();
                    IEnumerable<IParameterValue> dumpParameterValues = safetyParameterManager.ParameterValues;
                    foreach (IParameterValue valueContainer in dumpParameterValues) {
                        ISafetyParameter safetyParameter = valueContainer.Parameter;
                        encryptionDictionary.Add(safetyParameter.Id, safetyParameter);
                    }

                    foreach (string safetyParameterId in valueList.SafetyParameterIds) {
                        // Ids unknown to the loaded description are skipped silently rather than
                        // failing the import.
                        if (encryptionDictionary.ContainsKey(safetyParameterId)) {
                            ISafetyParameter safetyParameter = encryptionDictionary[safetyParameterId];
                            object? value = ConvertParameter(safetyParameter, valueList.GetValue(safetyParameterId));
#pragma warning disable CA1508
                            // A value that cannot be converted to the parameter's data type is
                            // skipped, so the parameter keeps its reset value.
                            if (value != null) {
#pragma warning restore CA1508
                                OperationResult<IParameterValue> encryptValueResult = parameterCoder.EncryptValue(safetyParameter, value);
                                if (encryptValueResult.Success) {
                                    encryptedValues.Add(encryptValueResult.ResultObject!);
                                }
                                else {
                                    result = new Result(false, Lanrovel.SafetyParameterEditor.Properties.Resources.ErrorEncryptingFailed);
                                    break;
                                }
                            }
                        }
                    }
                }

                if (result == null) {
                    safetyParameterManager.SetParameterValues(encryptedValues);
                    result = new Result(true);
                    // The checksum is compared after the values are applied, because the manager
                    // computes it from them. On a mismatch the result becomes a failure, and the
                    // reset below discards the values.
                    if (!skipChecksum && valueList.Checksum != safetyParameterManager.ParametersetChecksum.Value) {
                        IDialogService dialogService = this.Bootstrapper.GetExportedValue<IDialogService>();
                        dialogService.ShowMessage(Lanrovel.SafetyParameterEditor.Properties.Resources.ParameterSetFalsified, Lanrovel.SafetyParameterEditor.Properties.Resources.Error, MessageBoxButton.OK, MessageBoxImage.Hand);
                        result = new Result(false, Lanrovel.SafetyParameterEditor.Properties.Resources.ParameterSetFalsified);
                    }

                    this.selectedGroup = selectedParameterGroup as IParameterGroup;
                    this.commonSettings!.LastSelectedParameterGroup = this.selectedGroup;
                }
            }
            else {
                result = new Result(false, Lanrovel.SafetyParameterEditor.Properties.Resources.EditorClosed);
            }
        } catch (Exception e) {
            Logger.Trace("Error when initializing safety parameter set from parameter values", e);
            result = new Result(false, e.Message);
        }

        // Any non-success, or an exception, leaves an empty, reset parameter set rather than a
        // partly imported one.
        if (result == null || result.Success == false) {
            safetyParameterManager.ResetParameterset();
        }

        Logger.Trace("Leave SafetyEditor.Initialize(SafetyParameterValueList)");
        return result;
    }

    /// <summary>
    /// Converts the internal parameter set to safety value list format that can be serialized into PMD format.
    /// </summary>
    /// <returns>The <see cref="SafetyParameterValueList"/>.</returns>
    public SafetyParameterValueList GetParameterValues() {
        // Exports every value with its parameter id. The result holds no checksum, so callers
        // importing it again need skipChecksum or a checksum of their own.
        ISafetyParameterManager parameterManager = this.Bootstrapper.GetExportedValue<ISafetyParameterManager>();

        var result = new SafetyParameterValueList();

        IEnumerable<IParameterValue> dumpParameterValues = parameterManager.ParameterValues;
        foreach (IParameterValue valueContainer in dumpParameterValues) {
            result.AddValue(valueContainer.Parameter.Id, valueContainer.Value);
        }

        return result;
    }

    /// <summary>
    /// Uploads the safety parameter set to the corresponding device.
    /// </summary>
    public void UploadParameterset() {
        var transferController = this.Bootstrapper.GetExportedValue<ITransferParametersetController>();
        // Always called with false; the meaning of the flag belongs to the transfer controller.
        transferController.UploadParameterset(false);
    }

    /// <summary>
    /// Converts a list value to the CLR type of the parameter's data type using the invariant
    /// culture. Any conversion error or overflow gives null, and so does a data type without a case
    /// here; for example, 300 for Int16 converts, but 70000 gives null.
    /// </summary>
    private static object? ConvertParameter(ISafetyParameter parameter, object? value) {
        object? result = null;
        try {
            switch (parameter.DataType) {
                case ParameterDataType.Bool:
                    result = Convert.ToBoolean(value, CultureInfo.InvariantCulture);
                    break;

                case ParameterDataType.SByte:
                    // The SByte case is handled through Convert.ToByte, so it accepts only 0 to
                    // 255.
                    result = Convert.ToByte(value, CultureInfo.InvariantCulture);
                    break;

                case ParameterDataType.Int16:
                    result = Convert.ToInt16(value, CultureInfo.InvariantCulture);
                    break;

                case ParameterDataType.Int32:
                    result = Convert.ToInt32(value, CultureInfo.InvariantCulture);
                    break;

                case ParameterDataType.Int64:
                    result = Convert.ToInt64(value, CultureInfo.InvariantCulture);
                    break;

                case ParameterDataType.UInt16:
                    result = Convert.ToUInt16(value, CultureInfo.InvariantCulture);
                    break;

                case ParameterDataType.UInt32:
                    result = Convert.ToUInt32(value, CultureInfo.InvariantCulture);
                    break;

                case ParameterDataType.UInt64:
                    result = Convert.ToUInt64(value, CultureInfo.InvariantCulture);
                    break;
            }
        } catch (Exception) {
            result = null;
        }

        return result;
    }

    /// <summary>
    /// Gets the <see cref="ISafetyDeviceInformation"/> of the device for which the Safety Editor was created.
    /// </summary>
    /// <value>
    /// The <see cref="ISafetyDeviceInformation"/> object of the device for which the Safety Editor was created.
    /// </value>
    public ISafetyDeviceInformation CurrentDeviceInformation {
        get {
            // Valid only after construction set the settings; the value is whatever the caller
            // passed in.
            return this.commonSettings!.DeviceInformation!;
        }
    }


    /// <summary>
    /// Gets the main control.
    /// </summary>
    public UserControl Control {
        get {
            // selected control depends on whether a parameter set exists
            ISafetyParameterManager safetyParameterManager = this.Bootstrapper.GetExportedValue<ISafetyParameterManager>();
            // The main view is returned only while a parameter set exists; after Close, or after a
            // failed description load, a new error control is built on every call.
            if (safetyParameterManager.HasParameterset) {
                return this.Bootstrapper.MainControl!;
            }
            return new InitializationErrorControl(this.initializationError);
        }
    }

    /// <summary>
    /// Enables or disables safety control UI.
    /// </summary>
    /// <param name="isEnabled">If set to true, the safety UI is enabled.</param>
    public void SetSafetyControlEnabled(bool isEnabled) {
        // Ensure we're on the UI thread
        Dispatcher dispatcher = Application.Current.Dispatcher;
        // Re-enters itself on the UI thread synchronously, so the caller blocks until the
        // control's state is changed.
        if (!dispatcher.CheckAccess()) {
            // We're not on the UI thread, dispatch to ensure thread safety
            dispatcher.Invoke(delegate () {
                this.SetSafetyControlEnabled(isEnabled);
            }, System.Windows.Threading.DispatcherPriority.Normal);
            return;
        }

        // Now we can safely access UI elements since we're on the UI thread
        if (this.Control != null) {
            this.Control.IsEnabled = isEnabled;
        }
    }


    /// <summary>
    /// Gets the parameter set data in RAW data format.
    /// </summary>
    /// <value>
    /// A <see cref="Result{T}"/> with the encapsulated parameter set data.
    /// </value>
    public Result<SafetyParametersetData?> ParametersetData {
        get {
            // Without a parameter set there is nothing to serialize, so GetData is skipped.
            if (this.Bootstrapper.GetExportedValue<ISafetyParameterManager>().HasParameterset == false) {
                return new Result<SafetyParametersetData?>(false, null, Lanrovel.SafetyParameterEditor.Properties.Resources.ParametersetNotAvailable);
            }

            OperationResult<SafetyParametersetData?> result = this.GetData();
            if (result.Success == false) {
                return new Result<SafetyParametersetData?>(false, null, result.Message);
            }

            return new Result<SafetyParametersetData?>(true, result.ResultObject);
        }
    }

    /// <summary>
    /// Occurs when the Safety Editor is closing.
    /// </summary>
    public event EventHandler<SafetyEditorClosingEventArgs>? Closing;

    /// <summary>
    /// Occurs when the checksum was changed.
    /// </summary>
    /// <remarks>The top-level caller needs to react on the event SafetyParameterChanged. In Method OnSafetyParameterChanged the event should be triggered and subscribed by the client application or unit test.</remarks>
    public event EventHandler? SafetyParametersetChanged;

    /// <summary>
    /// The checksum argument is dropped; subscribers must ask for the data themselves.
    /// </summary>
    private void OnSafetyParametersetChanged(Checksum? checksum) {
        this.SafetyParametersetChanged?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>
    /// Occurs when the Safety Editor is closing.
    /// </summary>
    /// <param name="e">The <see cref="SafetyEditorClosingEventArgs"/> instance containing the event data.</param>
    private void OnClosing(SafetyEditorClosingEventArgs e) {
        this.Closing?.Invoke(this, e);
    }

    /// <summary>
    /// Gets the base safety directory.
    /// </summary>
    /// <returns>The directory name as <see cref="DirectoryInfo"/>.</returns>
    internal static DirectoryInfo? BaseSafetyDirectory {
        get {
            DirectoryInfo? dir = null;
            // CodeBase is a URI, so LocalPath turns it into a file system path before the
            // directory name is taken.
            string? directoryPath = Path.GetDirectoryName(new Uri(typeof(SafetyParameterEditorFactory).Assembly.CodeBase).LocalPath);
            if (directoryPath != null) {
                dir = new DirectoryInfo(directoryPath);
            }

            return dir;
        }
    }


    /// <summary>
    /// Serializes the current values and pairs them with the manager's current checksum. An empty
    /// output counts as a failed save.
    /// </summary>
    private OperationResult<SafetyParametersetData?> GetData() {
        IParametersetManager parametersetManager = this.Bootstrapper.GetExportedValue<IParametersetManager>();
        ISafetyParameterManager safetyParameterManager = this.Bootstrapper.GetExportedValue<ISafetyParameterManager>();

        using Stream outputStream = new MemoryStream();
        OperationResult saveOperationResult = parametersetManager.Save(outputStream, safetyParameterManager.ParameterValues);
        OperationResult<SafetyParametersetData?> result;
        bool success = saveOperationResult.Success;
        if (success) {
            if (outputStream.Length != 0) {
                using var ms = new MemoryStream();
                outputStream.CopyTo(ms);
                byte[] parametersetData = ms.ToArray();
                Checksum checksum = safetyParameterManager.ParametersetChecksum;
                var safetyParametersetData = new SafetyParametersetData(engineeringDevice, parametersetData, checksum.Value);
                result = new OperationResult<SafetyParametersetData?>(true, safetyParametersetData);
            }
            else {
                result = new OperationResult<SafetyParametersetData?>(false, null, Lanrovel.SafetyParameterEditor.Properties.Resources.ParameterSetSaveFailed);
            }
        }
        else {
            // success is always false here; the save messages are passed through unchanged.
            result = new OperationResult<SafetyParametersetData?>(success, null, saveOperationResult.Messages);
        }

        return result;
    }

    /// <summary>
    /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
    /// </summary>
    public void Dispose() {
        this.Dispose(true);
        GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Disposes managed resources in this instance.
    /// </summary>
    /// <param name="disposing">1 if managed resources should be released.</param>
    protected virtual void Dispose(bool disposing) {
        // Without a finalizer, only the disposing path does any work.
        if (!disposing) {
            return;
        }

        if (this.Bootstrapper != null) {
            this.Bootstrapper.Dispose();
        }
    }

    /// <summary>
    /// Closes the <see cref="SafetyEditor"/>.
    /// </summary>
    public void Close() {
        // Idempotent: a second Close does nothing, and Closing is raised at most once.
        if (this.isClosed) {
            return;
        }

        Logger.Trace("Enter SafetyEditor.Close");
        // Set first, so loads started while closing are refused.
        this.isClosed = true;
        // The data is read before the parameter set is removed, because afterwards there is
        // nothing left to serialize.
        OperationResult<SafetyParametersetData?> coreDataResult = this.GetData();
        if (coreDataResult.Success) {
            SafetyParametersetData? resultObject = coreDataResult.ResultObject;
            // A successful save always has data, so the Closing event fires with either the data
            // or a null array and checksum 0.
            if (resultObject != null) {
                this.OnClosing(new SafetyEditorClosingEventArgs(resultObject.GetParametersetData(), resultObject.Checksum, this.engineeringDevice, this.selectedGroup, this.passwordManager.PasswordSetStopwatch));
            }
        }
        else {
            this.OnClosing(new SafetyEditorClosingEventArgs(null, 0UL, this.engineeringDevice, this.selectedGroup, this.passwordManager.PasswordSetStopwatch));
        }

        ISafetyParameterManager safetyParameterManager = this.Bootstrapper.GetExportedValue<ISafetyParameterManager>();
        // Teardown order: remove the set, drop the device, then dispose the container and reset
        // the shared main control, so the next editor starts empty.
        safetyParameterManager.RemoveParameterset();
        this.engineeringDevice = null;
        this.Bootstrapper.Dispose();
        this.Bootstrapper.ResetMainControl();

        Logger.Trace("Leave SafetyEditor.Close");
    }


    /// <summary>
    /// Determines whether [editor can close safetly]. A motor will not stop when the safety UI is closed during muting operation.
    /// </summary>
    /// <returns>True or false.</returns>
    public OperationResult CanClose() {
        // Only a successful query that reports a state other than Missing blocks closing. A failed
        // query allows it.
        IMuting? check = this.Bootstrapper.GetExportedValue<IMuting>();
        OperationResult<MutingState> stateResult = check.GetMutingState();
        if (stateResult?.Success == true && stateResult.ResultObject != MutingState.Missing) {
            return new OperationResult(false, Lanrovel.SafetyParameterEditor.Properties.Resources.ErrorCreateSafetyEditorMuting);
        }

        return new OperationResult(true);
    }

    /// <summary>
    /// Determines the muting state of the control connected with the current engineering device.
    /// </summary>
    /// <returns>
    /// <see cref="MutingState.Missing"/>, if the control has no safety features and it's not possible to query the state,
    /// <see cref="MutingState.Missing"/>, if no muting is in progress,
    /// <see cref="MutingState.Active"/>, if muting is active.
    /// </returns>
    public OperationResult<MutingState> ReadMutingState() {
        // Throws or fails if called after Close, because the device reference is null by then.
        IMuting? check = this.Bootstrapper.GetExportedValue<IMuting>();
        return check.ReadMutingState(this.engineeringDevice!);
    }

    /// <summary>
    /// Registers a safety adapter.
    /// </summary>
    /// <typeparam name="TAdapter">The adapter type.</typeparam>
    /// <param name="adapter">The adapter to register.</param>
    public void RegisterAdapter<TAdapter>(TAdapter adapter) where TAdapter : class, ISafetyAdapter {
        // Adapters must be registered before IsMutingActive in the factory, since it runs right
        // after them.
        var adapterController = this.Bootstrapper.GetExportedValue<IAdapterController>();
        adapterController.Register(adapter);
    }
}
}
