/*
 * Runs a WinForms dialog where the user picks devices and parameters, then builds one parameter
 * table per device and prints or previews the report document held by the printer selection
 * control. Both OK and Preview first call ValidateAndCommit, which checks the From/To range text,
 * and then CollectParameters, which splits the chosen devices by connection state. Offline devices
 * are read through the parameter manager; online devices go through a modal parameter-set upload
 * whose result is cached and reused while the device selection stays the same. The range text may
 * be hex with "0x", a display code with "par" or "p", or a plain number; GetLowerAndUpper parses
 * it and also sets displayCodeSelected, which both GetDeviceData overloads read afterwards. OK
 * prints on a background worker with the form hidden and closes the form when printing ends.
 */
#region Using directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Lanrovel.Engineering;
using Lanrovel.Gui.Common;
using Lanrovel.Gui.CustomPrintDialog;
using Lanrovel.Gui.DataTransfer;
using Lanrovel.Gui.FunctionExtensions;
using Lanrovel.Gui.ParameterList;
using Lanrovel.Gui.Print;
using Lanrovel.Model.Communication;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Model.ParameterSetTransfer;
using Lanrovel.Model.ProjectManager;
using Lanrovel.Services.Configuration;
using Lanrovel.Services.ConnectionManager;
using Lanrovel.Services.Device;
using Lanrovel.Services.Navigator;
using Lanrovel.Services.ParameterSetTransfer;
using Lanrovel.Services.Parameter;
using Lanrovel.FunctionStrategies.Device;

using ConnectionState = Lanrovel.Model.ConnectionManager.ConnectionState;
using ITransfer = Lanrovel.Model.DataTransferManager.ITransfer;
using TransferState = Lanrovel.Model.DataTransferManager.TransferState;
using Unity;

#endregion

namespace Lanrovel.Gui.PrintParameterList
{
    /// <summary>
    /// Prints the Parameter List
    /// </summary>
    public partial class PrintParameterListDialog : Form 
    {
        #region private fildes
        /// <summary>
        /// Backing field for DeviceManager. It stays null until the property getter's lazy
        /// injection fills it, and the constructor reads this field directly once
        /// SetPrintCurrentGroupOption has already gone through that getter.
        /// </summary>
        private IDeviceManager deviceManager;
        private IConnectionManager connectionManager;
        /// <summary>
        /// Backing field for ParameterSetUpload, filled lazily by the same injection pattern as the
        /// other service fields.
        /// </summary>
        private IParameterSetUpload parameterSetUpload;
        /// <summary>
        /// Device list most recently built by CollectParameters from the device radio buttons; it
        /// is rebuilt on every OK or Preview click.
        /// </summary>
        private List<IDevice> devices;
        private List<IParameter> Parameters { get; set; }
        private ITracing tracing;
        /// <summary>
        /// True when latestUploadedData may be reused instead of showing the upload dialog again.
        /// UploadParameters sets it after a finished upload, and rbDeviceSelection_CheckedChanged
        /// clears or restores it as the device selection moves away from or back to the selection
        /// that was uploaded.
        /// </summary>
        private bool isParameterSetUploaded;
        /// <summary>
        /// Device selection (All or Selected) that was active when the cached upload finished. Null
        /// means nothing has been uploaded yet, so device radio changes leave the cache flag alone.
        /// </summary>
        private DeviceSelection? deviceSelectionUploaded;
        /// <summary>
        /// Transfers returned by the last upload dialog. GetDeviceData re-filters them on every
        /// click, so changing the range or the check boxes never needs a new upload.
        /// </summary>
        private ReadOnlyCollection<ITransfer> latestUploadedData;
        /// <summary>
        /// Final state of the last upload dialog. Only TransferFinished leads to report data;
        /// cancel and error show a stop message.
        /// </summary>
        private TransferState latestUploadState;
        /// <summary>
        /// Copy of the text boxes' normal font, restored when the range text becomes valid again or
        /// the range option is turned off.
        /// </summary>
        private readonly Font originalFont;
        /// <summary>
        /// Italic font that, together with red text, marks an invalid range entry.
        /// ValidateAndCommit detects invalid input by the red ForeColor, not by parsing again.
        /// </summary>
        private readonly Font editFont;
        /// <summary>
        /// Kept as a field so printPreview_MouseWheel can reach the preview control of the dialog
        /// currently open.
        /// </summary>
        private PrintPreviewDialog previewReportDialog;
        /// <summary>
        /// Set by GetLowerAndUpper when the range was entered as a display code ("par"/"p" prefix,
        /// or plain numbers in keypad-view configuration). It tells GetDeviceData to compare index
        /// parameters by their numeric display code instead of their index.
        /// </summary>
        private bool displayCodeSelected;
        /// <summary>
        /// True when the configuration value "KeypadView" is set. Plain numeric range text is then
        /// read as display codes, and hex index parsing is skipped.
        /// </summary>
        private bool settingValueForKeypadView;
        /// <summary>
        /// Runs the actual Print call off the UI thread after OK; its completion closes the dialog.
        /// </summary>
        private BackgroundWorker backGroundWorker = new BackgroundWorker();

        /// <summary>
        /// Gets a value indicating whether is supporting keypad or not.
        /// If atleast one of the device is supporting keypad,
        /// will show only display code parameter except option 
        /// bus telegram.
        /// </summary>
        public bool SupportKeypad { get; }

        /// <summary>
        /// Gets a value indicating whether true if selected parameter is index or not.
        /// This field is for support both value (hexvalue and index value);
        /// </summary>
        public bool IndexPar { get; set; }
        #endregion

        /// <summary>
        /// Initializes a new instance of the class.
        /// </summary>
        /// <param name="parameters">list of parameters.</param>
        /// <param name="supportedKeypadView"><value>True</value> whether selected parameters are supporting keypad view parameters only.
        /// <value>False</value> all selected parameters will be exported.</param>
        public PrintParameterListDialog(IEnumerable<IParameter> parameters, bool supportedKeypadView)
        {
            // Must run first: every following line reads or changes designer-created controls.
            this.InitializeComponent();
            // The document's report maker is what later turns the collected device data into
            // printed pages; preview and print both use this same document.
            this.printerSelectionControl.Document = new ReportDocument { ReportMaker = new ParameterListReportMaker() };
            // The OK button is not created by the designer; FormLayout builds the OK/Cancel pair
            // and returns the OK button, which is why buttonOk is wired here and not in
            // InitializeComponent.
            this.buttonOk = FormLayout.InitializeOkCancelDialog(this);
            this.buttonOk.Click += this.ButtonOkOnClick;
            // Aligns the Preview button vertically with the OK button that was just placed.
            this.buttonPreview.Top = buttonOk.Top;
            this.tracing = SystemManager.GetTracing(this);
            // DoWork prints and RunWorkerCompleted closes the form; ButtonOkOnClick starts the
            // worker only after validation and data collection succeeded.
            this.backGroundWorker.DoWork += new DoWorkEventHandler(this.backGroundWorker_DoWork);
            this.backGroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.backGroundWorker_RunWorkerCompleted);
            // No upload has happened yet, so rbDeviceSelection_CheckedChanged returns early until
            // UploadParameters records a selection.
            this.deviceSelectionUploaded = null;
            this.SupportKeypad = supportedKeypadView;
            this.Parameters = new List<IParameter>(parameters);
            // Default title for the current-group option. GetReportTitleNew swaps it for the
            // all-parameters text when a caller sets it to the generic parameter-list name.
            this.PrintTitle = this.rbCurrentGroup.Text;
            // Enables or disables the current-group option for the initial device and navigator
            // state. It also reaches DeviceManager through its getter, which triggers injection
            // before the field is read below.
            this.SetPrintCurrentGroupOption();
            // A separate Font instance is made so Dispose can free it without touching the text
            // box's own font.
            this.originalFont = new Font(this.txtFrom.Font, this.txtFrom.Font.Style);
            this.editFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Italic, GraphicsUnit.Point, ((byte)(0)));
            IConfiguration configurationService = SystemManager.GetService<IConfiguration>();
            // A missing configuration service leaves keypad-view handling off; GetValue falls back
            // to false when the key is absent.
            if (configurationService != null && configurationService.GetValue("KeypadView", false))
            {
                this.settingValueForKeypadView = true;
            }

            // With a single device, "all devices" and "selected devices" give the same list, so
            // the all-devices option is disabled.
            if (this.deviceManager.Devices.Count == 1)
            {
                this.rbAllDevices.Enabled = false;
            }
        }

        #region properties
        /// <summary>
        /// Gets or sets a value indicating whether if the parameter address and display code should be displayed along with the parameter name and parameter value.
        /// </summary>
        public bool ShowAddressAndDisplayCode { get; set; }

        /// <summary>
        /// Gets or sets the title for the the parameter list report.
        /// </summary>
        public string PrintTitle { get; set; }

        /// <summary>
        /// Gets or sets the text of the first report line.
        /// </summary>
        public string Line1 { get; set; }

        /// <summary>
        /// Gets or sets the text of the second report line.
        /// </summary>
        public string Line2 { get; set; }

        /// <summary>
        /// Gets or sets the text of the third report line.
        /// </summary>
        public string Line3 { get; set; }

        /// <summary>
        /// Gets or sets the device.
        /// </summary>
        public IDevice Device { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether true if parameter is index parameter
        /// or not.
        /// </summary>
        public bool IsIndexParameter { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether true if all parameters are selected 
        /// to export or not.
        /// </summary>
        public bool AllParamSelected { get; set; }
        #endregion

        #region private methods

        /// <summary>
        /// Enables the current-group option only when exactly one navigator element is selected and
        /// either there is one device or the selected-devices option is checked. Example: 3
        /// devices, one element selected, all-devices checked gives disabled; if current group was
        /// checked it moves to all parameters so no disabled option stays checked.
        /// </summary>
        private void SetPrintCurrentGroupOption()
        {
            INavigator navigatorService = SystemManager.GetService<INavigator>();
            // The first two clauses together cover a single device whatever the radio state, and
            // the third covers several devices with selected-devices checked. Zero selected
            // elements, or two or more, always disables the option.
            if ((this.DeviceManager.Devices.Count == 1 && navigatorService.SelectedElements.Count == 1 && !this.rbSelectedDevices.Checked)
                || (this.DeviceManager.Devices.Count == 1 && navigatorService.SelectedElements.Count == 1 && this.rbSelectedDevices.Checked)
                || (this.DeviceManager.Devices.Count > 1 && navigatorService.SelectedElements.Count == 1 && this.rbSelectedDevices.Checked))
            {
                this.rbCurrentGroup.Enabled = true;
            }
            else
            {
                // Moving the check to all parameters keeps one parameter-selection radio checked
                // after the current-group option is disabled.
                if (this.rbCurrentGroup.Checked)
                {
                    this.rbCurrentGroup.Checked = false;
                    this.rbAllParameters.Checked = true;
                }

                this.rbCurrentGroup.Enabled = false;
            }
        }
        #endregion

        #region properties
        /// <summary>
        /// Gets or sets the device manager service.
        /// </summary>
        [Unity.Dependency]
        public IDeviceManager DeviceManager
        {
            // Lazily asks the service system to inject dependencies when the field is still null,
            // because the form cannot take them through its constructor. Once set, later reads
            // return the cached service without injecting again.
            get
            {
                //// Page Constructor does not support param injection.
                //// So this property injection is required
                if (deviceManager == null)
                {
                    SystemManager.InjectServices(this);
                }

                return deviceManager;
            }

            set
            {
                deviceManager = value;
            }
        }

        /// <summary>
        /// Gets or sets the connection manager service.
        /// </summary>
        [Unity.Dependency]
        public IConnectionManager ConnectionManager
        {
            // Same lazy injection pattern as DeviceManager. CollectParameters, GetVersion and
            // GetAddressPath read the connection manager through this getter.
            get
            {
                //// Page Constructor does not support param injection.
                //// So this property injection is required
                if (connectionManager == null)
                {
                    SystemManager.InjectServices(this);
                }

                return connectionManager;
            }

            set
            {
                connectionManager = value;
            }
        }

        /// <summary>
        /// Gets or sets the description manager serivce.
        /// </summary>
        [Unity.Dependency]
        public IDescriptionManager DescriptionManager { get; set; }

        /// <summary>
        /// Gets or sets the parameter set upload service.
        /// </summary>
        [Unity.Dependency]
        public IParameterSetUpload ParameterSetUpload
        {
            // Same lazy injection pattern as the other service properties: it injects only while
            // the backing field is null.
            get
            {
                //// Page Constructor does not support param injection.
                //// So this property injection is required
                if (parameterSetUpload == null)
                {
                    SystemManager.InjectServices(this);
                }

                return parameterSetUpload;
            }

            set
            {
                parameterSetUpload = value;
            }
        }

        #endregion

        #region private methods

        /// <summary>
        /// Click Action for Ok button
        /// </summary>
        /// <param name="sender">button object</param>
        /// <param name="eventArgs">button click event args</param>
        private void ButtonOkOnClick(object sender, EventArgs eventArgs)
        {
            // Validation runs first so that CollectParameters, which may open the upload dialog,
            // never runs on invalid range input.
            if (this.ValidateAndCommit() && this.CollectParameters())
            {
                // The form is hidden rather than closed during printing;
                // backGroundWorker_RunWorkerCompleted closes it when Print returns.
                this.Visible = false;

                // Guards against a second print start while a previous run is still busy; in that
                // case the click leaves the form hidden and starts no new print.
                if (!this.backGroundWorker.IsBusy)
                {
                    this.backGroundWorker.RunWorkerAsync();
                }
            }
        }

        /// <summary>
        /// Click Action for  Preview Button
        /// </summary>
        /// <param name="sender">button object</param>
        /// <param name="e">button click event args</param>
        private void buttonPreview_Click(object sender, EventArgs e)
        {
            // Same validation and collection as OK, but the result is shown in a preview and the
            // dialog stays open for further changes.
            if (this.ValidateAndCommit() && this.CollectParameters())
            {
                this.OpenPreviewDialog();
            }
        }

        /// <summary>
        /// Range Option select on touching Textbox
        /// </summary>
        /// <param name="sender">button object</param>
        /// <param name="e">button click event args</param>
        private void rangeTextBox_Clicked(object sender, EventArgs e)
        {
            // Clicking either range text box selects the range option, so typing a range never
            // leaves another option active.
            this.rbRange.Checked = true;
        }

        /// <summary>
        /// Range option Value Changed..
        /// </summary>
        /// <param name="sender">radion button object</param>
        /// <param name="e">EventArgs event argument</param>
        private void rbRange_CheckedChanged(object sender, EventArgs e)
        {
            // Only the unchecking case is handled. Assigning empty text fires the TextChanged
            // handlers, which mark an empty box red and italic, so the color and font are reset
            // after the text is cleared and not before.
            if (!this.rbRange.Checked)
            {
                this.txtFrom.Text = this.txtTo.Text = string.Empty;
                this.txtFrom.ForeColor = this.txtTo.ForeColor = SystemColors.WindowText;
                this.txtFrom.Font = this.txtTo.Font = this.originalFont;
            }
        }

        /// <summary>
        /// Text box range key press event action...
        /// </summary>
        /// <param name="sender">text box object</param>
        /// <param name="e">key press event args</param>
        private void textBoxRange_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Letters p, a and r are let through so the "par" and "p" display-code prefixes can be
            // typed; setting Handled to false accepts the key.
            if (e.KeyChar == 'p' || e.KeyChar == 'P'
                || e.KeyChar == 'a' || e.KeyChar == 'A'
                || e.KeyChar == 'R' || e.KeyChar == 'r')
            {
                e.Handled = false;
            }
            else
            {
                // Backspace (char 8), Enter, '.' and lowercase 'x' keep the default Handled value
                // of false. Lowercase only matters because the "0x" prefix is matched
                // case-sensitively elsewhere.
                if (!(e.KeyChar == (char)8 || e.KeyChar == '\r' || e.KeyChar == '.' || e.KeyChar == 'x'))
                {
                    // Any other key is accepted only if it is a hex digit, so "0x1F" can be typed
                    // while 'g' or 'X' are swallowed.
                    e.Handled = !Uri.IsHexDigit(e.KeyChar);
                }
            }
        }

        /// <summary>
        /// Text change event of From Text Box control
        /// </summary>
        /// <param name="sender">From Text Box</param>
        /// <param name="e">Event Arguments</param>
        private void txtFrom_TextChanged(object sender, EventArgs e)
        {
            // Red italic text marks an invalid entry; ValidateAndCommit and ValidateFromTo later
            // treat a red ForeColor as invalid input. Example: "0x1G" or an empty box turn red,
            // while "P12" stays normal.
            if (!ValidateTextForHexDigits(this.txtFrom.Text))
            {
                this.txtFrom.Font = this.editFont;
                this.txtFrom.ForeColor = Color.Red;
            }
            else
            {
                this.txtFrom.ForeColor = SystemColors.WindowText;
                this.txtFrom.Font = this.originalFont;
            }
        }

        /// <summary>
        /// Text change event of To text box control
        /// </summary>
        /// <param name="sender">To text Box Control</param>
        /// <param name="e">Event arguments</param>
        private void txtTo_TextChanged(object sender, EventArgs e)
        {
            // Mirrors txtFrom_TextChanged for the upper bound, with the same red/italic marking
            // that ValidateAndCommit later checks.
            if (!ValidateTextForHexDigits(this.txtTo.Text))
            {
                this.txtTo.Font = this.editFont;
                this.txtTo.ForeColor = Color.Red;
            }
            else
            {
                this.txtTo.ForeColor = SystemColors.WindowText;
                this.txtTo.Font = this.originalFont;
            }
        }

        /// <summary>
        /// Mouse wheel event action
        /// </summary>
        /// <param name="sender">preview reports dialog object</param>
        /// <param name="e">Mouse Event Args</param>
        private void printPreview_MouseWheel(object sender, MouseEventArgs e)
        {
            // Scrolling up moves back one page but not below page 0; scrolling down moves forward
            // one page.
            if (e.Delta > 0 && this.previewReportDialog.PrintPreviewControl.StartPage > 0)
            {
                this.previewReportDialog.PrintPreviewControl.StartPage--;
            }
            else if (e.Delta < 0)
            {
                this.previewReportDialog.PrintPreviewControl.StartPage++;
            }
        }

        /// <summary>
        /// Background worker occurs when background operation is canceled, 
        /// has completed with error or when completed successfully.
        /// </summary>
        /// <param name="sender">background worker object</param>
        /// <param name="e">Run Worker Completed Event Args</param>
        private void backGroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs on the UI thread once Print has finished or failed, ending the dialog that OK
            // had only hidden.
            this.Close();
        }

        /// <summary>
        /// Background Worker spects the run of a background operation.
        /// </summary>
        /// <param name="sender">background worker object</param>
        /// <param name="e">DoWork Event Args</param>
        private void backGroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // The worker thread does not inherit the UI thread's UI culture, so it is set here to
            // make localized report text use the application language.
            Thread.CurrentThread.CurrentUICulture = CultureSettings.Language;
            // Printing uses whatever PrintDialogProperties CollectParameters filled just before
            // the worker started.
            this.printerSelectionControl.Document.Print();
        }
       
        /// <summary>
        /// Radion button value change action 
        /// </summary>
        /// <param name="sender">radio button object</param>
        /// <param name="e">event arguments</param>
        private void rbDeviceSelection_CheckedChanged(object sender, EventArgs e)
        {
            // Switching between all and selected devices changes which devices count, so the
            // current-group option is re-evaluated first. Both radio buttons have this handler, so
            // one switch runs it twice.
            this.SetPrintCurrentGroupOption();

            // Before the first finished upload there is no cached data to keep or drop.
            if (!this.deviceSelectionUploaded.HasValue)
            {
                return;
            }

            // The cache stays usable only while the device selection equals the one used for the
            // last upload. Example: upload with Selected, switch to All gives false and the next
            // click uploads again; switching back to Selected gives true and reuses the old data.
            if ((this.rbAllDevices.Checked && (this.deviceSelectionUploaded.Value) == DeviceSelection.All)
                || (this.rbSelectedDevices.Checked && this.deviceSelectionUploaded.Value == DeviceSelection.Selected))
            {
                this.isParameterSetUploaded = true;
            }
            else
            {
                this.isParameterSetUploaded = false;
            }
        }

        /// <summary>
        /// Gets Devices to be considered for print paramter list.
        /// </summary>
        /// <returns>List of devices</returns>
        private List<IDevice> GetListOfDevices()
        {
            // Null entries are skipped in both modes. When neither device radio is checked the
            // list stays empty.
            List<IDevice> devices = new List<IDevice>();
            INavigator navigatorService = SystemManager.GetService<INavigator>();
            if (this.rbAllDevices.Checked)
            {
                foreach (IDevice device in this.DeviceManager.Devices)
                {
                    if (device != null)
                    {
                        devices.Add(device);
                    }
                }
            }
            else if (this.rbSelectedDevices.Checked)
            {
                // An explicitly assigned Device takes precedence over the navigator selection, so
                // callers printing one device ignore what the navigator has selected.
                if (this.Device != null)
                {
                    devices.Add(this.Device);
                }
                else
                {
                    foreach (IDevice device in navigatorService.SelectedDevices)
                    {
                        if (device != null)
                        {
                            devices.Add(device);
                        }
                    }
                }
            }

            return devices;
        }
         
        /// <summary>
        /// Check whether a device supports/enable keypad view
        /// </summary>
        /// <param name="device">Device whose keypad view to be checked</param>
        /// <returns>true, if device supports keypad view; otherwise false.</returns>
        public bool DeviceSupportKeypad(IDevice device)
        {
            // Keypad support is decided per device by its function strategy; devices without an
            // IParameterListExtension strategy count as not supporting it.
            IParameterListExtension exportPrint = SystemManager.FunctionStrategyManager.GetFunctionStrategy<IParameterListExtension>(device);
            if (exportPrint != null && exportPrint.IsSupportKeypad)
            {
                return true;
            }

            return false;
        }
        /// <summary>
        /// Make a List of Uploaded Data ready for the Print Parameter List...
        /// </summary>
        /// <param name="transfers">parameter set upload parameter value..</param>
        /// <returns>List of device data</returns>
        private List<DeviceData> GetDeviceData(ReadOnlyCollection<ITransfer> transfers)
        {
            // Builds the report data for online devices from uploaded transfers. It returns null
            // when no device ended up with any parameter, and UploadParameters then shows a
            // no-parameters message.
            List<DeviceData> deviceDataList = new List<DeviceData>();
            // Set to false as soon as any device has at least one value, so devices with nothing
            // selected are omitted but do not make the whole result null.
            bool parameterListIsEmpty = true;
            // Any exception is traced and ends the loop; devices already added are still returned
            // if any of them had rows.
            try
            {
                foreach (ITransfer transferItem in transfers)
                {
                    IDevice device = transferItem.Device;
                    // Each transfer is expected to carry uploaded parameter values; the selection
                    // below reads uploadedParameter.ParameterValues directly.
                    IParameterSetUploadTransfer uploadedParameter = transferItem as IParameterSetUploadTransfer;
                    List<IParameterValue> paramValues = new List<IParameterValue>();

                    if (this.rbAllParameters.Checked)
                    {
                        foreach (IParameterValue value in uploadedParameter.ParameterValues)
                        {
                            paramValues.Add(value);
                        }
                    }
                    else
                    {
                        if (this.rbRange.Checked)
                        {
                            // GetLowerAndUpper also sets displayCodeSelected from the range text,
                            // and the index branch below reads that flag. Example: "0x10" to
                            // "0x1F" gives 16..31 compared against CodeId.Code or IndexId.Index.
                            int lower = 0;
                            int upper = 0;
                            this.GetLowerAndUpper(out lower, out upper);
                            foreach (IParameterValue value in uploadedParameter.ParameterValues)
                            {
                                // Code parameters are always compared by their numeric code,
                                // whatever prefix the range was typed with.
                                if (value.Parameter.Id is CodeId)
                                {
                                    if ((value.Parameter.Id as CodeId).Code >= lower && (value.Parameter.Id as CodeId).Code <= upper)
                                    {
                                        paramValues.Add(value);
                                    }
                                }
                                else if (value.Parameter.Id is IndexId)
                                {
                                    // With a display-code range, index parameters are matched only
                                    // when the dialog supports keypad view; otherwise no index
                                    // parameter is added for that range.
                                    if (this.displayCodeSelected)
                                    {
                                        if (this.SupportKeypad)
                                        {
                                            string displayCode = string.Empty;
                                            IIndexParameter p = value.Parameter as IIndexParameter;
                                            if (p != null && p.DisplayCode != null)
                                            {
                                                displayCode = p.DisplayCode;
                                                // Strips the leading "par" (any case) or else just
                                                // the first character. Example: "par045:1" becomes
                                                // "045:1" and "P123" becomes "123".
                                                displayCode = displayCode.Substring(displayCode.StartsWith("par", StringComparison.OrdinalIgnoreCase) ? 3 : 1);
                                            }

                                            if (!string.IsNullOrEmpty(displayCode))
                                            {
                                                // Keeps only the part before the first ':'. Example:
                                                // "045:1" becomes "045", which converts to 45 and is
                                                // checked against lower and upper.
                                                displayCode = displayCode.Split(new Char[] { ':' }, 2)[0];
                                                // A remainder that is not a number makes
                                                // Convert.ToInt32 throw; the method-level catch
                                                // traces it and stops processing the remaining
                                                // transfers.
                                                int dispCode = Convert.ToInt32(displayCode);
                                                if (dispCode >= lower && dispCode <= upper)
                                                {
                                                    paramValues.Add(value);
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        if ((value.Parameter.Id as IndexId).Index >= lower && (value.Parameter.Id as IndexId).Index <= upper)
                                        {
                                            paramValues.Add(value);
                                        }
                                    }
                                }
                            }
                        }
                        else if (this.rbCurrentGroup.Checked)
                        {
                            // Keeps only values whose parameter is in the list given to the
                            // constructor, the parameters of the current navigator group.
                            foreach (var item in uploadedParameter.ParameterValues.Where(t => this.Parameters.Contains(t.Parameter)))
                            {
                                paramValues.Add(item as IParameterValue);
                            }
                        }
                    }

                    // The settings filter runs after the selection, so it narrows whichever option
                    // was chosen; e.g. a range of 10 values with 3 settings leaves 3.
                    if (this.cbSettings.Checked)
                    {
                        var result = paramValues.Where(t => t.Parameter.Attributes.IsSetting());
                        paramValues = new List<IParameterValue>();
                        foreach (var item in result)
                        {
                            paramValues.Add(item as IParameterValue);
                        }
                    }

                    // Keeps values whose Compare against the parameter's default value is
                    // non-zero. When both check boxes are set, only settings that differ from the
                    // default remain.
                    if (this.cbDifferntFactory.Checked)
                    {
                        var result = paramValues.Where(t => t.Compare(t.Parameter.DefaultValue) != 0);
                        paramValues = new List<IParameterValue>();
                        foreach (var item in result)
                        {
                            paramValues.Add(item as IParameterValue);
                        }
                    }

                    DataTable datatable = new DataTable();
                    datatable.Locale = CultureInfo.InvariantCulture;
                    // Address and display-code columns are used only when requested and the device
                    // supports keypad. Otherwise the columns follow the whole uploaded set:
                    // Code/SubCode if any uploaded parameter is a code parameter, else
                    // Index/SubIndex.
                    if (this.ShowAddressAndDisplayCode && this.DeviceSupportKeypad(device))
                    {
                        datatable.Columns.Add("Address", typeof(string));
                        datatable.Columns.Add("DisplayCode", typeof(string));
                    }
                    else if (uploadedParameter.ParameterValues.OfType<IParameterValue>().Any(param => param.Parameter is ICodeParameter))
                    {
                        datatable.Columns.Add("Code", typeof(string));
                        datatable.Columns.Add("SubCode", typeof(int));
                    }
                    else
                    {
                        datatable.Columns.Add("Index", typeof(string));
                        datatable.Columns.Add("SubIndex", typeof(int));
                    }

                    // Every table ends with the same three columns, so each row array below holds
                    // five values in column order.
                    datatable.Columns.Add("Name", typeof(string));
                    datatable.Columns.Add("Value", typeof(string));
                    datatable.Columns.Add("Unit", typeof(string));

                    // A device whose filtered list is empty gets no table and is left out of the
                    // report.
                    if (paramValues.Count != 0)
                    {
                        parameterListIsEmpty = false;
                        foreach (IParameterValue paramVal in paramValues)
                        {
                            string displayData = string.Empty;
                            int displaySubData = 0;
                            // In address/display-code mode, index parameters show their full
                            // IdString and display code; code parameters show the IdString cut at
                            // its last ':' plus the sub-code. Parameters of any other kind add no
                            // row.
                            if (this.ShowAddressAndDisplayCode)
                            {
                                IIndexParameter indexparameter = null;
                                if (paramVal.Parameter is IIndexParameter)
                                {
                                    indexparameter = (IIndexParameter)paramVal.Parameter;
                                }

                                if (indexparameter != null)
                                {
                                    datatable.Rows.Add(
                                        new object[]
                                        { indexparameter.Id.IdString, indexparameter.DisplayCode, paramVal.Parameter.DisplayName, paramVal.ValueText, paramVal.Parameter.Unit });
                                }
                                else if (paramVal.Parameter.Id is CodeId)
                                {
                                    displayData = (paramVal.Parameter.Id as CodeId).IdString;
                                    displaySubData = (paramVal.Parameter.Id as CodeId).SubCode;
                                    datatable.Rows.Add(
                                        new object[]
                                        {
                                            displayData.Substring(0, displayData.LastIndexOf(":", StringComparison.CurrentCulture)),
                                            displaySubData,
                                            paramVal.Parameter.DisplayName,
                                            paramVal.ValueText,
                                            paramVal.Parameter.Unit
                                        });
                                }
                            }
                            else
                            {
                                // Both id kinds are split the same way: the IdString is cut at its
                                // last ':' and the sub-code or sub-index goes into the second
                                // column. Example: an IdString "123:4" becomes "123".
                                if (paramVal.Parameter.Id is CodeId)
                                {
                                    displayData = (paramVal.Parameter.Id as CodeId).IdString;
                                    displaySubData = (paramVal.Parameter.Id as CodeId).SubCode;
                                }
                                else if (paramVal.Parameter.Id is IndexId)
                                {
                                    displayData = (paramVal.Parameter.Id as IndexId).IdString;
                                    displaySubData = (paramVal.Parameter.Id as IndexId).SubIndex;
                                }

                                // An IdString without ':' makes LastIndexOf return -1, and
                                // Substring then throws; the method's catch traces it and stops
                                // further devices.
                                datatable.Rows.Add(
                                    new object[]
                                    { 
                                        displayData.Substring(0, displayData.LastIndexOf(":", StringComparison.CurrentCulture)),
                                        displaySubData, paramVal.Parameter.DisplayName, paramVal.ValueText, paramVal.Parameter.Unit 
                                    });
                            }
                        }

                        // Name, type, version and address path are looked up per device, so each
                        // report section carries its own header data.
                        deviceDataList.Add(
                            new DeviceData
                            {
                                Name = this.GetDeviceName(transferItem.Device),
                                Type = this.GetType(transferItem.Device),
                                Version = this.GetVersion(transferItem.Device),
                                ParameterList = new DataView(datatable),
                                AddressPath = this.GetAddressPath(transferItem.Device)
                            });
                    }
                }
            }
            catch (Exception e)
            {
                // Errors are traced rather than shown; the caller only sees a partial list or
                // null.
                this.tracing.Exception(e);
            }

            // Null, not an empty list, signals that nothing at all was selected, which
            // UploadParameters turns into a message.
            if (parameterListIsEmpty)
            {
                return null;
            }
            else
            {
                return deviceDataList;
            }
        }

        /// <summary>
        /// Make a List of Uploaded Data ready for the Print Parameter List...
        /// </summary>
        /// <param name="devices">parameter set upload parameter value..</param>
        /// <returns>List of device data</returns>
        private List<DeviceData> GetDeviceData(ICollection<IDevice> devices)
        {
            // Builds the report data for offline devices by reading each device's parameters
            // through the parameter manager. The selection and filter steps match the transfer
            // overload, but results with HasError are dropped in every mode.
            List<DeviceData> deviceDataList = new List<DeviceData>();
            bool parameterListIsEmpty = true;
            IParameterManager paramMgr = SystemManager.GetService<IParameterManager>();
            try
            {
                foreach (var device in devices)
                {
                    // Every parameter the parameter manager knows for the device is read in one
                    // call; the selection below then filters the results.
                    ReadOnlyCollection<IParameter> parameters = paramMgr.GetParameters(device);
                    ReadOnlyCollection<IParameterResult> results = paramMgr.Read(
                        parameters, ParameterValueDataSource.OnlineDevice);
                    List<IParameterValue> paramValues = new List<IParameterValue>(results.Count);
                    
                    // Only error-free results contribute values, so a failed read leaves that
                    // parameter out instead of printing an empty value.
                    if (this.rbAllParameters.Checked)
                    {
                        foreach (IParameterResult result in results)
                        {
                            if (!result.HasError)
                            {
                                paramValues.Add(result.ParameterValue);
                            }
                        }
                    }
                    else
                    {
                        if (this.rbRange.Checked)
                        {
                            int lower;
                            int upper;
                            this.GetLowerAndUpper(out lower, out upper);
                            foreach (IParameterResult result in results)
                            {
                                if (!result.HasError)
                                {
                                    if (result.Parameter.Id is CodeId)
                                    {
                                        if ((result.Parameter.Id as CodeId).Code >= lower && (result.Parameter.Id as CodeId).Code <= upper)
                                        {
                                            paramValues.Add(result.ParameterValue);
                                        }
                                    }
                                    else if (result.Parameter.Id is IndexId)
                                    {
                                        // Same display-code matching as the upload overload: the
                                        // "par" or first character is stripped, the part before
                                        // ':' is converted and compared, and without keypad
                                        // support no index parameter matches.
                                        if (this.displayCodeSelected)
                                        {
                                            if (this.SupportKeypad)
                                            {
                                                string displayCode = string.Empty;
                                                IIndexParameter p = result.Parameter as IIndexParameter;
                                                if (p != null && p.DisplayCode != null)
                                                {
                                                    displayCode = p.DisplayCode;
                                                    displayCode = displayCode.Substring(displayCode.StartsWith("par", StringComparison.OrdinalIgnoreCase) ? 3 : 1);
                                                }
                                                else
                                                {
                                                    displayCode = string.Empty;
                                                }
                                                if (!string.IsNullOrEmpty(displayCode))
                                                {
                                                    displayCode = displayCode.Split(new Char[] { ':' }, 2)[0];
                                                    int dispCode = Convert.ToInt32(displayCode);
                                                    if (dispCode >= lower && dispCode <= upper)
                                                    {
                                                        paramValues.Add(result.ParameterValue);
                                                    }
                                                }
                                            }
                                        }
                                        else if ((result.Parameter.Id as IndexId).Index >= lower && (result.Parameter.Id as IndexId).Index <= upper)
                                        {
                                            paramValues.Add(result.ParameterValue);
                                        }
                                    }
                                }
                            }
                        }
                        else if (this.rbCurrentGroup.Checked)
                        {
                            // Current-group matching combines the error check with membership in
                            // the constructor's parameter list.
                            foreach (IParameterResult result in results)
                            {
                                if (!result.HasError && this.Parameters.Contains(result.Parameter))
                                {
                                    paramValues.Add(result.ParameterValue);
                                }
                            }
                        }
                    }

                    if (this.cbSettings.Checked)
                    {
                        var result = paramValues.Where(t => t.Parameter.Attributes.IsSetting());
                        paramValues = new List<IParameterValue>();
                        foreach (var item in result)
                        {
                            paramValues.Add(item);
                        }
                    }

                    if (this.cbDifferntFactory.Checked)
                    {
                        var result = paramValues.Where(t => t.Compare(t.Parameter.DefaultValue) != 0);
                        paramValues = new List<IParameterValue>();
                        foreach (var item in result)
                        {
                            paramValues.Add(item);
                        }
                    }

                    DataTable datatable = new DataTable();
                    datatable.Locale = CultureInfo.InvariantCulture;
                    // Unlike the upload overload, address and display-code columns here do not
                    // depend on keypad support, and the code/index choice looks only at the
                    // filtered values.
                    if (this.ShowAddressAndDisplayCode)
                    {
                        datatable.Columns.Add("Address", typeof(string));
                        datatable.Columns.Add("DisplayCode", typeof(string));
                    }
                    else if (paramValues.Any(param => param.Parameter is ICodeParameter))
                    {
                        datatable.Columns.Add("Code", typeof(string));
                        datatable.Columns.Add("SubCode", typeof(int));
                    }
                    else
                    {
                        datatable.Columns.Add("Index", typeof(string));
                        datatable.Columns.Add("SubIndex", typeof(int));
                    }

                    datatable.Columns.Add("Name", typeof(string));
                    datatable.Columns.Add("Value", typeof(string));
                    datatable.Columns.Add("Unit", typeof(string));

                    if (paramValues.Count != 0)
                    {
                        parameterListIsEmpty = false;
                        foreach (IParameterValue paramVal in paramValues)
                        {
                            string displayData = string.Empty;
                            int displaySubData = 0;
                            if (this.ShowAddressAndDisplayCode)
                            {
                                IIndexParameter indexparameter = paramVal.Parameter as IIndexParameter;
                                if (indexparameter != null)
                                {
                                    datatable.Rows.Add(new object[] { indexparameter.Id.IdString, indexparameter.DisplayCode, paramVal.Parameter.DisplayName, paramVal.ValueText, paramVal.Parameter.Unit });
                                }
                                else if (paramVal.Parameter.Id is CodeId)
                                {
                                    displayData = (paramVal.Parameter.Id as CodeId).IdString;
                                    displaySubData = (paramVal.Parameter.Id as CodeId).SubCode;
                                    datatable.Rows.Add(new object[] { displayData.Substring(0, displayData.LastIndexOf(":", StringComparison.CurrentCulture)), displaySubData, paramVal.Parameter.DisplayName, paramVal.ValueText, paramVal.Parameter.Unit });
                                }
                            }
                            else
                            {
                                if (paramVal.Parameter.Id is CodeId)
                                {
                                    displayData = (paramVal.Parameter.Id as CodeId).IdString;
                                    displaySubData = (paramVal.Parameter.Id as CodeId).SubCode;
                                }
                                else if (paramVal.Parameter.Id is IndexId)
                                {
                                    displayData = (paramVal.Parameter.Id as IndexId).IdString;
                                    displaySubData = (paramVal.Parameter.Id as IndexId).SubIndex;
                                }

                                datatable.Rows.Add(
                                    new object[]
                                    { 
                                        displayData.Substring(0, displayData.LastIndexOf(":", StringComparison.CurrentCulture)), 
                                        displaySubData, paramVal.Parameter.DisplayName, paramVal.ValueText, paramVal.Parameter.Unit 
                                    });
                            }
                        }

                        // Offline devices get the localized offline text as address path instead
                        // of a connection path.
                        deviceDataList.Add(
                            new DeviceData
                            {
                                Name = this.GetDeviceName(device),
                                Type = this.GetType(device),
                                Version = this.GetVersion(device),
                                ParameterList = new DataView(datatable),
                                AddressPath = Resources.Offline
                            });
                    }
                }
            }
            catch (Exception e)
            {
                this.tracing.Exception(e);
            }

            // Null when no offline device produced any row; CollectParameters then adds nothing
            // from this overload.
            if (parameterListIsEmpty)
            {
                return null;
            }
            else
            {
                return deviceDataList;
            }
        }

        /// <summary>
        /// Gets Lower and Upper range values..
        /// </summary>
        /// <param name="lower">lower range value</param>
        /// <param name="upper">upper range value</param>
        private void GetLowerAndUpper(out int lower, out int upper)
        {
            string from = this.txtFrom.Text;
            string to = this.txtTo.Text;
            // Reset first so a previous display-code range does not affect a new hex or index
            // range.
            this.displayCodeSelected = false;
            // Both texts must share the prefix; mixed prefixes were already rejected by
            // ValidateAndCommit and fall through to later branches here.
            if (from.StartsWith("0x", StringComparison.Ordinal) && to.StartsWith("0x", StringComparison.Ordinal))
            {
                from = from.Remove(0, 2);
                to = to.Remove(0, 2);
                CultureInfo invariant = CultureInfo.InvariantCulture;
                // Parse failure falls back to 0 for the lower and 0xFFFF for the upper bound.
                // Example: "0x10" and "0x1F" give 16 and 31.
                lower = int.TryParse(from, System.Globalization.NumberStyles.HexNumber, invariant, out lower) ? lower : 0;
                upper = int.TryParse(to, System.Globalization.NumberStyles.HexNumber, invariant, out upper) ? upper : 0xFFFF;
            }
            else if (from.StartsWith("par", StringComparison.OrdinalIgnoreCase) && to.StartsWith("par", StringComparison.OrdinalIgnoreCase))
            {
                // "par" is tested before "p" because every "par" text also starts with "p".
                // Example: "par5" and "par20" give 5 and 20 with displayCodeSelected set.
                this.displayCodeSelected = true;
                from = from.Remove(0, 3);
                to = to.Remove(0, 3);
                lower = int.TryParse(from, out lower) ? lower : 0;
                upper = int.TryParse(to, out upper) ? upper : int.MaxValue;
            }
            else if (from.StartsWith("p", StringComparison.OrdinalIgnoreCase) && to.StartsWith("p", StringComparison.OrdinalIgnoreCase))
            {
                // Single-letter prefix form of the display code. Example: "P100" and "P200" give
                // 100 and 200; an unparsable upper bound becomes int.MaxValue.
                this.displayCodeSelected = true;
                from = from.Remove(0, 1);
                to = to.Remove(0, 1);
                lower = int.TryParse(from, out lower) ? lower : 0;
                upper = int.TryParse(to, out upper) ? upper : int.MaxValue;
            }
            else if (this.IndexPar && !this.settingValueForKeypadView)
            {
                // Index parameters outside keypad view are typed in hex without "0x". Example:
                // "1A" and "2F" give 26 and 47; parse failures fall back to 0 and 0xFFFF.
                CultureInfo invariant = CultureInfo.InvariantCulture;
                lower = int.TryParse(from, System.Globalization.NumberStyles.HexNumber, invariant, out lower) ? lower : 0;
                upper = int.TryParse(to, System.Globalization.NumberStyles.HexNumber, invariant, out upper) ? upper : 0xFFFF;
            }
            else
            {
                // Plain decimal: empty or unparsable text means an open bound. Example: "" and
                // "50" give 0..50, and "10" and "" give 10..int.MaxValue.
                lower = string.IsNullOrEmpty(from) ? 0 : int.TryParse(from, out lower) ? lower : 0;
                upper = string.IsNullOrEmpty(to) ? int.MaxValue : int.TryParse(to, out upper) ? upper : int.MaxValue;
                // In keypad-view configuration plain numbers are read as display codes, so
                // GetDeviceData compares index parameters by display code.
                if (this.settingValueForKeypadView)
                {
                    this.displayCodeSelected = true;
                }
            }
        }

        /// <summary>
        /// Gets the Device Name..
        /// </summary>
        /// <param name="device">device object</param>
        /// <returns>returns device name</returns>
        private string GetDeviceName(IDevice device)
        {
            // DisplayName is the fallback if the device manager's lookup throws; the exception is
            // traced, not shown.
            string deviceName = device.DisplayName;
            try
            {
                deviceName = this.DeviceManager.GetDeviceName(device);
            }
            catch (Exception e)
            {
                this.tracing.Exception(e);
            }

            return deviceName;
        }

        /// <summary>
        /// Gets the Product Name..
        /// </summary>
        /// <param name="device">device object</param>
        /// <returns>returns product name</returns>
        private string GetType(IDevice device)
        {
            // "?" stands in for the product name when the device has no description.
            IDeviceDescription devDescription = this.DescriptionManager.GetDescription(device);
            string typeName = "?";
            if (devDescription != null)
            {
                typeName = devDescription.ProductName;
            }

            return typeName;
        }

        /// <summary>
        /// Gets the Version..
        /// </summary>
        /// <param name="device">device object</param>
        /// <returns>returns version</returns>
        private string GetVersion(IDevice device)
        {
            // The version is chosen in order of preference: the description's identity version,
            // replaced by the online software version when identification has one, otherwise by
            // the firmware version read from the device if it is newer than the description
            // version.
            IDeviceDescription devDescription = this.DescriptionManager.GetDescription(device);
            Version version = null;
            if (devDescription != null)
            {
                version = devDescription.Identity.Version;
            }

            // An online identification result wins outright and skips the firmware read.
            IIdentificationResult result = this.ConnectionManager.GetIdentificationResult(device);
            if (result != null && result.OnlineSoftwareVersion != null)
            {
                version = result.OnlineSoftwareVersion;
            }
            else
            {
                // Without an identification result, a device strategy may read the firmware
                // version straight from the device; the read is only used when it succeeds.
                var identificationValueReader = SystemManager.FunctionStrategyManager.GetFunctionStrategy<IIdentificationObjectsFunctionExtension>(device);
                if (identificationValueReader != null)
                {
                    var firmwareVersion = identificationValueReader.ReadFirmwareVersion(ParameterValueDataSource.OnlineDevice);
                    if (firmwareVersion != null && !firmwareVersion.HasError)
                    {
                        // The firmware version replaces the description version only if it is
                        // greater, or if there was none. Example: description 1.2 and firmware 1.3
                        // give 1.3; firmware 1.1 keeps 1.2.
                        if (version == null || (firmwareVersion.ResultObject > version))
                        {
                            version = firmwareVersion.ResultObject;
                        }
                    }
                }
            }

            // Some devices format their version for display through a strategy; it is used only
            // when there is a version, a strategy and an encoded device type.
            IGetVersionForInfoPanelExtension getVersion =  SystemManager.FunctionStrategyManager.GetFunctionStrategy<IGetVersionForInfoPanelExtension>(device);
            
            if (version != null && getVersion != null && devDescription != null)
            {
                if (devDescription.Identity != null && devDescription.Identity.EncodedType != null)
                {
                    return getVersion.GetVersionForInfoPanel(devDescription.Identity.EncodedType, version);
                }
            }
            
            // Plain Version.ToString is the fallback; no version at all yields an empty string.
            if (version != null)
            {
                return version.ToString();
            }
            
            return string.Empty;
        }

        /// <summary>
        /// Gets the Report Title
        /// </summary>
        /// <returns>Report title</returns>
        private string GetReportTitle()
        {
            // Builds the report title from the selected option; the order of the checks decides
            // which one wins when several controls are checked.
            string reportTitle = string.Empty;
            if (this.rbAllParameters.Checked)
            {
                reportTitle = this.rbAllParameters.Text;
            }
            else if (this.rbRange.Checked)
            {
                int lower = 0;
                int upper = 0;
                this.GetLowerAndUpper(out lower, out upper);
                // GetLowerAndUpper is called again here only to get the parsed bounds; it also
                // resets displayCodeSelected from the same text, so the flag does not change.
                if (this.txtFrom.Text.StartsWith("0x", StringComparison.Ordinal) && this.txtTo.Text.StartsWith("0x", StringComparison.Ordinal))
                {
                    // The bounds are already formatted as four-digit hex strings, and the X4
                    // specifier has no effect on a string argument. Example: 16 and 31 give "...
                    // 0x0010 ... 0x001F".
                    reportTitle = string.Format(CultureInfo.InvariantCulture, Resources.Parameters + " {0} 0x{1:X4} {2} 0x{3:X4}", this.lblFrom.Text, lower.ToString("X4", CultureInfo.InvariantCulture), this.lblTo.Text, upper.ToString("X4", CultureInfo.InvariantCulture));
                }
                else if (this.IndexPar && !this.settingValueForKeypadView)
                {
                    // Index ranges echo the typed text unchanged, e.g. "1A" and "2F", because they
                    // were entered in hex without a prefix.
                    reportTitle = string.Format(CultureInfo.InvariantCulture, Resources.Parameters + " {0} {1} {2} {3}", this.lblFrom.Text, this.txtFrom.Text, this.lblTo.Text, this.txtTo.Text);
                }
                else
                {
                    // Decimal and display-code ranges show the parsed numbers, so "P5" to "P20"
                    // appears as 5 and 20 without the prefix.
                    reportTitle = string.Format(CultureInfo.InvariantCulture, Resources.Parameters + " {0} {1} {2} {3}", this.lblFrom.Text, lower.ToString(CultureInfo.InvariantCulture), this.lblTo.Text, upper.ToString(CultureInfo.InvariantCulture));
                }
            }
            else if (this.cbSettings.Checked)
            {
                // Reached only when neither all-parameters nor range is checked; with current
                // group and the settings box both checked, the settings text wins over PrintTitle.
                reportTitle = this.cbSettings.Text;
            }
            else if (this.rbCurrentGroup.Checked)
            {
                reportTitle = this.PrintTitle;
            }
            else
            {
                // Last fallback when no parameter option matched: the text of the
                // differs-from-default box.
                reportTitle = this.cbDifferntFactory.Text;
            }
            return reportTitle;
        }

        /// <summary>
        /// Forms the Report Title
        /// </summary>
        /// <returns>Title for the report</returns>
        private string GetReportTitleNew()
        {
            // Builds the second report line. Unlike GetReportTitle it ignores both filter check
            // boxes and returns an empty string when no parameter option is checked.
            string reportTitle = string.Empty;
            if (this.rbAllParameters.Checked)
            {
                reportTitle = this.rbAllParameters.Text;
            }
            else if (this.rbRange.Checked)
            {
                int lower = 0;
                int upper = 0;
                this.GetLowerAndUpper(out lower, out upper);
                if (this.txtFrom.Text.StartsWith("0x", StringComparison.Ordinal) && this.txtTo.Text.StartsWith("0x", StringComparison.Ordinal))
                {
                    reportTitle = string.Format(CultureInfo.InvariantCulture, Resources.Parameters + " {0} 0x{1:X4} {2} 0x{3:X4}", this.lblFrom.Text, lower.ToString("X4", CultureInfo.InvariantCulture), this.lblTo.Text, upper.ToString("X4", CultureInfo.InvariantCulture));
                }
                else if (this.IndexPar && !this.settingValueForKeypadView)
                {
                    reportTitle = string.Format(CultureInfo.InvariantCulture, Resources.Parameters + " {0} {1} {2} {3}", this.lblFrom.Text, this.txtFrom.Text, this.lblTo.Text, this.txtTo.Text);
                }
                else
                {
                    reportTitle = string.Format(CultureInfo.InvariantCulture, Resources.Parameters + " {0} {1} {2} {3}", this.lblFrom.Text, lower.ToString(CultureInfo.InvariantCulture), this.lblTo.Text, upper.ToString(CultureInfo.InvariantCulture));
                }
            }
            else if (this.rbCurrentGroup.Checked)
            {
                //// Name of Default groups changed. Show Parameter Selection 
                //// instead of Parameter List
                if (this.PrintTitle.Equals(Resources.ParameterList, StringComparison.CurrentCulture))
                {
                    // When the caller's title equals the generic parameter-list name, the
                    // all-parameters text is shown instead.
                    reportTitle = this.rbAllParameters.Text;
                }
                else
                {
                    reportTitle = this.PrintTitle;
                }
            }
            return reportTitle;
        }

        /// <summary>
        /// Gets Report Title for Line 3
        /// </summary>
        /// <param name="keypadSupport">bool value</param>
        /// <returns>the Title for the Report</returns>
        private string GetLine3Text(bool keypadSupport)
        {
            string reportTitle = string.Empty;
            // Both filters together always give the multiple-filters text, whatever parameter
            // option is checked.
            if (this.cbDifferntFactory.Checked && this.cbSettings.Checked)
            {
                reportTitle = Resources.MultipleFilters;
            }
            else if (this.rbRange.Checked == true || this.rbAllParameters.Checked == true)
            {
                // With all parameters or a range, a single active filter names itself.
                if (this.cbSettings.Checked && !this.cbDifferntFactory.Checked)
                {
                    reportTitle = this.cbSettings.Text;
                }
                else if (this.cbDifferntFactory.Checked && !this.cbSettings.Checked)
                {
                    reportTitle = this.cbDifferntFactory.Text;
                }
                else if (!this.cbDifferntFactory.Checked && !this.cbSettings.Checked)
                {
                    //// both factory and setting not checked, 
                    //// show visible keypad
                    if (keypadSupport)
                    {
                       // With no filter and keypad support, the line says that only keypad-visible
                       // parameters are listed; without keypad support it stays empty.
                       return Resources.VisibleKeypad;
                    }

                    return reportTitle;
                }
            }
            else if (this.rbCurrentGroup.Checked)
            {
                // For the current group without the all-selected flag, the differs filter alone
                // already yields the multiple-filters text, because the group is itself treated as
                // one filter.
                if (!this.AllParamSelected && this.cbDifferntFactory.Checked)
                {
                    reportTitle = Resources.MultipleFilters;
                }
                else if (!this.AllParamSelected && this.cbSettings.Checked)
                {
                    reportTitle = this.cbSettings.Text;
                }
                else if (this.AllParamSelected)
                {
                    // With every group parameter selected, a single filter names itself, settings
                    // first; with no filter the caller's Line3 is used.
                    if (this.cbSettings.Checked)
                    {
                        reportTitle = this.cbSettings.Text;
                    }
                    else if (this.cbDifferntFactory.Checked)
                    {
                        reportTitle = this.cbDifferntFactory.Text;
                    }
                    else
                    {
                        reportTitle = this.Line3;
                    }
                }
                else 
                {
                    reportTitle = this.Line3;
                }
            }
            else
            {
                // No parameter option checked: the caller's Line3 is used unchanged.
                reportTitle = this.Line3;
            }

            return reportTitle;
        }

        /// <summary>
        /// Gets the address Path for the report
        /// </summary>
        /// <param name="device">device</param>
        /// <returns>string the address path</returns>
        private string GetAddressPath(IDevice device)
        {
            // Devices with no connection get an empty address path.
            string addressPath = string.Empty;
            IConnection connection = this.ConnectionManager.GetConnection(device);
            if (connection != null)
            {
                addressPath = this.ConnectionManager.GetDisplayAddressPath(connection);
            }

            return addressPath;
        }

        /// <summary>
        /// Collect the List of both the offline and online parameter to display as report
        /// </summary>
        /// <returns>true if collected list of parameter</returns>
        private bool CollectParameters()
        {
            // Devices in any connection state other than Online or Offline are left out of both
            // lists and do not appear in the report.
            this.devices = GetListOfDevices();
            var onlineDevices = new List<IDevice>(devices.Count);
            var offlineDevices = new List<IDevice>(devices.Count);
            foreach (IDevice device in this.devices)
            {
                if (this.ConnectionManager.GetConnectionState(device) == ConnectionState.Online)
                {
                    onlineDevices.Add(device);
                }
                else if (this.ConnectionManager.GetConnectionState(device) == ConnectionState.Offline)
                {
                    offlineDevices.Add(device);
                }
            }

            // The data list is replaced on every call, so a second Preview or OK never accumulates
            // sections from an earlier click.
            this.PrintDialogProperties.DeviceData = new List<DeviceData>();
            this.PrintDialogProperties.ReportTitle = this.GetReportTitle();
            
            this.PrintDialogProperties.Line1Text = Resources.ParameterList;
            this.PrintDialogProperties.Line2Text = this.GetReportTitleNew();
            // A null Line3, or one that already reads multiple filters, is copied through
            // unchanged; any other Line3 is recalculated from the current options.
            if (this.Line3 != null && !this.Line3.Equals(Resources.MultipleFilters))
            {
                this.PrintDialogProperties.Line3Text = this.GetLine3Text(this.SupportKeypad && this.settingValueForKeypadView);
            }
            else
            {
                this.PrintDialogProperties.Line3Text = this.Line3;
            }

            // Offline sections are added first, so in the report offline devices come before
            // online ones.
            if (offlineDevices.Count > 0)
            {
                List<DeviceData> list = this.GetDeviceData(offlineDevices);
                if (list != null)
                {
                    this.PrintDialogProperties.DeviceData.AddRange(list);
                }
            }

            // Only the online step can make collection fail: with no online devices the method
            // returns true even if no offline device produced data.
            if (onlineDevices.Count > 0 && !this.UploadParameters(onlineDevices))
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Upload the required online parameter
        /// </summary>
        /// <param name="devices">List of devices for retriving the online parameters</param>
        /// <returns>true if is all selected required online parameter is uploaded othewise false</returns>
        private bool UploadParameters(ICollection<IDevice> devices)
        {
            bool printedList = false;
            // Refuses an empty device list with a stop message before any upload dialog is shown.
            if (devices == null || devices.Count == 0)
            {
                MessageBox.Show(Resources.PrintStop2, Resources.Caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }

            // A cached upload for the same device selection skips the dialog; latestUploadedData
            // and latestUploadState from the earlier upload are reused.
            if (!this.isParameterSetUploaded)
            {
                UploadParameterSetForm uploadPopup;
                uploadPopup = new UploadParameterSetForm() { IsPrintingParameterList = true };
                uploadPopup.InitializeParameterSetUpload(new ReadOnlyCollection<IDevice>(devices));
                // Modal: the upload completes or is cancelled before the transfers and status are
                // read back below.
                uploadPopup.ShowDialog(this);
                this.latestUploadedData = uploadPopup.Transfers;
                this.latestUploadState = uploadPopup.UploadStatus;
            }
            
            // Only a finished transfer produces report data; any other state leaves printedList
            // false.
            if (this.latestUploadState == TransferState.TransferFinished)
            {
                // Collects the names of devices whose upload reported parameter errors; any such
                // device triggers the confirmation prompt below.
                List<string> parameterErrorListDevices = new List<string>();
                foreach (ITransfer uploadedTransfer in this.latestUploadedData)
                {
                    IParameterSetUploadTransfer par = uploadedTransfer as IParameterSetUploadTransfer;
                    if (par != null && par.ParameterErrors.Count > 0)
                    {
                        parameterErrorListDevices.Add(par.Device.DisplayName);
                    }
                }

                if (parameterErrorListDevices.Count > 0)
                {
                    string reportWarning = Resources.ReadParameterWithError;

                    // Cancel is the default button, so pressing Enter aborts the print when some
                    // values could not be read.
                    if (DialogResult.Cancel == MessageBox.Show(
                        reportWarning, Resources.Caption, MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
                    {
                        return false;
                    }
                }

                // The current range and filter choices are applied to the uploaded transfers here,
                // not during the upload.
                List<DeviceData> list = this.GetDeviceData(this.latestUploadedData);
                if (list != null)
                {
                    this.PrintDialogProperties.DeviceData.AddRange(list);
                    printedList = true;
                }
                else
                {
                    // Nothing matched the selection on any uploaded device, so the print is
                    // stopped with a message and printedList stays false.
                    MessageBox.Show(Resources.NoParameters, Resources.Caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

                // The upload is cached even when nothing matched, so a changed range or filter
                // reuses it without a new dialog.
                this.isParameterSetUploaded = true;
                // Recording the device selection lets rbDeviceSelection_CheckedChanged invalidate
                // the cache when the user switches between all and selected devices.
                this.deviceSelectionUploaded = this.rbAllDevices.Checked ? DeviceSelection.All : DeviceSelection.Selected;
            }
            else if (this.latestUploadState == TransferState.CanceledByUser || this.latestUploadState == TransferState.ErrorOccurred)
            {
                // A cancelled or failed upload is not cached, so the next click shows the upload
                // dialog again.
                MessageBox.Show(Resources.PrintStop, Resources.Caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.isParameterSetUploaded = false;
            }

            return printedList;
        }

        /// <summary>
        /// Validates Text Entered in the From and To Text Boxes
        /// </summary>
        /// <param name="text">entered value</param>
        /// <returns>value would not contatin any special characters</returns>
        private static bool ValidateTextForHexDigits(string text)
        {
            // Returns true only for a non-negative number that, after removing its prefix,
            // consists of hex-digit characters. Prefixes are tested in the same order as
            // GetLowerAndUpper: "0x", then "par", then "p".
            int value = 0;
            // "0x" is matched case-sensitively while "par" and "p" are not, in line with the key
            // filter, which accepts only lowercase 'x'.
            if (text.StartsWith("0x", StringComparison.Ordinal))
            {
                text = text.Remove(0, 2);
                CultureInfo invariant = CultureInfo.InvariantCulture;
                if (!int.TryParse(text, System.Globalization.NumberStyles.HexNumber, invariant, out value))
                {
                    return false;
                }
            }
            else if (text.StartsWith("par", StringComparison.OrdinalIgnoreCase))
            {
                // "par" is checked before "p" so "par12" strips three characters; "p" alone would
                // leave "ar12", which fails to parse.
                text = text.Remove(0, 3);
                if (!int.TryParse(text, out value))
                {
                    return false;
                }
            }
            else if (text.StartsWith("p", StringComparison.OrdinalIgnoreCase))
            {
                text = text.Remove(0, 1);
                if (!int.TryParse(text, out value))
                {
                    return false;
                }
            }
            else
            {
                // Without a prefix the text must parse as a decimal integer; the key filter allows
                // hex letters, so "1A" turns red here even though it can be typed.
                if (!int.TryParse(text, out value))
                {
                    return false;
                }
            }

            if (value < 0 || value > int.MaxValue)
            {
                return false;
            }

            if (string.IsNullOrEmpty(text.Trim()))
            {
                return false;
            }

            // Rejects characters that int.TryParse allows but the range syntax does not. Example:
            // " 12" or "+5" parse, but the space and '+' are not hex digits, so the entry is
            // marked invalid.
            foreach (char charac in text)
            {
                if (!Uri.IsHexDigit(charac))
                {
                    return false;
                }
            }

           return true;
        }

        /// <summary>
        /// Open the Report Preview Dialog with the print document as source.
        /// </summary>
        private void OpenPreviewDialog()
        {
            // A new preview dialog is created for each preview, showing the same document that OK
            // would print.
            this.previewReportDialog = new PrintPreviewDialog() { Document = this.printerSelectionControl.Document };
            // The selection dialog is hidden while the maximized preview is open and shown again
            // when the preview closes, so the user can adjust and preview again.
            this.Visible = false;
            // Mouse wheel scrolling pages through the preview via printPreview_MouseWheel.
            this.previewReportDialog.MouseWheel += new MouseEventHandler(this.printPreview_MouseWheel);
            this.previewReportDialog.WindowState = FormWindowState.Maximized;
            this.previewReportDialog.ShowDialog(this);
            this.Visible = true;
        }

        /// <summary>
        /// Validate the Entered Parameters  and Apply the Print Setting in the document
        /// </summary>
        /// <returns>true if validation is successfull. Otherwise false</returns>
        private bool ValidateAndCommit()
        {
            bool valid = true;
            int fromPar = 0;
            int toPar = 0;
            // IndexPar is refreshed from IsIndexParameter before GetLowerAndUpper runs, here and
            // later in CollectParameters, so a caller's change to IsIndexParameter takes effect on
            // the next click.
            this.IndexPar = this.IsIndexParameter;
            try
            {
                // Checks stop at the first failure and show one message. An empty bound is an
                // error only when the range option is checked.
                if ((string.IsNullOrEmpty(this.txtFrom.Text.Trim()) || string.IsNullOrEmpty(this.txtTo.Text.Trim())) && this.rbRange.Checked == true)
                {
                    valid = false;
                    System.Windows.Forms.MessageBox.Show(Resources.FromAndToCannotBeEmpty, Resources.Caption, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
                else if ((this.txtFrom.ForeColor == Color.Red || this.txtTo.ForeColor == Color.Red) && this.rbRange.Checked == true)
                {
                    // The red ForeColor set by the TextChanged handlers is the record of an
                    // unparsable entry.
                    valid = false;
                    System.Windows.Forms.MessageBox.Show(Resources.FromAndToInvalidInputs, Resources.Caption, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
                else if (this.txtFrom.Text.StartsWith("0x", StringComparison.Ordinal) && !this.txtTo.Text.StartsWith("0x", StringComparison.Ordinal)
                    || !this.txtFrom.Text.StartsWith("0x", StringComparison.Ordinal) && this.txtTo.Text.StartsWith("0x", StringComparison.Ordinal) && this.rbRange.Checked == true)
                {
                    // && binds tighter than ||, so the range condition applies only to the second
                    // half: "0x" in From but not in To is rejected even when the range option is
                    // off.
                    valid = false;
                    System.Windows.Forms.MessageBox.Show(Resources.FromAndToDecimalOrHex, Resources.Caption, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
                else if (this.txtFrom.Text.StartsWith("par", StringComparison.OrdinalIgnoreCase) && !this.txtTo.Text.StartsWith("par", StringComparison.OrdinalIgnoreCase)
                    || !this.txtFrom.Text.StartsWith("par", StringComparison.OrdinalIgnoreCase) && this.txtTo.Text.StartsWith("par", StringComparison.OrdinalIgnoreCase) && this.rbRange.Checked == true)
                {
                    valid = false;
                    System.Windows.Forms.MessageBox.Show(Resources.FromAndToInvalidInputs, Resources.Caption, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
                else if (this.txtFrom.Text.StartsWith("par", StringComparison.OrdinalIgnoreCase) && this.txtTo.Text.StartsWith("par", StringComparison.OrdinalIgnoreCase) && !this.SupportKeypad)
                {
                    // Display-code ranges are accepted only when the dialog supports keypad view.
                    valid = false;
                    System.Windows.Forms.MessageBox.Show(Resources.FromAndToInvalidInputs, Resources.Caption, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
                else if (this.txtFrom.Text.StartsWith("p", StringComparison.OrdinalIgnoreCase) && !this.txtTo.Text.StartsWith("p", StringComparison.OrdinalIgnoreCase)
                         || !this.txtFrom.Text.StartsWith("p", StringComparison.OrdinalIgnoreCase) && this.txtTo.Text.StartsWith("p", StringComparison.OrdinalIgnoreCase) && this.rbRange.Checked == true)
                {
                    valid = false;
                    System.Windows.Forms.MessageBox.Show(Resources.FromAndToInvalidInputs, Resources.Caption, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
                else if (this.txtFrom.Text.StartsWith("p", StringComparison.OrdinalIgnoreCase) && this.txtTo.Text.StartsWith("p", StringComparison.OrdinalIgnoreCase) && !this.SupportKeypad)
                {
                    valid = false;
                    System.Windows.Forms.MessageBox.Show(Resources.FromAndToInvalidInputs, Resources.Caption, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
                else if (this.txtFrom.Text.StartsWith("0x", StringComparison.OrdinalIgnoreCase) && this.txtTo.Text.StartsWith("0x", StringComparison.OrdinalIgnoreCase) && !this.IndexPar)
                {
                    // Hex ranges are accepted only for index parameters.
                    valid = false;
                    System.Windows.Forms.MessageBox.Show(Resources.FromAndToInvalidInputs, Resources.Caption, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
                else
                {
                    // Parses only when every check above passed; otherwise both bounds stay 0 and
                    // the checks below pass trivially.
                    this.GetLowerAndUpper(out fromPar, out toPar);
                }
            }
            catch (Exception)
            {
                // Any exception during validation is reported as an out-of-range entry, quoting
                // int.MaxValue as the limit.
                MessageBox.Show(string.Format(CultureInfo.InvariantCulture, Resources.FromAndToOutOfRange, int.MaxValue), Resources.Caption, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                valid = false;
                return valid;
            }

            // Negative bounds and reversed ranges are rejected. Example: From "20" and To "10"
            // gives 20 > 10 and the from-greater-than-to message.
            if (fromPar < 0 || toPar < 0)
            {
                MessageBox.Show(Resources.FromAndToPositiveValue, Resources.Caption, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                valid = false;
            }
            else if (fromPar > toPar)
            {
                valid = false;
                MessageBox.Show(Resources.FromCannotBeGreaterThanTo, Resources.Caption, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }

            // Printer settings are validated and committed to the document only when the range
            // checks passed, because && short-circuits.
            return valid && this.printerSelectionControl.ValidateAndCommit();
        }

        /// <summary>
        /// Validation for the text boxes on field change...
        /// </summary>
        /// <param name="sender">text change object</param>
        /// <param name="e">Cancel event args</param>
        private void txtFrom_Validating(object sender, CancelEventArgs e)
        {
            // Checked only once To holds text; an invalid pair disables OK and Preview and cancels
            // the focus change, keeping focus in From.
            if (!string.IsNullOrEmpty(this.txtTo.Text.Trim()) && !this.ValidateFromTo())
            {
                this.buttonPreview.Enabled = false;
                this.buttonOk.Enabled = false;
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Validation for the text boxes when value changes.
        /// </summary>
        /// <returns>true if validated</returns>
        private bool ValidateFromTo()
        {
            // Quiet variant of ValidateAndCommit's prefix and emptiness checks: it shows no
            // messages and does not parse the bounds.
            bool valid = true;
            int fromPar = 0;
            int toPar = 0;
            try
            {
                if ((string.IsNullOrEmpty(this.txtFrom.Text.Trim()) || string.IsNullOrEmpty(this.txtTo.Text.Trim())) && this.rbRange.Checked == true)
                {
                    valid = false;
                }
                else if ((this.txtFrom.ForeColor == Color.Red || this.txtTo.ForeColor == Color.Red) && this.rbRange.Checked == true)
                {
                    valid = false;
                }
                else if (this.txtFrom.Text.StartsWith("0x", StringComparison.Ordinal) && !this.txtTo.Text.StartsWith("0x", StringComparison.Ordinal)
                         || !this.txtFrom.Text.StartsWith("0x", StringComparison.Ordinal) && this.txtTo.Text.StartsWith("0x", StringComparison.Ordinal) && this.rbRange.Checked == true)
                {
                    valid = false;
                }
                else if (this.txtFrom.Text.StartsWith("par", StringComparison.OrdinalIgnoreCase) && !this.txtTo.Text.StartsWith("par", StringComparison.OrdinalIgnoreCase)
                         || !this.txtFrom.Text.StartsWith("par", StringComparison.OrdinalIgnoreCase) && this.txtTo.Text.StartsWith("par", StringComparison.OrdinalIgnoreCase) && this.rbRange.Checked == true)
                {
                    valid = false;
                }
                else if (this.txtFrom.Text.StartsWith("p", StringComparison.OrdinalIgnoreCase) && !this.txtTo.Text.StartsWith("p", StringComparison.OrdinalIgnoreCase)
                         || !this.txtFrom.Text.StartsWith("p", StringComparison.OrdinalIgnoreCase) && this.txtTo.Text.StartsWith("p", StringComparison.OrdinalIgnoreCase) && this.rbRange.Checked == true)
                {
                    valid = false;
                }
            }
            catch (Exception)
            {
                valid = false;
                return valid;
            }

            if (fromPar < 0 || toPar < 0)
            {
                valid = false;
            }
            else if (fromPar > toPar)
            {
                valid = false;
            }

            // Committing the printer selection is part of this check, as in ValidateAndCommit.
            return valid && this.printerSelectionControl.ValidateAndCommit();
        }

        /// <summary>
        /// Event occuring after the input is completely validated.
        /// </summary>
        /// <param name="sender">validation object</param>
        /// <param name="e">event arguments</param>
        private void txtTo_Validated(object sender, EventArgs e)
        {
            // Re-enables the buttons that txtFrom_Validating disabled when the pair was invalid.
            this.buttonOk.Enabled = true;
            this.buttonPreview.Enabled = true;
        }        
        #endregion private methods

        #region protected methods

        /// <summary>
        /// Dispose the components..
        /// </summary>
        /// <param name="disposing">value</param>
        protected override void Dispose(bool disposing)
        {
            // Only a managed dispose frees the container and the two fonts the constructor
            // created.
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }


                // The text boxes may still hold originalFont or editFont, so these fonts are freed
                // only here, together with the form.
                if (this.originalFont != null)
                {
                    this.originalFont.Dispose();
                }

                if (this.editFont != null)
                {
                    this.editFont.Dispose();
                }
            }

            base.Dispose(disposing);
        }
        #endregion
    }
}
