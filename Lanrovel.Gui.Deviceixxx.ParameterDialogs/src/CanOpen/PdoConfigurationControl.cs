#region Using Directives

using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Lanrovel.Gui.CommonDialogs;
using Lanrovel.Gui.Common;
using Lanrovel.Gui.ParameterToolbox;
using Lanrovel.Model.ConnectionManager;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Model.ParameterGuiManager;
using Lanrovel.Services.ApplicationController;
using Lanrovel.Services.ConnectionManager;
using Lanrovel.Services.Parameter;
using Lanrovel.Services.WriteAccessProtection;
using Lanrovel.Engineering;
using System.Collections.Generic;

#endregion // Using Directives

namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.CanOpen
{
  /// <summary>
  /// User control for canopen PDO configuration.
  /// </summary>
  public partial class PdoConfigurationControl : UserControl
  {
    #region Constructor

    /// <summary>
    /// Initializes a new instance of the <see cref="PdoConfigurationControl"/> class.
    /// </summary>
    public PdoConfigurationControl()
    {
      InitializeComponent();
    }

    #endregion // Constructor

    #region Public, internal methods
    /// <summary>
    /// Initialize the control.
    /// </summary>
    /// <param name="device">The device object.</param>
    /// <param name="selectedPdoType">The PDO type.</param>
    /// <param name="selectedPdoIndex">The PDO index.</param>
    /// <param name="selectedPdoString">The selected PDO string</param>
    internal void Initialize(IDevice device, PdoType selectedPdoType, int selectedPdoIndex, string selectedPdoString)
    {
      IApplicationController applicationController = SystemManager.GetService<IApplicationController>();

      if (applicationController == null)
      {
        throw new ApplicationException("Missing service IApplicationController");
      }

      viewOnlyModeIsActive = applicationController.IsSwitchSet(ApplicationSwitches.ViewOnly);
      if (selectedPdoType == PdoType.Transmit)
      {
        this.parameterDialogLabelEventTimer.Visible = true;
      }
      else
      {
        this.parameterDialogLabelEventTimer.Visible = false;
      }

      parameterManager = SystemManager.GetService<IIndexParameterManager>();
      if (parameterManager == null)
      {
        throw new ApplicationException("Missing service IIndexParameterManager");
      }
      
      wapManager = SystemManager.GetService<IWriteAccessProtectionManager>();
      if (wapManager == null)
      {
        throw new ApplicationException("Missing service IWriteAccessProtectionManager");
      }
      wapManager.WriteAccessProtectionStateChanged += WapManagerOnWriteAccessProtectionStateChanged;

      connectionManager = SystemManager.GetService<IConnectionManager>();
      if (connectionManager == null)
      {
        throw new ApplicationException("Missing service IConnectionManager");
      }
      connectionManager.ConnectionStateChanged += ConnectionManagerOnConnectionStateChanged;

      myDevice = device;

      this.fieldbusMappingTableControl.ReloadDataStart += new EventHandler(FieldbusMappingTableControlOnReloadDataStart);
      this.fieldbusMappingTableControl.ReloadDataFinished += new EventHandler(FieldbusMappingTableControlOnReloadDataFinished);

      pdoType = selectedPdoType;
      pdoIndex = selectedPdoIndex;
      pdoString = selectedPdoString;

      if (PdoType.Receive == pdoType)
      {
        // The RPDO was selected.
        parCtrlCobId.ParameterId = "I140" + Convert.ToInt32(pdoIndex - 1).ToString() + ":1";
        // Communication parameters of receive objects sit at 5120 (0x1400) plus the zero-based PDO
        // number; sub-index 1 is the COB-ID, 2 the transmission type, 5 the event timer.
        cobIdParameter = parameterManager.GetIndexParameter(device, 5120 + pdoIndex - 1, 1);

        // Hide controls that are only relevant for TPDOs.
        this.parameterDialogLabelRtrAllowed.Visible = false;
        this.cbxRtrAllowed.Visible = false;

        parCtrlTransmissionType.ParameterId = "I140" + Convert.ToInt32(pdoIndex - 1).ToString() + ":2";
        transmissionTypeParameter = parameterManager.GetIndexParameter(device, 5120 + pdoIndex - 1, 2);

        // Hide controls that are only relevant for TPDOs.
        parCtrlInhibitTime.Visible = false;
        parCtrlEventTime.ParameterId = "I140" + Convert.ToInt32(pdoIndex - 1).ToString() + ":5";

        // The item order here must match the index-to-value tables in
        // cbxTransferMode_SelectedIndexChanged and RefreshGui.
        cbxTransferMode.Items.Add(Resource.TransferModeSynchronous);
        cbxTransferMode.Items.Add(Resource.TransferModeEventDrivenManufacturer);
        cbxTransferMode.Items.Add(Resource.TransferModeEventDrivenProfile);

        // Mapping parameters of receive objects sit at 5632 (0x1600) plus the zero-based PDO
        // number, with up to 8 entries and 64 bits.
        this.fieldbusMappingTableControl.Initialize(device, new IndexId(5632 + pdoIndex - 1, 0), 8, 64, Lanrovel.Gui.CommonDialogs.PdoType.RPDO);
        this.fieldbusMappingTableControl.RefreshData();
      }
      else
      {
        // The TPDO was selected.
        parCtrlCobId.ParameterId = "I180" + Convert.ToInt32(pdoIndex - 1).ToString() + ":1";
        // Transmit communication parameters sit at 6144 (0x1800) plus the zero-based PDO number;
        // sub-index 3 is the inhibit time.
        cobIdParameter = parameterManager.GetIndexParameter(device, 6144 + pdoIndex - 1, 1);

        parCtrlTransmissionType.ParameterId = "I180" + Convert.ToInt32(pdoIndex - 1).ToString() + ":2";
        transmissionTypeParameter = parameterManager.GetIndexParameter(device, 6144 + pdoIndex - 1, 2);

        parCtrlInhibitTime.ParameterId = "I180" + Convert.ToInt32(pdoIndex - 1).ToString() + ":3";

          parCtrlEventTime.ParameterId = "I180" + Convert.ToInt32(pdoIndex - 1).ToString() + ":5";

        // Six transmit modes; index 1 stands for every cyclic value from 1 to 240, whose sync
        // count is edited in tbxNoOfSyncs.
        cbxTransferMode.Items.Add(Resource.TransferModeSynchonousACyclic);
        cbxTransferMode.Items.Add(Resource.TransferModeSynchronousCyclic);
        cbxTransferMode.Items.Add(Resource.TransferModeRtrOnlySynchronous);
        cbxTransferMode.Items.Add(Resource.TransferModeRtrOnlyEventDriven);
        cbxTransferMode.Items.Add(Resource.TransferModeEventDrivenManufacturer);
        cbxTransferMode.Items.Add(Resource.TransferModeEventDrivenProfile);

        // Transmit mapping parameters sit at 6656 (0x1A00) plus the zero-based PDO number.
        this.fieldbusMappingTableControl.Initialize(device, new IndexId(6656 + pdoIndex - 1, 0), 8, 64, Lanrovel.Gui.CommonDialogs.PdoType.TPDO);
        this.fieldbusMappingTableControl.RefreshData();
      }

      this.parameterDialogLabelCobId.Text = Defines.GetDisplayNameAfterColonOrComplete(this.myDevice, this.cobIdParameter.Id);

      this.parameterValueComponent_CobId.ParameterId = this.parCtrlCobId.ParameterId;

      this.parameterDialogLabelTransmissionType.Text = Defines.GetDisplayNameAfterColonOrComplete(this.myDevice, this.transmissionTypeParameter.Id);

      this.parameterValueComponent_TransmissionType.ParameterId = this.parCtrlTransmissionType.ParameterId;

      this.parameterDialogLabelChangesOnlyIfDeactivated.Text = string.Format(this.parameterDialogLabelChangesOnlyIfDeactivated.Text, this.btnActivate.Text);

      defaultFont = tbxCanId.Font;
      defaultForeColor = tbxCanId.ForeColor;
      this.editFont = new Font(Font.FontFamily, Font.Size, FontStyle.Italic);

      parameterMonitorComponent.Initialize(device);

      wapIsActive = wapManager.IsWriteProtected(myDevice);

      parameterMonitorComponent.Start();

      connectionState = connectionManager.GetConnectionState(myDevice);
    }
    #endregion

    #region Private methods and events
    /// <summary>
    /// Signals the start of a reload fieldbus mapping control.
    /// </summary>
    /// <param name="sender">Event sender</param>
    /// <param name="eventArgs">Event arguments</param>
    private void FieldbusMappingTableControlOnReloadDataStart(object sender, EventArgs eventArgs)
    {
      btnEdit.Enabled = false;
      if (this.ReloadDataStarted != null)
      {
        ReloadDataStarted(null, new EventArgs());
      }
    }

    /// <summary>
    /// Signals the end of a reload fieldbus mapping control.
    /// </summary>
    /// <param name="sender">Event sender</param>
    /// <param name="eventArgs">Event arguments</param>
    private void FieldbusMappingTableControlOnReloadDataFinished(object sender, EventArgs eventArgs)
    {
      if (fieldbusMappingTableControl != null)
      {
        btnEdit.Enabled = !fieldbusMappingTableControl.ReadOnly;
      }

      if (this.ReloadDataFinished != null)
      {
        ReloadDataFinished(null, new EventArgs());
      }
    }

    /// <summary>
    /// Event to be sent if connection state changes.
    /// </summary>
    /// <param name="sender">Sender of the event</param>
    /// <param name="deviceEventArgs">event arguments</param>
    private void ConnectionManagerOnConnectionStateChanged(object sender, DeviceEventArgs deviceEventArgs)
    {
      connectionState = connectionManager.GetConnectionState(myDevice);
      RefreshGui();
    }

    /// <summary>
    /// Event to be sent if write access protection state changes.
    /// </summary>
    /// <param name="sender">Sender of the event</param>
    /// <param name="deviceEventArgs">event arguments</param>
    private void WapManagerOnWriteAccessProtectionStateChanged(object sender, DeviceEventArgs deviceEventArgs)
    {
      // The flag makes RefreshGui update the activation-dependent controls, which otherwise change
      // only on a COB-ID read.
      wapStateChanged = true;
      wapIsActive = wapManager.IsWriteProtected(myDevice);
      RefreshGui();
      wapStateChanged = false;
    }

    /// <summary>
    /// Event to be sent if parameter result notified.
    /// </summary>
    /// <param name="sender">Sender of the event</param>
    /// <param name="e">event arguments</param>
    private void parameterValueComponent_CobId_ParameterResultNotified(object sender, ParameterResultEventArgs e)
    {
      if (e.ParameterResult.HasError)
      {
        return;
      }

      cobIdValue = Convert.ToUInt32(e.ParameterResult.ParameterValue.Value);
      // The flag lets RefreshGui update activation-dependent controls and keeps
      // cbxRtrAllowed_CheckedChanged from writing back the value just read.
      cobIdChangedByDevice = true;
      RefreshGui();
      cobIdChangedByDevice = false;
      // Cleared after the first refresh so that only that first read fills the identifier box.
      readCanIdAndRtrFirstTime = false;
    }

    /// <summary>
    /// Event to be sent if parameter result notified.
    /// </summary>
    /// <param name="sender">Sender of the event</param>
    /// <param name="e">event arguments</param>
    private void parameterValueComponent_TransmissionType_ParameterResultNotified(object sender, ParameterResultEventArgs e)
    {
      if (e.ParameterResult.HasError)
      {
        return;
      }

      transmissionType = Convert.ToByte(e.ParameterResult.ParameterValue.Value);
      RefreshGui();
    }

    private void cbxTransferMode_SelectedIndexChanged(object sender, System.EventArgs e)
    {
      // Set while RefreshGui selects the item that matches the device value, so showing a value
      // does not write it back.
      if (transferModeChangedProgrammatically)
      {
        return;
      }

      // Receive index 0 writes 0, 1 writes 254 and 2 writes 255; transmit indices 0 to 5 write 0,
      // 1, 252, 253, 254 and 255.
      string selectedTransmissionType = "0";
      if (PdoType.Receive == pdoType)
      {
        if (1 == this.cbxTransferMode.SelectedIndex)
        {
          selectedTransmissionType = "254";
        }
        else if (2 == this.cbxTransferMode.SelectedIndex)
        {
          selectedTransmissionType = "255";
        }
      }
      else
      {
        if (cbxTransferMode.SelectedIndex == 0)
        {
          selectedTransmissionType = "0";
        }
        else if (1 == this.cbxTransferMode.SelectedIndex)
        {
          // Choosing cyclic writes 1, a single sync; the count can then be changed in the sync
          // box.
          selectedTransmissionType = "1";
        }
        else if (2 == this.cbxTransferMode.SelectedIndex)
        {
          selectedTransmissionType = "252";
        }
        else if (3 == this.cbxTransferMode.SelectedIndex)
        {
          selectedTransmissionType = "253";
        }
        else if (4 == this.cbxTransferMode.SelectedIndex)
        {
          selectedTransmissionType = "254";
        }
        else if (5 == this.cbxTransferMode.SelectedIndex)
        {
          selectedTransmissionType = "255";
        }
      }

      // The value is written only when parsing succeeds; otherwise nothing is sent.
      IParseResult parseResult = this.parameterManager.Parse(transmissionTypeParameter, selectedTransmissionType);
      if (parseResult.Successful)
      {
        this.parameterManager.Write(parseResult.Value);
      }
    }

    /// <summary>
    /// Stops event monitoring.
    /// </summary>
    internal void Stop()
    {
      parameterMonitorComponent.Stop();

      // Unsubscribes from the services so this control is not kept alive or refreshed after it is
      // stopped.
      wapManager.WriteAccessProtectionStateChanged -= WapManagerOnWriteAccessProtectionStateChanged;

      connectionManager.ConnectionStateChanged -= ConnectionManagerOnConnectionStateChanged;
    }

    /// <summary>
    /// Refreshes the GUI.
    /// </summary>
    private void RefreshGui()
    {
      // Controls concerning Cob-ID.
      //---------------------------------
      if (cobIdChangedByDevice || wapStateChanged)
      {
        // While disconnected the activation hints are hidden and the fields stay editable offline;
        // when connected, edits are allowed only while the object is deactivated, view-only mode
        // is off and write protection is off.
        if (connectionState == ConnectionState.Disconnect)
        {
          parameterDialogLabelDeactivationText.Visible = false;
          this.parameterDialogLabelChangesOnlyIfDeactivated.Visible = false;
        }
        else
        {
        parameterDialogLabelDeactivationText.Visible = PdoIsActivated && !viewOnlyModeIsActive && !wapIsActive;
        this.parameterDialogLabelChangesOnlyIfDeactivated.Visible = !parameterDialogLabelDeactivationText.Visible;
        }

        btnDeactivate.Enabled = PdoIsActivated && !viewOnlyModeIsActive && !wapIsActive;
        btnActivate.Enabled = !PdoIsActivated && !viewOnlyModeIsActive && !wapIsActive;

        if (connectionState == ConnectionState.Disconnect)
        {
          tbxCanId.Enabled = true;
          cbxRtrAllowed.Enabled = true;
        }
        else
        {
        tbxCanId.Enabled = !PdoIsActivated && !viewOnlyModeIsActive && !wapIsActive;
        cbxRtrAllowed.Enabled = !PdoIsActivated && !viewOnlyModeIsActive && !wapIsActive;
        }

        // The identifier and remote-request box are filled from the device only until the first
        // COB-ID read finishes, so later reads do not overwrite text the user is editing.
        if (readCanIdAndRtrFirstTime)
        {
          tbxCanId.Text = "0x" + CanId.ToString("X");
          oldCanIdString = tbxCanId.Text;
          cbxRtrAllowed.Checked = RtrIsAllowed;
        }
      if (connectionState == ConnectionState.Disconnect)
      {
        cbxTransferMode.Enabled = true;
      }
      else
      {
      cbxTransferMode.Enabled = !PdoIsActivated && !viewOnlyModeIsActive && !wapIsActive;
      }

      // The timer controls are only changed when not in the connected state; otherwise their edit
      // state is left as it is.
      if (connectionState != (ConnectionState.IsConnected))
      {
        if (!this.parCtrlEventTime.IsDisposed)
        {
          if (connectionState == ConnectionState.Disconnect)
          {
            parCtrlEventTime.AllowEdit = true;
          }
          else
          {
          this.parCtrlEventTime.AllowEdit = !PdoIsActivated && !viewOnlyModeIsActive && !wapIsActive;
          }
        }
        if (!this.parCtrlInhibitTime.IsDisposed)
        {
          if (connectionState == ConnectionState.Disconnect)
          {
            parCtrlInhibitTime.AllowEdit = true;
          }
          else
          {
          this.parCtrlInhibitTime.AllowEdit = !PdoIsActivated && !viewOnlyModeIsActive && !wapIsActive;
          }
        }
      }

      if (connectionState == ConnectionState.Disconnect)
      {
        fieldbusMappingTableControl.ReadOnly = false;
      }
      else
      {
      fieldbusMappingTableControl.ReadOnly = PdoIsActivated || viewOnlyModeIsActive || wapIsActive;
      }
      }
      // Evaluated on every refresh, so the edit button follows the current read-only state of the
      // mapping table.
      btnEdit.Enabled = !fieldbusMappingTableControl.ReadOnly;

      // Controls concerning Transfer mode
      //----------------------------------
      transferModeChangedProgrammatically = true;

      if (this.pdoType == PdoType.Receive)
      {
        // Any receive value other than 254 or 255 is shown as synchronous.
        if (254 == transmissionType)
        {
          this.cbxTransferMode.SelectedIndex = 1;
        }
        else if (255 == transmissionType)
        {
          this.cbxTransferMode.SelectedIndex = 2;
        }
        else
        {
          this.cbxTransferMode.SelectedIndex = 0;
        }
      }
      else
      {
        if (transmissionType == 0)
        {
          this.cbxTransferMode.SelectedIndex = 0;
        }
        else if (252 == transmissionType)
        {
          this.cbxTransferMode.SelectedIndex = 2;
        }
        else if (253 == transmissionType)
        {
          this.cbxTransferMode.SelectedIndex = 3;
        }
        else if (254 == transmissionType)
        {
          this.cbxTransferMode.SelectedIndex = 4;
        }
        else if (255 == transmissionType)
        {
          this.cbxTransferMode.SelectedIndex = 5;
        }
        else
        {
          // Any transmit value not listed, which includes the cyclic counts 1 to 240, selects the
          // cyclic item.
          this.cbxTransferMode.SelectedIndex = 1;
        }

        // The sync count box is shown only for the cyclic item, and its text is the raw
        // transmission type.
        this.parameterDialogLabelNoOfSync.Visible = (1 == this.cbxTransferMode.SelectedIndex);
        this.tbxNoOfSyncs.Visible = this.parameterDialogLabelNoOfSync.Visible;
        if (this.tbxNoOfSyncs.Visible)
        {
          // Guarded so that showing the device value does not mark the box as edited.
          this.noOfSyncsIsChangedProgrammatic = true;
          this.tbxNoOfSyncs.Text = this.transmissionType.ToString(CultureSettings.RegionalSettings);
          this.noOfSyncsIsChangedProgrammatic = false;
        }

        if (connectionState == ConnectionState.Disconnect)
        {
          tbxNoOfSyncs.Enabled = true;
        }
        else
        {
        tbxNoOfSyncs.Enabled = !PdoIsActivated && !viewOnlyModeIsActive && !wapIsActive && (1 == this.cbxTransferMode.SelectedIndex);
        }
      }

      transferModeChangedProgrammatically = false;

      // The mapping table is pointed at the fixed root for the PDO name only when the name
      // changes; names other than the six listed leave it unchanged.
      if (pdoString != lastPdo)
      {
        lastPdo = pdoString;
        switch (pdoString)
        {
          case "RPDO1":
            this.fieldbusMappingTableControl.MappingParameter = new IndexId(5632, 0);
            this.fieldbusMappingTableControl.AppliedPdoType = Lanrovel.Gui.CommonDialogs.PdoType.RPDO;
            this.fieldbusMappingTableControl.RefreshData();

            break;

          case "RPDO2":
            this.fieldbusMappingTableControl.MappingParameter = new IndexId(5633, 0);
            this.fieldbusMappingTableControl.AppliedPdoType = Lanrovel.Gui.CommonDialogs.PdoType.RPDO;
            this.fieldbusMappingTableControl.RefreshData();

            break;

          case "RPDO3":
            this.fieldbusMappingTableControl.MappingParameter = new IndexId(5634, 0);
            this.fieldbusMappingTableControl.AppliedPdoType = Lanrovel.Gui.CommonDialogs.PdoType.RPDO;
            this.fieldbusMappingTableControl.RefreshData();

            break;

          case "TPDO1":
            this.fieldbusMappingTableControl.MappingParameter = new IndexId(6656, 0);
            this.fieldbusMappingTableControl.AppliedPdoType = Lanrovel.Gui.CommonDialogs.PdoType.TPDO;
            this.fieldbusMappingTableControl.RefreshData();

            break;

          case "TPDO2":
            this.fieldbusMappingTableControl.MappingParameter = new IndexId(6657, 0);
            this.fieldbusMappingTableControl.AppliedPdoType = Lanrovel.Gui.CommonDialogs.PdoType.TPDO;
            this.fieldbusMappingTableControl.RefreshData();

            break;

          case "TPDO3":
            this.fieldbusMappingTableControl.MappingParameter = new IndexId(6658, 0);
            this.fieldbusMappingTableControl.AppliedPdoType = Lanrovel.Gui.CommonDialogs.PdoType.TPDO;
            this.fieldbusMappingTableControl.RefreshData();

            break;
        }
      }

      // Background colors distinguish device and offline values, and editable from read-only ones.
      if (ConnectionState.Connect == connectionState)
      {
        this.tbxNoOfSyncs.BackColor = this.tbxNoOfSyncs.Enabled ? Colors.DeviceValue : Colors.DeviceReadOnlyValue;
      }
      else
      {
        this.tbxNoOfSyncs.BackColor = this.tbxNoOfSyncs.Enabled ? Colors.OfflineValue : Colors.OfflineReadOnlyValue;
      }
    }

    /// <summary>
    /// Gets a value indicating whether the PDO is activated.
    /// </summary>
    private bool PdoIsActivated
    {
      get
      {
        // Bit 31 set means the object is not valid, so a cleared bit reads as activated; e.g.
        // 0x80000181 is deactivated and 0x00000181 is activated.
        return (cobIdValue & 0x80000000) == 0;
      }
    }

    /// <summary>
    /// Gets a value indicating whether Rtr is allowed for the PDO or not.
    /// </summary>
    private bool RtrIsAllowed
    {
      get
      {
        // Bit 30 set means remote requests are not allowed, so a cleared bit reads as allowed.
        return (cobIdValue & 0x40000000) == 0;
      }
    }

    /// <summary>
    /// Gets the Can ID.
    /// </summary>
    private uint CanId
    {
      get
      {
        // Keeps the low 11 bits, the standard CAN identifier, e.g. 0x40000285 yields 0x285.
        return (cobIdValue & 0x000007FF);
      }
    }

    /// <summary>
    /// Event to be sent if deactivate button is clicked.
    /// </summary>
    /// <param name="sender">Sender of the event</param>
    /// <param name="e">event arguments</param>
    private void btnDeactivate_Click(object sender, EventArgs e)
    {
      IParameterResult parameterResult = parameterManager.Read(cobIdParameter);
      if (parameterResult.HasError)
      {
        return;
      }

      uint parameterValue = Convert.ToUInt32(parameterResult.ParameterValue.Value);
      // Sets bit 31 on the value just read so every other bit of the COB-ID keeps its device
      // value.
      parameterValue |= 0x80000000;

      IParameterValue pars = parameterManager.CreateParameterValue(cobIdParameter, parameterValue, null);

      parameterManager.Write(pars);
    }

    /// <summary>
    /// Event to be sent if activate button is clicked.
    /// </summary>
    /// <param name="sender">Sender of the event</param>
    /// <param name="e">event arguments</param>
    private void btnActivate_Click(object sender, EventArgs e)
    {
      IParameterResult parameterResult = parameterManager.Read(cobIdParameter);
      if (parameterResult.HasError)
      {
        return;
      }

      uint parameterValue = Convert.ToUInt32(parameterResult.ParameterValue.Value);
      // Clears bit 31 to activate, then merges in the identifier and, for transmit objects, the
      // remote-request bit from the panel.
      parameterValue &= 0x7FFFFFFF;

      uint canIdValue;
      // Substring(2) drops the "0x" prefix the text box is given on load and on confirm; if the
      // rest does not parse, the device's identifier bits are kept.
      if (uint.TryParse(this.tbxCanId.Text.Substring(2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out canIdValue))
      {
        // Clears the low 11 bits before adding, so the addition acts as a bitwise merge; this
        // relies on the parsed identifier not exceeding 0x7FF.
        parameterValue = (parameterValue & 0xFFFFF800) + canIdValue;
      }

      if (PdoType.Transmit == pdoType)
      {
        if (this.cbxRtrAllowed.Checked)
        {
          // Clearing bit 30 allows remote requests, setting it forbids them; receive objects leave
          // the bit as read.
          parameterValue = parameterValue & 0xBFFFFFFF;
        }
        else
        {
          parameterValue = parameterValue | 0x40000000;
        }
      }

      IParameterValue pars = parameterManager.CreateParameterValue(cobIdParameter, parameterValue, null);

      parameterManager.Write(pars);
    }

    /// <summary>
    /// Event to be sent if text of text box CanId changed.
    /// </summary>
    /// <param name="sender">Sender of the event</param>
    /// <param name="e">event arguments</param>
    private void tbxCanId_TextChanged(object sender, EventArgs e)
    {
      // Ignores text set from the device or by code, so only user typing marks the box as edited.
      if (readCanIdAndRtrFirstTime || canIdIsChangedProgrammatic)
      {
        return;
      }

      canIdChanged = true;

      ValidateCanId();

      SetCanIdFontAndForeColor();
    }

    /// <summary>
    /// Validates the data for CAN ID.
    /// </summary>
    private void ValidateCanId()
    {
      // With the "0x" prefix the text is hexadecimal, without it decimal; a bare "0x" counts as 0.
      // Values above 0x7FF, the 11-bit limit, are invalid.
      if (this.tbxCanId.Text.StartsWith("0x"))
      {
        if (this.tbxCanId.Text.Equals("0x"))
        {
          canIdValue = 0;
          canIdValid = true;
          return;
        }

        if (uint.TryParse(this.tbxCanId.Text.Substring(2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out canIdValue))
        {
          // 11 bit is the maximum value
          if (0x7FF >= canIdValue)
          {
            canIdValid = true;
            return;
          }
        }
      }
      else
      {
        if (uint.TryParse(this.tbxCanId.Text, NumberStyles.None, CultureInfo.InvariantCulture, out canIdValue))
        {
          // 11 bit is the maximum value
          if (0x7FF >= canIdValue)
          {
            canIdValid = true;
            return;
          }
        }
      }

      canIdValid = false;
    }

    /// <summary>
    /// Sets the font and the fore color depending on control state.
    /// </summary>
    private void SetCanIdFontAndForeColor()
    {
      if (this.canIdChanged)
      {
        if (!this.canIdValid)
        {
          tbxCanId.Font = editFont;
          tbxCanId.ForeColor = Colors.EditInvalid;
        }
        else
        {
          tbxCanId.Font = editFont;
          tbxCanId.ForeColor = Colors.EditChanged;
        }
      }
      else
      {
        tbxCanId.Font = defaultFont;
        tbxCanId.ForeColor = defaultForeColor;
      }
    }

    /// <summary>
    /// Ends the Can Id editing process.
    /// If an illegal input was done the former value will be restored.
    /// </summary>
    private void ConfirmCanIdEdit()
    {
      this.canIdChanged = false;

      ValidateCanId();

      canIdIsChangedProgrammatic = true;
      // Normalizes the text to hex, e.g. a typed "385" becomes "0x181".
      tbxCanId.Text = "0x" + this.canIdValue.ToString("X");
      canIdIsChangedProgrammatic = false;

      oldCanIdString = this.tbxCanId.Text;

      SetCanIdFontAndForeColor();

      // Only while disconnected is the identifier written straight away; when connected it takes
      // effect through Activate.
      if (connectionState == ConnectionState.Disconnect)
      {
        IParameterResult parameterResult = parameterManager.Read(cobIdParameter);
        if (parameterResult.HasError)
        {
          return;
        }

        uint parameterValue = Convert.ToUInt32(parameterResult.ParameterValue.Value);

        uint newCanIdValue;
        if (uint.TryParse(this.tbxCanId.Text.Substring(2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out newCanIdValue))
        {
          parameterValue = (parameterValue & 0xFFFFF800) + newCanIdValue;
        }

        if (PdoType.Transmit == pdoType)
        {
          if (this.cbxRtrAllowed.Checked)
          {
            parameterValue = parameterValue & 0xBFFFFFFF;
          }
          else
          {
            parameterValue = parameterValue | 0x40000000;
          }
        }
        IParameterValue pars = parameterManager.CreateParameterValue(cobIdParameter, parameterValue, null);

        parameterManager.Write(pars);
      }
    }

    /// <summary>
    /// Cancels the Can Id editing process and restores the former value.
    /// </summary>
    private void CancelCanIdEdit()
    {
      this.canIdChanged = false;
      this.canIdValid = true;

      canIdIsChangedProgrammatic = true;
      tbxCanId.Text = oldCanIdString;
      canIdIsChangedProgrammatic = false;

      SetCanIdFontAndForeColor();
    }

    /// <summary>
    /// Key pressed event of the Can Id text box.
    /// </summary>
    /// <param name="sender">Sender of the event</param>
    /// <param name="e">Event arguments</param>
    private void tbxCanId_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
    {
      if (e.KeyCode == Keys.Return)
      {
        if (this.canIdValid)
        {
          ConfirmCanIdEdit();
        }
        else
        {
          CancelCanIdEdit();
        }
      }
    }

    /// <summary>
    /// Key pressed event of the Can Id text box.
    /// </summary>
    /// <param name="sender">Sender of the event</param>
    /// <param name="e">Event arguments</param>
    private void tbxCanId_KeyDown(object sender, KeyEventArgs e)
    {
      if (e.KeyCode == Keys.Escape)
      {
        CancelCanIdEdit();
        e.Handled = true;
      }
    }

    /// <summary>
    /// Leave event of the Can Id text box.
    /// </summary>
    /// <param name="sender">Sender of the event</param>
    /// <param name="e">Event arguments</param>
    private void tbxCanId_Leave(object sender, EventArgs e)
    {
      // Leaving the box without Return or Escape drops the edit and restores the last confirmed
      // text.
      if (this.canIdChanged)
      {
        CancelCanIdEdit();
      }
    }

    /// <summary>
    /// Event to be sent if text of text box NoOfSyncs changed.
    /// </summary>
    /// <param name="sender">Sender of the event</param>
    /// <param name="e">event arguments</param>
    private void tbxNoOfSyncs_TextChanged(object sender, EventArgs e)
    {
      if (noOfSyncsIsChangedProgrammatic)
      {
        return;
      }

      this.noOfSyncsChanged = true;

      ValidateNoOfSyncs();

      SetNoOfSyncsFontAndForeColor();
    }

    /// <summary>
    /// Validates the data for NoOfSyncs.
    /// </summary>
    private void ValidateNoOfSyncs()
    {
      // Valid sync counts are 1 to 240 in plain decimal, with no sign or spaces.
      if (uint.TryParse(this.tbxNoOfSyncs.Text, NumberStyles.None, CultureInfo.InvariantCulture, out this.noOfSyncsValue))
      {
        if ((1 <= this.noOfSyncsValue) && (240 >= this.noOfSyncsValue))
        {
          this.noOfSyncsValid = true;
          return;
        }
      }

      this.noOfSyncsValid = false;
    }

    /// <summary>
    /// Sets the font and the fore color depending on control state.
    /// </summary>
    private void SetNoOfSyncsFontAndForeColor()
    {
      if (this.noOfSyncsChanged)
      {
        if (!this.noOfSyncsValid)
        {
          tbxNoOfSyncs.Font = editFont;
          tbxNoOfSyncs.ForeColor = Colors.EditInvalid;
        }
        else
        {
          tbxNoOfSyncs.Font = editFont;
          tbxNoOfSyncs.ForeColor = Colors.EditChanged;
        }
      }
      else
      {
        tbxNoOfSyncs.Font = defaultFont;
        tbxNoOfSyncs.ForeColor = defaultForeColor;
      }
    }

    /// <summary>
    /// Ends the NoOfSyncs editing process and writes the value.
    /// </summary>
    private void ConfirmNoOfSyncsEdit()
    {
      this.noOfSyncsChanged = false;

      ValidateNoOfSyncs();

      oldNoOfSyncsString = this.tbxNoOfSyncs.Text;

      SetNoOfSyncsFontAndForeColor();

      // The typed count is written as the transmission type itself, so 10 means a transmission
      // every tenth sync.
      IParseResult pars = this.parameterManager.Parse(this.transmissionTypeParameter, this.tbxNoOfSyncs.Text);
      this.parameterManager.Write(pars.Value);
    }

    /// <summary>
    /// Cancels the NoOfSyncs editing process and restores the former value.
    /// </summary>
    private void CancelNoOfSyncsEdit()
    {
      this.noOfSyncsChanged = false;
      this.noOfSyncsValid = true;

      noOfSyncsIsChangedProgrammatic = true;
      tbxNoOfSyncs.Text = oldNoOfSyncsString;
      noOfSyncsIsChangedProgrammatic = false;

      SetNoOfSyncsFontAndForeColor();
    }

    /// <summary>
    /// Key pressed event of the NoOfSyncs text box.
    /// </summary>
    /// <param name="sender">Sender of the event</param>
    /// <param name="e">Event arguments</param>
    private void tbxNoOfSyncs_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
    {
      if (e.KeyCode == Keys.Return)
      {
        if (this.noOfSyncsValid)
        {
          ConfirmNoOfSyncsEdit();
        }
        else
        {
          CancelNoOfSyncsEdit();
        }
      }
    }

    /// <summary>
    /// Key pressed event of the NoOfSyncs text box.
    /// </summary>
    /// <param name="sender">Sender of the event</param>
    /// <param name="e">Event arguments</param>
    private void tbxNoOfSyncs_KeyDown(object sender, KeyEventArgs e)
    {
      if (e.KeyCode == Keys.Escape)
      {
        CancelNoOfSyncsEdit();
        e.Handled = true;
      }
    }

    /// <summary>
    /// Leave event of the NoOfSyncs text box.
    /// </summary>
    /// <param name="sender">Sender of the event</param>
    /// <param name="e">Event arguments</param>
    private void tbxNoOfSyncs_Leave(object sender, EventArgs e)
    {
      if (this.noOfSyncsChanged)
      {
        CancelNoOfSyncsEdit();
      }
    }

    /// <summary>
    /// Event to be sent if edit button is clicked.
    /// </summary>
    /// <param name="sender">Sender of the event</param>
    /// <param name="e">event arguments</param>
    private void btnEdit_Click(object sender, System.EventArgs e)
    {
#if MISSING_DIALOGS
      PdoMappingForm pdoMappingForm = new PdoMappingForm();
      List<MappingEntry> mappingEntries = new List<MappingEntry>();

      foreach (IParameter mappedParameter in this.fieldbusMappingTableControl.MappedParameters.Values)
      {
        if (mappedParameter != null)
        {
          mappingEntries.Add(MappingEntry.Create(mappedParameter));
        }
      }

      pdoMappingForm.Initialize(myDevice, pdoType, this.pdoString, mappingEntries);

      DialogResult dialogResult = pdoMappingForm.ShowDialog();
      if (DialogResult.Cancel == dialogResult)
      {
        return;
      }

      // Receive mapping roots start at 0x1600 and transmit roots at 0x1A00 (0x1600 + 0x400), so
      // PDO 2 of a transmit object maps to 0x1A01.
      int rootIndex = 0x1600 + this.pdoIndex - 1;
      if (this.pdoType == PdoType.Transmit)
      {
        rootIndex = rootIndex + 0x400;
      }

      IIndexParameter mapNrOfEntriesParameter = this.parameterManager.GetIndexParameter(
          this.myDevice,
          rootIndex,
          0);
      // The entry count is written as zero before the entries and restored after them, so the
      // device never holds a count that points at half-written entries.
      IParseResult parseResult = this.parameterManager.Parse(mapNrOfEntriesParameter, "0");
      this.parameterManager.Write(parseResult.Value);

      // All eight entries are written each time; slots past the list's count are written as zero
      // so stale entries from a longer previous mapping do not remain.
      for (int i = 1; i <= 8; i++)
      {
        IIndexParameter mapEntryParameter = this.parameterManager.GetIndexParameter(
            this.myDevice,
            rootIndex,
            i);

        uint value;
        if (i <= pdoMappingForm.MappingList.Count)
        {
          MappingEntry mappingEntry = pdoMappingForm.MappingList[i - 1];

          // Packs one mapping entry as index in bits 16..31, sub-index in bits 8..15 and bit
          // length in bits 0..7, e.g. index 0x6040, sub-index 0, 16 bits gives 0x60400010.
          value = Convert.ToUInt32(
              (Convert.ToUInt32(mappingEntry.Index) << 16)
              + (Convert.ToUInt32(mappingEntry.SubIndex) << 8)
              + mappingEntry.BitLength);
        }
        else
        {
          value = 0;
        }

        parseResult = this.parameterManager.Parse(mapEntryParameter, value.ToString(CultureInfo.InvariantCulture));
        this.parameterManager.Write(parseResult.Value);
      }

      // The count is written last and equals the number of entries chosen in the dialog, from zero
      // up to eight.
      parseResult = this.parameterManager.Parse(mapNrOfEntriesParameter, pdoMappingForm.MappingList.Count.ToString(CultureInfo.InvariantCulture));
      this.parameterManager.Write(parseResult.Value);

      // The form is disposed only on the non-cancel path; a cancelled dialog returns before this
      // line.
      pdoMappingForm.Dispose();
      this.fieldbusMappingTableControl.RefreshData();
#endif
    }

    /// <summary>
    /// Event to be sent if check button is checked/unchecked.
    /// </summary>
    /// <param name="sender">Sender of the event</param>
    /// <param name="e">event arguments</param>
    private void cbxRtrAllowed_CheckedChanged(object sender, EventArgs e)
    {
      // Remote-request changes are written at once only while disconnected; when connected they
      // are applied by Activate.
      if (connectionState != (ConnectionState.Disconnect))
      {
        return;
      }
      if (readCanIdAndRtrFirstTime)
      {
        return;
      }

      if (cobIdChangedByDevice)
      {
        return;
      }

      IParameterResult parameterResult = parameterManager.Read(cobIdParameter);
      if (parameterResult.HasError)
      {
        return;
      }

      uint parameterValue = Convert.ToUInt32(parameterResult.ParameterValue.Value);

      uint canIdValue;
      if (uint.TryParse(this.tbxCanId.Text.Substring(2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out canIdValue))
      {
        parameterValue = (parameterValue & 0xFFFFF800) + canIdValue;
      }

      if (PdoType.Transmit == pdoType)
      {
        if (this.cbxRtrAllowed.Checked)
        {
          parameterValue = parameterValue & 0xBFFFFFFF;
        }
        else
        {
          parameterValue = parameterValue | 0x40000000;
        }
      }

      IParameterValue pars = parameterManager.CreateParameterValue(cobIdParameter, parameterValue, null);

      parameterManager.Write(pars);
    }

    #region Internal types
    /// <summary>
    /// Specifies the PDO type.
    /// </summary>
    internal enum PdoType : int
    {
      /// <summary>
      /// Received PDO.
      /// </summary>
      Receive = 0,

      /// <summary>
      /// Transmitted PDO.
      /// </summary>
      Transmit = 1
    }

    #endregion // Internal types

    /// <summary>
    /// Hooks the reload events of the mapping table and shows it.
    /// </summary>
    public void OnShow()
    {
      if (fieldbusMappingTableControl != null)
      {
        // Initialize also subscribes these handlers, so each OnShow without a matching OnHide adds
        // another subscription.
        fieldbusMappingTableControl.ReloadDataStart += new EventHandler(FieldbusMappingTableControlOnReloadDataStart);
        fieldbusMappingTableControl.ReloadDataFinished += new EventHandler(FieldbusMappingTableControlOnReloadDataFinished);

        fieldbusMappingTableControl.OnShow();
      }
    }

    /// <summary>
    /// Unhooks the reload events of the mapping table and hides it.
    /// </summary>
    public void OnHide()
    {
      if (fieldbusMappingTableControl != null)
      {
        fieldbusMappingTableControl.ReloadDataStart -= new EventHandler(FieldbusMappingTableControlOnReloadDataStart);
        fieldbusMappingTableControl.ReloadDataFinished -= new EventHandler(FieldbusMappingTableControlOnReloadDataFinished);

        fieldbusMappingTableControl.OnHide();
      }
    }

    #endregion // Private methods and events
        
    #region Instance attributes

    private IDevice myDevice = null;
    private IIndexParameterManager parameterManager = null;
    private IWriteAccessProtectionManager wapManager = null;
    private bool viewOnlyModeIsActive = false;
    /// <summary>
    /// While true the identifier and remote-request fields are loaded from the device and their
    /// change handlers do nothing.
    /// </summary>
    private bool readCanIdAndRtrFirstTime = true; // this flag is set to false after the first cob id read

    // Connection and write access protection state
    private IConnectionManager connectionManager = null;
    private ConnectionState connectionState = ConnectionState.Disconnect;
    private bool wapIsActive = false;
    private bool wapStateChanged = false;

    // Pdo Configuration controls
    private PdoType pdoType;
    private string pdoString;
    private int pdoIndex;
    
    // Cob-Id controls
    private IIndexParameter cobIdParameter = null;
    private uint cobIdValue = 0;
    private bool cobIdChangedByDevice = false;

    // Transmission type controls
    private IIndexParameter transmissionTypeParameter = null;
    private byte transmissionType = 0;
    private bool transferModeChangedProgrammatically = false;

    // Can Id controls
    private bool canIdChanged = false;
    private bool canIdValid = false;
    private uint canIdValue = 0;
    private string oldCanIdString = string.Empty;
    private Font defaultFont;
    private Font editFont;
    private Color defaultForeColor;
    private bool canIdIsChangedProgrammatic = false;

    // No of syncs controls
    private bool noOfSyncsChanged = false;
    private bool noOfSyncsValid = false;
    private uint noOfSyncsValue = 0;
    private string oldNoOfSyncsString = string.Empty;
    private bool noOfSyncsIsChangedProgrammatic = false;

    // Reload
    public event EventHandler ReloadDataStarted;
    public event EventHandler ReloadDataFinished;

    // Last pdo
    private string lastPdo = string.Empty;
        
    #endregion // Instance attributes
  }
}
