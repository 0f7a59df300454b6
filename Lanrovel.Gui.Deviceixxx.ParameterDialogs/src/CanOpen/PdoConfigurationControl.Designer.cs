namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.CanOpen
{
  partial class PdoConfigurationControl
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        if (editFont != null)
        {
          editFont.Dispose();
          editFont = null;
        }

        if (fieldbusMappingTableControl != null)
        {
          fieldbusMappingTableControl.Dispose();
          fieldbusMappingTableControl = null;
        }

        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary>
    /// Required method for Designer support.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PdoConfigurationControl));
      this.parameterDialogLabel3 = new Lanrovel.GuiToolbox.ParameterDialogLabel();
      this.parameterDialogLabelTransmissionType = new Lanrovel.GuiToolbox.ParameterDialogLabel();
      this.parameterDialogLabelCobId = new Lanrovel.GuiToolbox.ParameterDialogLabel();
      this.parCtrlEventTime = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
      this.parameterMonitorComponent = new Lanrovel.Gui.ParameterToolbox.ParameterMonitorComponent(this.components);
      this.parCtrlInhibitTime = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
      this.parCtrlTransmissionType = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
      this.parCtrlCobId = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
      this.btnDeactivate = new System.Windows.Forms.Button();
      this.btnActivate = new System.Windows.Forms.Button();
      this.parameterValueComponent_CobId = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
      this.parameterDialogLabelCanId = new Lanrovel.GuiToolbox.ParameterDialogLabel();
      this.parameterDialogLabelRtrAllowed = new Lanrovel.GuiToolbox.ParameterDialogLabel();
      this.tbxCanId = new System.Windows.Forms.TextBox();
      this.cbxRtrAllowed = new System.Windows.Forms.CheckBox();
      this.parameterDialogLabelChangesOnlyIfDeactivated = new Lanrovel.GuiToolbox.ParameterDialogLabel();
      this.cbxTransferMode = new System.Windows.Forms.ComboBox();
      this.parameterDialogLabelTransferMode = new Lanrovel.GuiToolbox.ParameterDialogLabel();
      this.parameterDialogLabelNoOfSync = new Lanrovel.GuiToolbox.ParameterDialogLabel();
      this.tbxNoOfSyncs = new System.Windows.Forms.TextBox();
      this.parameterValueComponent_TransmissionType = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
      this.parameterDialogLabel5 = new Lanrovel.GuiToolbox.ParameterDialogLabel();
      this.parameterDialogLabel6 = new Lanrovel.GuiToolbox.ParameterDialogLabel();
      this.parameterDialogLabelDeactivationText = new Lanrovel.GuiToolbox.ParameterDialogLabel();
      this.fieldbusMappingTableControl = new Lanrovel.Gui.CommonDialogs.FieldbusMappingTableControl();
      this.btnEdit = new System.Windows.Forms.Button();
      this.parameterDialogLabelEventTimer = new Lanrovel.GuiToolbox.ParameterDialogLabel();
      this.SuspendLayout();
      // 
      // parameterDialogLabel3
      // 
      resources.ApplyResources(this.parameterDialogLabel3, "parameterDialogLabel3");
      this.parameterDialogLabel3.Name = "parameterDialogLabel3";
      // 
      // parameterDialogLabelTransmissionType
      // 
      resources.ApplyResources(this.parameterDialogLabelTransmissionType, "parameterDialogLabelTransmissionType");
      this.parameterDialogLabelTransmissionType.Name = "parameterDialogLabelTransmissionType";
      // 
      // parameterDialogLabelCobId
      // 
      resources.ApplyResources(this.parameterDialogLabelCobId, "parameterDialogLabelCobId");
      this.parameterDialogLabelCobId.Name = "parameterDialogLabelCobId";
      // 
      // parCtrlEventTime
      // 
      this.parCtrlEventTime.AllowEdit = false;
      resources.ApplyResources(this.parCtrlEventTime, "parCtrlEventTime");
      this.parCtrlEventTime.Name = "parCtrlEventTime";
      this.parCtrlEventTime.ParameterId = null;
      this.parCtrlEventTime.ParameterMonitor = this.parameterMonitorComponent;
      // 
      // parCtrlInhibitTime
      // 
      this.parCtrlInhibitTime.AllowEdit = false;
      resources.ApplyResources(this.parCtrlInhibitTime, "parCtrlInhibitTime");
      this.parCtrlInhibitTime.Name = "parCtrlInhibitTime";
      this.parCtrlInhibitTime.ParameterId = null;
      this.parCtrlInhibitTime.ParameterMonitor = this.parameterMonitorComponent;
      // 
      // parCtrlTransmissionType
      // 
      this.parCtrlTransmissionType.AllowEdit = false;
      this.parCtrlTransmissionType.LanrovelLayout = 12;
      resources.ApplyResources(this.parCtrlTransmissionType, "parCtrlTransmissionType");
      this.parCtrlTransmissionType.Name = "parCtrlTransmissionType";
      this.parCtrlTransmissionType.ParameterId = null;
      this.parCtrlTransmissionType.ParameterMonitor = this.parameterMonitorComponent;
      // 
      // parCtrlCobId
      // 
      this.parCtrlCobId.AllowEdit = false;
      this.parCtrlCobId.LanrovelLayout = 16;
      resources.ApplyResources(this.parCtrlCobId, "parCtrlCobId");
      this.parCtrlCobId.Name = "parCtrlCobId";
      this.parCtrlCobId.ParameterId = null;
      this.parCtrlCobId.ParameterMonitor = this.parameterMonitorComponent;
      // 
      // btnDeactivate
      // 
      resources.ApplyResources(this.btnDeactivate, "btnDeactivate");
      this.btnDeactivate.Name = "btnDeactivate";
      this.btnDeactivate.UseVisualStyleBackColor = true;
      this.btnDeactivate.Click += new System.EventHandler(this.btnDeactivate_Click);
      // 
      // btnActivate
      // 
      resources.ApplyResources(this.btnActivate, "btnActivate");
      this.btnActivate.Name = "btnActivate";
      this.btnActivate.UseVisualStyleBackColor = true;
      this.btnActivate.Click += new System.EventHandler(this.btnActivate_Click);
      // 
      // parameterValueComponent_CobId
      // 
      this.parameterValueComponent_CobId.ParameterId = null;
      this.parameterValueComponent_CobId.ParameterMonitor = this.parameterMonitorComponent;
      this.parameterValueComponent_CobId.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent_CobId_ParameterResultNotified);
      // 
      // parameterDialogLabelCanId
      // 
      resources.ApplyResources(this.parameterDialogLabelCanId, "parameterDialogLabelCanId");
      this.parameterDialogLabelCanId.Name = "parameterDialogLabelCanId";
      // 
      // parameterDialogLabelRtrAllowed
      // 
      resources.ApplyResources(this.parameterDialogLabelRtrAllowed, "parameterDialogLabelRtrAllowed");
      this.parameterDialogLabelRtrAllowed.Name = "parameterDialogLabelRtrAllowed";
      // 
      // tbxCanId
      // 
      resources.ApplyResources(this.tbxCanId, "tbxCanId");
      this.tbxCanId.Name = "tbxCanId";
      this.tbxCanId.TextChanged += new System.EventHandler(this.tbxCanId_TextChanged);
      this.tbxCanId.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbxCanId_KeyDown);
      this.tbxCanId.Leave += new System.EventHandler(this.tbxCanId_Leave);
      this.tbxCanId.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.tbxCanId_PreviewKeyDown);
      // 
      // cbxRtrAllowed
      // 
      resources.ApplyResources(this.cbxRtrAllowed, "cbxRtrAllowed");
      this.cbxRtrAllowed.Name = "cbxRtrAllowed";
      this.cbxRtrAllowed.UseVisualStyleBackColor = true;
      this.cbxRtrAllowed.CheckedChanged += new System.EventHandler(this.cbxRtrAllowed_CheckedChanged);
      // 
      // parameterDialogLabelChangesOnlyIfDeactivated
      // 
      resources.ApplyResources(this.parameterDialogLabelChangesOnlyIfDeactivated, "parameterDialogLabelChangesOnlyIfDeactivated");
      this.parameterDialogLabelChangesOnlyIfDeactivated.Name = "parameterDialogLabelChangesOnlyIfDeactivated";
      // 
      // cbxTransferMode
      // 
      this.cbxTransferMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      resources.ApplyResources(this.cbxTransferMode, "cbxTransferMode");
      this.cbxTransferMode.FormattingEnabled = true;
      this.cbxTransferMode.Name = "cbxTransferMode";
      this.cbxTransferMode.SelectedIndexChanged += new System.EventHandler(this.cbxTransferMode_SelectedIndexChanged);
      // 
      // parameterDialogLabelTransferMode
      // 
      resources.ApplyResources(this.parameterDialogLabelTransferMode, "parameterDialogLabelTransferMode");
      this.parameterDialogLabelTransferMode.Name = "parameterDialogLabelTransferMode";
      // 
      // parameterDialogLabelNoOfSync
      // 
      resources.ApplyResources(this.parameterDialogLabelNoOfSync, "parameterDialogLabelNoOfSync");
      this.parameterDialogLabelNoOfSync.Name = "parameterDialogLabelNoOfSync";
      // 
      // tbxNoOfSyncs
      // 
      resources.ApplyResources(this.tbxNoOfSyncs, "tbxNoOfSyncs");
      this.tbxNoOfSyncs.Name = "tbxNoOfSyncs";
      this.tbxNoOfSyncs.TextChanged += new System.EventHandler(this.tbxNoOfSyncs_TextChanged);
      this.tbxNoOfSyncs.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbxNoOfSyncs_KeyDown);
      this.tbxNoOfSyncs.Leave += new System.EventHandler(this.tbxNoOfSyncs_Leave);
      this.tbxNoOfSyncs.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.tbxNoOfSyncs_PreviewKeyDown);
      // 
      // parameterValueComponent_TransmissionType
      // 
      this.parameterValueComponent_TransmissionType.ParameterId = null;
      this.parameterValueComponent_TransmissionType.ParameterMonitor = this.parameterMonitorComponent;
      this.parameterValueComponent_TransmissionType.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent_TransmissionType_ParameterResultNotified);
      // 
      // parameterDialogLabel5
      // 
      resources.ApplyResources(this.parameterDialogLabel5, "parameterDialogLabel5");
      this.parameterDialogLabel5.Name = "parameterDialogLabel5";
      // 
      // parameterDialogLabel6
      // 
      resources.ApplyResources(this.parameterDialogLabel6, "parameterDialogLabel6");
      this.parameterDialogLabel6.Name = "parameterDialogLabel6";
      // 
      // parameterDialogLabelDeactivationText
      // 
      resources.ApplyResources(this.parameterDialogLabelDeactivationText, "parameterDialogLabelDeactivationText");
      this.parameterDialogLabelDeactivationText.Name = "parameterDialogLabelDeactivationText";
      // 
      // fieldbusMappingTableControl
      // 
      resources.ApplyResources(this.fieldbusMappingTableControl, "fieldbusMappingTableControl");
      this.fieldbusMappingTableControl.MappingParameter = null;
      this.fieldbusMappingTableControl.Name = "fieldbusMappingTableControl";
      this.fieldbusMappingTableControl.AppliedPdoType = Lanrovel.Gui.CommonDialogs.PdoType.None;
      this.fieldbusMappingTableControl.ReadOnly = false;
      this.fieldbusMappingTableControl.ShowEdit = false;
      this.fieldbusMappingTableControl.Title = null;
      // 
      // btnEdit
      // 
      resources.ApplyResources(this.btnEdit, "btnEdit");
      this.btnEdit.Name = "btnEdit";
      this.btnEdit.UseVisualStyleBackColor = true;
      this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
      // 
      // parameterDialogLabelEventTimer
      // 
      resources.ApplyResources(this.parameterDialogLabelEventTimer, "parameterDialogLabelEventTimer");
      this.parameterDialogLabelEventTimer.Name = "parameterDialogLabelEventTimer";
      // 
      // PdoConfigurationControl
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
      this.Controls.Add(this.parameterDialogLabelEventTimer);
      this.Controls.Add(this.btnEdit);
      this.Controls.Add(this.fieldbusMappingTableControl);
      this.Controls.Add(this.parameterDialogLabelDeactivationText);
      this.Controls.Add(this.parameterDialogLabel6);
      this.Controls.Add(this.parameterDialogLabel5);
      this.Controls.Add(this.cbxTransferMode);
      this.Controls.Add(this.parameterDialogLabelChangesOnlyIfDeactivated);
      this.Controls.Add(this.cbxRtrAllowed);
      this.Controls.Add(this.tbxNoOfSyncs);
      this.Controls.Add(this.tbxCanId);
      this.Controls.Add(this.parameterDialogLabelNoOfSync);
      this.Controls.Add(this.parameterDialogLabelRtrAllowed);
      this.Controls.Add(this.parameterDialogLabelTransferMode);
      this.Controls.Add(this.parameterDialogLabelCanId);
      this.Controls.Add(this.btnActivate);
      this.Controls.Add(this.btnDeactivate);
      this.Controls.Add(this.parameterDialogLabel3);
      this.Controls.Add(this.parameterDialogLabelTransmissionType);
      this.Controls.Add(this.parameterDialogLabelCobId);
      this.Controls.Add(this.parCtrlEventTime);
      this.Controls.Add(this.parCtrlInhibitTime);
      this.Controls.Add(this.parCtrlTransmissionType);
      this.Controls.Add(this.parCtrlCobId);
      this.Name = "PdoConfigurationControl";
      resources.ApplyResources(this, "$this");
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion

    private Lanrovel.Gui.ParameterToolbox.ParameterMonitorComponent parameterMonitorComponent;
    private Lanrovel.Gui.ParameterToolbox.ParameterControl parCtrlCobId;
    private Lanrovel.Gui.ParameterToolbox.ParameterControl parCtrlTransmissionType;
    private Lanrovel.Gui.ParameterToolbox.ParameterControl parCtrlInhibitTime;
    private Lanrovel.Gui.ParameterToolbox.ParameterControl parCtrlEventTime;
    private Lanrovel.GuiToolbox.ParameterDialogLabel parameterDialogLabelCobId;
    private Lanrovel.GuiToolbox.ParameterDialogLabel parameterDialogLabelTransmissionType;
    private Lanrovel.GuiToolbox.ParameterDialogLabel parameterDialogLabel3;
    private System.Windows.Forms.Button btnDeactivate;
    private System.Windows.Forms.Button btnActivate;
    private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent_CobId;
    private Lanrovel.GuiToolbox.ParameterDialogLabel parameterDialogLabelCanId;
    private Lanrovel.GuiToolbox.ParameterDialogLabel parameterDialogLabelRtrAllowed;
    private System.Windows.Forms.TextBox tbxCanId;
    private System.Windows.Forms.CheckBox cbxRtrAllowed;
    private Lanrovel.GuiToolbox.ParameterDialogLabel parameterDialogLabelChangesOnlyIfDeactivated;
    private System.Windows.Forms.ComboBox cbxTransferMode;
    private Lanrovel.GuiToolbox.ParameterDialogLabel parameterDialogLabelTransferMode;
    private Lanrovel.GuiToolbox.ParameterDialogLabel parameterDialogLabelNoOfSync;
    private System.Windows.Forms.TextBox tbxNoOfSyncs;
    private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent_TransmissionType;
    private Lanrovel.GuiToolbox.ParameterDialogLabel parameterDialogLabel5;
    private Lanrovel.GuiToolbox.ParameterDialogLabel parameterDialogLabel6;
    private Lanrovel.GuiToolbox.ParameterDialogLabel parameterDialogLabelDeactivationText;
    private Lanrovel.Gui.CommonDialogs.FieldbusMappingTableControl fieldbusMappingTableControl;
    private System.Windows.Forms.Button btnEdit;
    private Lanrovel.GuiToolbox.ParameterDialogLabel parameterDialogLabelEventTimer;
  }
}
