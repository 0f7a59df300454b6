/*
 * Shows the details of the current device error in one of two modes, chosen per device in
 * Initialize. Without the placeholder feature, the read-only parameter controls in panel1 and a
 * diagnosis text keyed by the value of 0x2010:5 are shown. With it, a data event monitor file is
 * uploaded from the device; its fields fill panel2, and its event number selects a diagnosis text
 * whose placeholders are filled from the file. Both parameter value components write the same text
 * box, but each handler returns at once unless its own mode is active, so only one of them drives
 * the display.
 */
using System;
using System.Globalization;
using System.Windows.Forms;

using Lanrovel.Engineering;
using Lanrovel.Engineering.Device.ControllerPlatform.LogbookReader;
using Lanrovel.Gui.Common;
using Lanrovel.Gui.Deviceixxx.ParameterDialogs.Toolbox;
using Lanrovel.Model.ConnectionManager;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.ParameterDialogs.Devicei900;
using Lanrovel.Services.ConnectionManager;
using Lanrovel.Services.Device;
using Lanrovel.Services.HelpManager;
using Lanrovel.Services.HelpManager.Utilities;
using Lanrovel.Services.Parameter;

namespace Lanrovel.AddIn.DeviceI900
{
    /// <summary>
    /// Form with detailed information about device errors.
    /// </summary>
    public partial class ErrorDetailsForm : ParameterDialogPopupBase
    {
        /// <summary>
        /// Last 0x2010:7 value that led to an upload; -1 lies outside the uint range, so the first
        /// verified value can never match it and always triggers an upload.
        /// </summary>
        long parameterValue0x2010Sub7Previous = -1;
        /// <summary>
        /// Event number from 0x2010:5, kept for the help button; it stays 0 in placeholder mode
        /// because that handler returns early there.
        /// </summary>
        uint parameterValue0x2010Sub5;
        uint parameterValue0x2010Sub7;

        /// <summary>
        /// Its IsEnabled gives the reset button its starting state in Initialize.
        /// </summary>
        readonly ResetErrorCommand resetErrorCommand = new ResetErrorCommand();

        /// <summary>
        /// Default Constructor
        /// </summary>
        public ErrorDetailsForm()
		{
			InitializeComponent();
            Lanrovel.Gui.Common.FormLayout.InitializeCommonDialog(this, false);

            // The designer leaves both value components' monitors null, so these assignments are
            // what connect every control and component to the one monitor from the base class.
            parameterControl0x2010Sub5.ParameterMonitor = ParameterMonitorComponent;
            parameterControl0x2010Sub6.ParameterMonitor = ParameterMonitorComponent;
            parameterControl0x2010Sub2.ParameterMonitor = ParameterMonitorComponent;
            parameterControl0x2010Sub1.ParameterMonitor = ParameterMonitorComponent;
            parameterControl0x2010Sub3.ParameterMonitor = ParameterMonitorComponent;
            parameterValueComponent0x2010Sub5.ParameterMonitor = ParameterMonitorComponent;
            parameterValueComponent0x2010Sub7.ParameterMonitor = ParameterMonitorComponent;
		}

        /// <summary>
        /// Gets the <see cref="DataEventMonitor"/>, if present.
        /// </summary>
        public DataEventMonitor DataEventMonitor { get; private set; }

        /// <summary>
        /// Set once in Initialize; selects which of the two notification handlers is active and
        /// which source the help button uses.
        /// </summary>
        bool placeholderAvailable;
        /// <summary>
        /// True from the start of an upload until it fully succeeds, so a failed or incomplete
        /// upload is repeated on the next 0x2010:7 notification even if the value is unchanged.
        /// </summary>
        bool retryFileRead;

		/// <summary>
		/// Initialize the dialog.
		/// </summary>
		/// <param name="device">The device.</param>
		public override void Initialize(IDevice device)
		{
            // IndexId(8208, n) is index 0x2010 (8208 decimal), subindex n, the same parameter the
            // designer's controls bind to; the labels take the device's display name after the
            // colon.
            placeholderAvailable = SubstituteEventTextPlaceholder.CheckPlaceholderFeature(device);
            if (placeholderAvailable)
            {
                panel1.Visible = false;
                parameterControl0x2010Sub5.Visible = false;
                panel2.Visible = true;
                labelEventNumber.Text = Defines.GetParameterDisplayNameAfterColon(device, new IndexId(8208, 5));
                labelTimeStamp.Text = Defines.GetParameterDisplayNameAfterColon(device, new IndexId(8208, 6));
                labelEventType.Text = Defines.GetParameterDisplayNameAfterColon(device, new IndexId(8208, 2));
                labelEventLocation.Text = Defines.GetParameterDisplayNameAfterColon(device, new IndexId(8208, 1));
                labelEventStatus.Text = Defines.GetParameterDisplayNameAfterColon(device, new IndexId(8208, 3));
            }
            else
            {
                panel1.Visible = true;
                panel2.Visible = false;
            }

			base.Initialize(device);

            // Enable Reset Button ONLY if Device is connected and communication is enabled
            IConnectionManager connectionManager = SystemManager.GetService<IConnectionManager>();

            // The headline and the information label both show the display name of subindex 0.
            labelHeadline.Text = labelDeviceErrorInformation.Text = Defines.GetParameterDisplayNameAfterColon(device, new IndexId(8208, 0));

            // The command's state is applied first and is then forced off when a connection
            // manager exists and the device is not Connected; with no connection manager service
            // the command's state stands.
            buttonResetError.Enabled = resetErrorCommand.IsEnabled;

            if (connectionManager != null &&
                connectionManager.GetConnectionState(device) != ConnectionState.Connected)
            {
                buttonResetError.Enabled = false;
            }
		}

		/// <summary>
		/// Active only without the placeholder feature. The background shows where the value came
		/// from: a read error clears the text and uses the error color, a device value uses the
		/// device color, anything else clears the text and uses the plain control color.
		/// </summary>
		private void parameterValueComponent0x2010Sub5_ParameterResultNotified(object sender, ParameterResultEventArgs e)
		{
            if (placeholderAvailable)
            {
                return;
            }

            parameterControl0x2010Sub5.Visible = true;
			string diagnosisText = Strings.UnknownEvent;

			if (e.ParameterResult.HasError)
			{
				textBoxDeviceErrorInformation.BackColor = Colors.ReadError;
				textBoxDeviceErrorInformation.Text = string.Empty;
			}
            else if (e.ParameterResult.DataSource == ParameterValueDataSource.Device)
			{
				textBoxDeviceErrorInformation.BackColor = Colors.DeviceReadOnlyValue;
			}
			else
			{
				textBoxDeviceErrorInformation.BackColor = System.Drawing.SystemColors.Control;
				textBoxDeviceErrorInformation.Text = string.Empty;
			}

			// Only a verified, non-null value is used; anything else hides panel1 and leaves the
			// text at Strings.UnknownEvent.
			if (e.ParameterResult != null && !e.ParameterResult.HasError && e.ParameterResult.ParameterValue != null && e.ParameterResult.ParameterValue.IsVerified && e.ParameterResult.ParameterValue.Value != null)
			{
				// This local shadows the field; it is copied to the field so the help button can
				// use it later.
				uint parameterValue0x2010Sub5 = Convert.ToUInt32(e.ParameterResult.ParameterValue.Value, CultureInfo.InvariantCulture);

                this.parameterValue0x2010Sub5 = parameterValue0x2010Sub5;
                // An event number of 0 hides the detail controls in panel1; any other value shows
                // them.
                if (this.parameterValue0x2010Sub5 == 0)
                {
                    panel1.Visible = false;
                }
                else
                {
                    panel1.Visible = true;
                }

				string errorText = DiagnosisControl.GetErrorText(Device, parameterValue0x2010Sub5);
				// An empty or null error text keeps the UnknownEvent fallback.
				if (!string.IsNullOrEmpty(errorText))
				{
					diagnosisText = errorText;
				}
			}
			else
			{
				panel1.Visible = false;
			}

			textBoxDeviceErrorInformation.Text = diagnosisText;
		}

		private void buttonClose_Click(object sender, EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Returns quietly without a help service or a device. In placeholder mode it uses the
		/// loaded monitor's event number; otherwise, or when no monitor was loaded, it uses the
		/// cached 0x2010:5 value.
		/// </summary>
		private void buttonHelpAboutError_Click(object sender, EventArgs e)
		{
			IHelpChmFiles helpService = SystemManager.GetService<IHelpChmFiles>();
			IHelpProviderFactory helpProviderFactory = SystemManager.GetService<IHelpProviderFactory>();

			if (helpService == null || Device == null)
			{
				return;
			}

            int helpTermStoreId;
            if (placeholderAvailable && this.DataEventMonitor!=null)
            {
                helpTermStoreId = DiagnosisControl.GetErrorTermStoreId(Device, DataEventMonitor.EventNumber);
            }
            else
            {
                helpTermStoreId = DiagnosisControl.GetErrorTermStoreId(Device, parameterValue0x2010Sub5);
            }
			IHelpProvider helpProvider = helpProviderFactory.GetDeviceHelpProvider(Device, helpTermStoreId);

			helpService.ShowHelp(helpProvider);
		}

		private void buttonResetError_Click(object sender, EventArgs e)
		{
            SystemManager.GetService<IResetError>().ResetError(Device, 0);
		}

        /// <summary>
        /// Active only with the placeholder feature; the same color and clearing rules as the other
        /// handler are applied to every event text box.
        /// </summary>
        private void parameterValueComponent0x2010Sub7_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            if (!placeholderAvailable)
            {
                return;
            }

            parameterControl0x2010Sub5.Visible = false;
            string diagnosisText = Strings.UnknownEvent;

            if (e.ParameterResult.HasError)
            {
                textBoxDeviceErrorInformation.BackColor = Colors.ReadError;
                textBoxDeviceErrorInformation.Text = string.Empty;

                textBoxEventNumber.BackColor = Colors.ReadError;
                textBoxEventNumber.Text = string.Empty;
                textBoxTimeStamp.BackColor = Colors.ReadError;
                textBoxTimeStamp.Text = string.Empty;
                textBoxEventType.BackColor = Colors.ReadError;
                textBoxEventType.Text = string.Empty;
                textBoxEventLocation.BackColor = Colors.ReadError;
                textBoxEventLocation.Text = string.Empty;
                textBoxEventStatus.BackColor = Colors.ReadError;
                textBoxEventStatus.Text = string.Empty;
            }
            else if (e.ParameterResult.DataSource == ParameterValueDataSource.Device)
            {
                textBoxDeviceErrorInformation.BackColor = Colors.DeviceReadOnlyValue;

                textBoxEventNumber.BackColor = Colors.DeviceReadOnlyValue;
                textBoxTimeStamp.BackColor = Colors.DeviceReadOnlyValue;
                textBoxEventType.BackColor = Colors.DeviceReadOnlyValue;
                textBoxEventLocation.BackColor = Colors.DeviceReadOnlyValue;
                textBoxEventStatus.BackColor = Colors.DeviceReadOnlyValue;
            }
            else
            {
                textBoxDeviceErrorInformation.BackColor = System.Drawing.SystemColors.Control;
                textBoxDeviceErrorInformation.Text = string.Empty;
                textBoxEventNumber.BackColor = System.Drawing.SystemColors.Control;
                textBoxEventNumber.Text = string.Empty;
                textBoxTimeStamp.BackColor = System.Drawing.SystemColors.Control;
                textBoxTimeStamp.Text = string.Empty;
                textBoxEventType.BackColor = System.Drawing.SystemColors.Control;
                textBoxEventType.Text = string.Empty;
                textBoxEventLocation.BackColor = System.Drawing.SystemColors.Control;
                textBoxEventLocation.Text = string.Empty;
                textBoxEventStatus.BackColor = System.Drawing.SystemColors.Control;
                textBoxEventStatus.Text = string.Empty;
            }

            if (e.ParameterResult != null && !e.ParameterResult.HasError && e.ParameterResult.ParameterValue != null && e.ParameterResult.ParameterValue.IsVerified && e.ParameterResult.ParameterValue.Value != null)
            {
                // This is the actual value for the event monitor file update ("data event logbook")
                uint parameterValue0x2010Sub7 = Convert.ToUInt32(e.ParameterResult.ParameterValue.Value, CultureInfo.InvariantCulture);
                // We can't upload the file each time; only when signalized by this variable a new event has to be read
                this.parameterValue0x2010Sub7 = parameterValue0x2010Sub7;
                // Upload only when the value differs from the last one that caused an upload, or
                // the last upload did not finish. Example: 3, 3, 4 uploads at the first 3
                // (previous is -1), skips the second 3 if that upload succeeded, and uploads again
                // at 4. Returning here leaves the texts and panel2 as they were, though the colors
                // above are already updated.
                if (parameterValue0x2010Sub7Previous == parameterValue0x2010Sub7 && !retryFileRead)
                {
                    return;
                }
 
                // Recorded before the upload, so a failed upload is repeated only because
                // retryFileRead stays true.
                parameterValue0x2010Sub7Previous = parameterValue0x2010Sub7;
                
                // upload the data event monitor file, if unavailable it will be initialized to null
                GetDeviceEventMonitor();

                string errorText = null;
                // panel2 is shown only when a monitor was parsed and its event number is nonzero.
                if (DataEventMonitor == null)
                {
                    panel2.Visible = false;
                }
                else
                {
                    if (DataEventMonitor.EventNumber == 0)
                    {
                        panel2.Visible = false;
                    }
                    else
                    {
                        panel2.Visible = true;
                    }
                }
                if (DataEventMonitor != null)
                {
                    errorText = DiagnosisControl.GetErrorText(Device, DataEventMonitor.EventNumber);
                }
                if (!string.IsNullOrEmpty(errorText))
                {
                    // The placeholders in the error text are filled from the monitor's fields.
                    diagnosisText = DiagnosisControl.ReplaceParameters(errorText, DataEventMonitor, Device);
                }
            }
            else
            {
                panel2.Visible = false;
            }

            textBoxDeviceErrorInformation.Text = diagnosisText;
        }
        /// <summary>
        /// Retrieves the logfile for the data event buffer, parses the data and updates the window
        /// </summary>
        private void GetDeviceEventMonitor()
        {
            // Set first and cleared only at the very end, so every early return leaves a retry
            // pending.
            retryFileRead = true;
            SubstituteEventTextPlaceholder helper = new SubstituteEventTextPlaceholder();
            byte[] payload = helper.UploadDataEventMonitor(Device);
            // A null payload returns before DataEventMonitor is cleared, so the previously parsed
            // monitor and text boxes stay in place.
            if (payload == null)
            {
                return;
            }

            // The monitor is kept only when both the parse and the checksum pass; otherwise it is
            // cleared to null.
            DataEventMonitorReader reader = new DataEventMonitorReader(CultureSettings.RegionalSettings);
            bool success = reader.ReadDataEventMonitor(payload);
            bool validChecksum = reader.CheckChecksum(payload);
            this.DataEventMonitor = null;
            if (!success || !validChecksum)
            {
                return;
            }

            this.DataEventMonitor = reader.DataEventMonitor;
            IParameterFormater parameterFormater = SystemManager.GetService<IParameterFormater>();
            // Type, location and status get their value names from 0x2010:2, 1 and 3, the same
            // subindices as their labels.
            string eventTypeName = parameterFormater.GetParameterValueName(Device, new IndexId(8208, 2), (int) DataEventMonitor.EventType);
            string eventLocationName = parameterFormater.GetParameterValueName(Device, new IndexId(8208, 1), (int) DataEventMonitor.EventLocation);
            string eventStatusName = parameterFormater.GetParameterValueName(Device, new IndexId(8208, 3), (int) DataEventMonitor.EventStatus);

            // Eight upper-case hex digits, e.g. event number 42 becomes "0x0000002A"; the next
            // fields show "name [raw value]".
            this.textBoxEventNumber.Text = string.Format(CultureSettings.RegionalSettings, "0x{0:X8}", DataEventMonitor.EventNumber);
            this.textBoxTimeStamp.Text = DataEventMonitor.EventTime.ToString(CultureInfo.CurrentCulture);
            this.textBoxEventType.Text = string.Format("{0} [{1}]", eventTypeName, DataEventMonitor.EventType);
            this.textBoxEventLocation.Text = string.Format("{0} [{1}]", eventLocationName, DataEventMonitor.EventLocation);
            this.textBoxEventStatus.Text = string.Format("{0} [{1}]", eventStatusName, DataEventMonitor.EventStatus);
            retryFileRead = false;
        }
    }
}
