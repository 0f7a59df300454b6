namespace Lanrovel.Gui.MotionControls
{
  partial class Axis_Diagnosis_RealDrive
  {
    /// <summary> 
    /// Erforderliche Designervariable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary> 
    /// Veraltete Ressourcen bereinigen.
    /// </summary>
    /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Vom Komponenten-Designer generierter Code

    /// <summary> 
    /// Erforderliche Methode für die Designerunterstützung. 
    /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Axis_Diagnosis_RealDrive));
      this.parameterValueComponentAxisStatus1 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
      this.parameterMonitorComponentIdent = new Lanrovel.Gui.ParameterToolbox.ParameterMonitorComponent(this.components);
      this.expandablePanelStatus = new Lanrovel.GuiToolbox.ExpandablePanel();
      this.pcAxisState = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
      this.parameterMonitorComponentStatus = new Lanrovel.Gui.ParameterToolbox.ParameterMonitorComponent(this.components);
      this.pcControlMode = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
      this.pcErrorID = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
      this.pcErrorInst = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
      this.pcSetTorque = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
      this.pcFollowingEror = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
      this.pcActTorque = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
      this.pcSetAcceleration = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
      this.pcActAcceleration = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
      this.pcSetVelocity = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
      this.pcActVelocity = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
      this.ledControlSTO = new Lanrovel.Gui.ParameterToolbox.LedControl();
      this.ledControlError = new Lanrovel.Gui.ParameterToolbox.LedControl();
      this.ledControlWarning = new Lanrovel.Gui.ParameterToolbox.LedControl();
      this.ledControlNegHWLimit = new Lanrovel.Gui.ParameterToolbox.LedControl();
      this.ledControlPosHWLimit = new Lanrovel.Gui.ParameterToolbox.LedControl();
      this.ledControlNegSWLimit = new Lanrovel.Gui.ParameterToolbox.LedControl();
      this.ledControlSWLimitEnabled = new Lanrovel.Gui.ParameterToolbox.LedControl();
      this.ledControlPosSWLimit = new Lanrovel.Gui.ParameterToolbox.LedControl();
      this.ledControlHomed = new Lanrovel.Gui.ParameterToolbox.LedControl();
      this.pcSetPosition = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
      this.ledControlEnabled = new Lanrovel.Gui.ParameterToolbox.LedControl();
      this.ledControlReady = new Lanrovel.Gui.ParameterToolbox.LedControl();
      this.pcActPosition = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
      this.expandablePanelIdentification = new Lanrovel.GuiToolbox.ExpandablePanel();
      this.Achsmodus = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
      this.pcAxisName = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
      this.pcDeviceType = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
      this.ledControlVirtual = new Lanrovel.Gui.ParameterToolbox.LedControl();
      this.parameterValueComponentAxisStatus2 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
      this.parameterValueComponentAxisType1 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
      this.parameterValueComponentAxisType2 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
      this.parameterValueComponentAxisMode2 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
      this.expandablePanelStatus.SuspendLayout();
      this.expandablePanelIdentification.SuspendLayout();
      this.SuspendLayout();
      // 
      // parameterValueComponentAxisStatus1
      // 
      this.parameterValueComponentAxisStatus1.ParameterId = "Sub5Offset0";
      this.parameterValueComponentAxisStatus1.ParameterMonitor = this.parameterMonitorComponentIdent;
      this.parameterValueComponentAxisStatus1.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponentAxisStatus1_ParameterResultNotified);
      // 
      // expandablePanelStatus
      // 
      this.expandablePanelStatus.Controls.Add(this.pcAxisState);
      this.expandablePanelStatus.Controls.Add(this.pcControlMode);
      this.expandablePanelStatus.Controls.Add(this.pcErrorID);
      this.expandablePanelStatus.Controls.Add(this.pcErrorInst);
      this.expandablePanelStatus.Controls.Add(this.pcSetTorque);
      this.expandablePanelStatus.Controls.Add(this.pcFollowingEror);
      this.expandablePanelStatus.Controls.Add(this.pcActTorque);
      this.expandablePanelStatus.Controls.Add(this.pcSetAcceleration);
      this.expandablePanelStatus.Controls.Add(this.pcActAcceleration);
      this.expandablePanelStatus.Controls.Add(this.pcSetVelocity);
      this.expandablePanelStatus.Controls.Add(this.pcActVelocity);
      this.expandablePanelStatus.Controls.Add(this.ledControlSTO);
      this.expandablePanelStatus.Controls.Add(this.ledControlError);
      this.expandablePanelStatus.Controls.Add(this.ledControlWarning);
      this.expandablePanelStatus.Controls.Add(this.ledControlNegHWLimit);
      this.expandablePanelStatus.Controls.Add(this.ledControlPosHWLimit);
      this.expandablePanelStatus.Controls.Add(this.ledControlNegSWLimit);
      this.expandablePanelStatus.Controls.Add(this.ledControlSWLimitEnabled);
      this.expandablePanelStatus.Controls.Add(this.ledControlPosSWLimit);
      this.expandablePanelStatus.Controls.Add(this.ledControlHomed);
      this.expandablePanelStatus.Controls.Add(this.pcSetPosition);
      this.expandablePanelStatus.Controls.Add(this.ledControlEnabled);
      this.expandablePanelStatus.Controls.Add(this.ledControlReady);
      this.expandablePanelStatus.Controls.Add(this.pcActPosition);
      resources.ApplyResources(this.expandablePanelStatus, "expandablePanelStatus");
      this.expandablePanelStatus.ExpandedHeight = 411;
      this.expandablePanelStatus.Name = "expandablePanelStatus";
      // 
      // pcAxisState
      // 
      this.pcAxisState.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.LcSRD;
      resources.ApplyResources(this.pcAxisState, "pcAxisState");
      this.pcAxisState.Name = "pcAxisState";
      this.pcAxisState.ParameterId = "Sub4Offset0";
      this.pcAxisState.ParameterMonitor = this.parameterMonitorComponentStatus;
      // 
      // pcControlMode
      // 
      this.pcControlMode.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.LcSRD;
      resources.ApplyResources(this.pcControlMode, "pcControlMode");
      this.pcControlMode.Name = "pcControlMode";
      this.pcControlMode.ParameterId = "Sub91Offset0";
      this.pcControlMode.ParameterMonitor = this.parameterMonitorComponentStatus;
      // 
      // pcErrorID
      // 
      this.pcErrorID.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.LcSRD;
      resources.ApplyResources(this.pcErrorID, "pcErrorID");
      this.pcErrorID.Name = "pcErrorID";
      this.pcErrorID.ParameterId = "Sub6Offset0";
      this.pcErrorID.ParameterMonitor = this.parameterMonitorComponentStatus;
      // 
      // pcErrorInst
      // 
      this.pcErrorInst.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.LcSRD;
      resources.ApplyResources(this.pcErrorInst, "pcErrorInst");
      this.pcErrorInst.Name = "pcErrorInst";
      this.pcErrorInst.ParameterId = "Sub7Offset0";
      this.pcErrorInst.ParameterMonitor = this.parameterMonitorComponentStatus;
      // 
      // pcSetTorque
      // 
      resources.ApplyResources(this.pcSetTorque, "pcSetTorque");
      this.pcSetTorque.Name = "pcSetTorque";
      this.pcSetTorque.ParameterId = "Sub13Offset0";
      this.pcSetTorque.ParameterMonitor = this.parameterMonitorComponentStatus;
      // 
      // pcFollowingEror
      // 
      resources.ApplyResources(this.pcFollowingEror, "pcFollowingEror");
      this.pcFollowingEror.Name = "pcFollowingEror";
      this.pcFollowingEror.ParameterId = "Sub57Offset0";
      this.pcFollowingEror.ParameterMonitor = this.parameterMonitorComponentStatus;
      // 
      // pcActTorque
      // 
      resources.ApplyResources(this.pcActTorque, "pcActTorque");
      this.pcActTorque.Name = "pcActTorque";
      this.pcActTorque.ParameterId = "Sub17Offset0";
      this.pcActTorque.ParameterMonitor = this.parameterMonitorComponentStatus;
      // 
      // pcSetAcceleration
      // 
      resources.ApplyResources(this.pcSetAcceleration, "pcSetAcceleration");
      this.pcSetAcceleration.Name = "pcSetAcceleration";
      this.pcSetAcceleration.ParameterId = "Sub12Offset0";
      this.pcSetAcceleration.ParameterMonitor = this.parameterMonitorComponentStatus;
      // 
      // pcActAcceleration
      // 
      resources.ApplyResources(this.pcActAcceleration, "pcActAcceleration");
      this.pcActAcceleration.Name = "pcActAcceleration";
      this.pcActAcceleration.ParameterId = "Sub16Offset0";
      this.pcActAcceleration.ParameterMonitor = this.parameterMonitorComponentStatus;
      // 
      // pcSetVelocity
      // 
      resources.ApplyResources(this.pcSetVelocity, "pcSetVelocity");
      this.pcSetVelocity.Name = "pcSetVelocity";
      this.pcSetVelocity.ParameterId = "Sub11Offset0";
      this.pcSetVelocity.ParameterMonitor = this.parameterMonitorComponentStatus;
      // 
      // pcActVelocity
      // 
      resources.ApplyResources(this.pcActVelocity, "pcActVelocity");
      this.pcActVelocity.Name = "pcActVelocity";
      this.pcActVelocity.ParameterId = "Sub15Offset0";
      this.pcActVelocity.ParameterMonitor = this.parameterMonitorComponentStatus;
      // 
      // ledControlSTO
      // 
      this.ledControlSTO.BitExpression = "(value & 0x0040) == 0x0040";
      this.ledControlSTO.BitIndex = ((uint)(4u));
      resources.ApplyResources(this.ledControlSTO, "ledControlSTO");
      this.ledControlSTO.LedColor = Lanrovel.Gui.ParameterToolbox.LedColorStyle.Yellow;
      this.ledControlSTO.Name = "ledControlSTO";
      this.ledControlSTO.ParameterId = "Sub5Offset0";
      // 
      // ledControlError
      // 
      this.ledControlError.BitExpression = "(value & 0x0040) == 0x0040";
      this.ledControlError.BitIndex = ((uint)(4u));
      resources.ApplyResources(this.ledControlError, "ledControlError");
      this.ledControlError.LedColor = Lanrovel.Gui.ParameterToolbox.LedColorStyle.Red;
      this.ledControlError.Name = "ledControlError";
      this.ledControlError.ParameterId = "Sub5Offset0";
      // 
      // ledControlWarning
      // 
      this.ledControlWarning.BitExpression = "(value & 0x0040) == 0x0040";
      this.ledControlWarning.BitIndex = ((uint)(4u));
      resources.ApplyResources(this.ledControlWarning, "ledControlWarning");
      this.ledControlWarning.LedColor = Lanrovel.Gui.ParameterToolbox.LedColorStyle.Yellow;
      this.ledControlWarning.Name = "ledControlWarning";
      this.ledControlWarning.ParameterId = "Sub5Offset0";
      // 
      // ledControlNegHWLimit
      // 
      this.ledControlNegHWLimit.BitExpression = "(value & 0x0040) == 0x0040";
      this.ledControlNegHWLimit.BitIndex = ((uint)(4u));
      resources.ApplyResources(this.ledControlNegHWLimit, "ledControlNegHWLimit");
      this.ledControlNegHWLimit.LedColor = Lanrovel.Gui.ParameterToolbox.LedColorStyle.Red;
      this.ledControlNegHWLimit.Name = "ledControlNegHWLimit";
      this.ledControlNegHWLimit.ParameterId = "Sub5Offset0";
      // 
      // ledControlPosHWLimit
      // 
      this.ledControlPosHWLimit.BitExpression = "(value & 0x0040) == 0x0040";
      this.ledControlPosHWLimit.BitIndex = ((uint)(4u));
      resources.ApplyResources(this.ledControlPosHWLimit, "ledControlPosHWLimit");
      this.ledControlPosHWLimit.LedColor = Lanrovel.Gui.ParameterToolbox.LedColorStyle.Red;
      this.ledControlPosHWLimit.Name = "ledControlPosHWLimit";
      this.ledControlPosHWLimit.ParameterId = "Sub5Offset0";
      // 
      // ledControlNegSWLimit
      // 
      this.ledControlNegSWLimit.BitExpression = "(value & 0x0040) == 0x0040";
      this.ledControlNegSWLimit.BitIndex = ((uint)(4u));
      resources.ApplyResources(this.ledControlNegSWLimit, "ledControlNegSWLimit");
      this.ledControlNegSWLimit.LedColor = Lanrovel.Gui.ParameterToolbox.LedColorStyle.Red;
      this.ledControlNegSWLimit.Name = "ledControlNegSWLimit";
      this.ledControlNegSWLimit.ParameterId = "Sub5Offset0";
      // 
      // ledControlSWLimitEnabled
      // 
      this.ledControlSWLimitEnabled.BitExpression = "(value & 0x0040) == 0x0040";
      this.ledControlSWLimitEnabled.BitIndex = ((uint)(4u));
      resources.ApplyResources(this.ledControlSWLimitEnabled, "ledControlSWLimitEnabled");
      this.ledControlSWLimitEnabled.Name = "ledControlSWLimitEnabled";
      this.ledControlSWLimitEnabled.ParameterId = "Sub5Offset0";
      // 
      // ledControlPosSWLimit
      // 
      this.ledControlPosSWLimit.BitExpression = "(value & 0x0040) == 0x0040";
      this.ledControlPosSWLimit.BitIndex = ((uint)(4u));
      resources.ApplyResources(this.ledControlPosSWLimit, "ledControlPosSWLimit");
      this.ledControlPosSWLimit.LedColor = Lanrovel.Gui.ParameterToolbox.LedColorStyle.Red;
      this.ledControlPosSWLimit.Name = "ledControlPosSWLimit";
      this.ledControlPosSWLimit.ParameterId = "Sub5Offset0";
      // 
      // ledControlHomed
      // 
      this.ledControlHomed.BitExpression = "(value & 0x0040) == 0x0040";
      this.ledControlHomed.BitIndex = ((uint)(4u));
      resources.ApplyResources(this.ledControlHomed, "ledControlHomed");
      this.ledControlHomed.Name = "ledControlHomed";
      this.ledControlHomed.ParameterId = "Sub5Offset0";
      // 
      // pcSetPosition
      // 
      resources.ApplyResources(this.pcSetPosition, "pcSetPosition");
      this.pcSetPosition.Name = "pcSetPosition";
      this.pcSetPosition.ParameterId = "Sub10Offset0";
      this.pcSetPosition.ParameterMonitor = this.parameterMonitorComponentStatus;
      // 
      // ledControlEnabled
      // 
      this.ledControlEnabled.BitExpression = "(value & 0x0040) == 0x0040";
      this.ledControlEnabled.BitIndex = ((uint)(4u));
      resources.ApplyResources(this.ledControlEnabled, "ledControlEnabled");
      this.ledControlEnabled.Name = "ledControlEnabled";
      this.ledControlEnabled.ParameterId = "Sub5Offset0";
      // 
      // ledControlReady
      // 
      this.ledControlReady.BitExpression = "(value & 0x0040) == 0x0040";
      this.ledControlReady.BitIndex = ((uint)(4u));
      resources.ApplyResources(this.ledControlReady, "ledControlReady");
      this.ledControlReady.Name = "ledControlReady";
      this.ledControlReady.ParameterId = "Sub5Offset0";
      // 
      // pcActPosition
      // 
      resources.ApplyResources(this.pcActPosition, "pcActPosition");
      this.pcActPosition.Name = "pcActPosition";
      this.pcActPosition.ParameterId = "Sub14Offset0";
      this.pcActPosition.ParameterMonitor = this.parameterMonitorComponentStatus;
      // 
      // expandablePanelIdentification
      // 
      this.expandablePanelIdentification.Controls.Add(this.Achsmodus);
      this.expandablePanelIdentification.Controls.Add(this.pcAxisName);
      this.expandablePanelIdentification.Controls.Add(this.pcDeviceType);
      this.expandablePanelIdentification.Controls.Add(this.ledControlVirtual);
      resources.ApplyResources(this.expandablePanelIdentification, "expandablePanelIdentification");
      this.expandablePanelIdentification.ExpandedHeight = 99;
      this.expandablePanelIdentification.Name = "expandablePanelIdentification";
      // 
      // Achsmodus
      // 
      this.Achsmodus.AllowEdit = false;
      this.Achsmodus.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.LcSRD;
      resources.ApplyResources(this.Achsmodus, "Achsmodus");
      this.Achsmodus.Name = "Achsmodus";
      this.Achsmodus.ParameterId = "Sub27Offset0";
      this.Achsmodus.ParameterMonitor = this.parameterMonitorComponentIdent;
      // 
      // pcAxisName
      // 
      this.pcAxisName.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.LcSRD;
      resources.ApplyResources(this.pcAxisName, "pcAxisName");
      this.pcAxisName.Name = "pcAxisName";
      this.pcAxisName.ParameterId = "Sub2Offset0";
      this.pcAxisName.ParameterMonitor = this.parameterMonitorComponentIdent;
      // 
      // pcDeviceType
      // 
      this.pcDeviceType.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.LcSRD;
      resources.ApplyResources(this.pcDeviceType, "pcDeviceType");
      this.pcDeviceType.Name = "pcDeviceType";
      this.pcDeviceType.ParameterId = "Sub3Offset0";
      this.pcDeviceType.ParameterMonitor = this.parameterMonitorComponentIdent;
      // 
      // ledControlVirtual
      // 
      this.ledControlVirtual.BitExpression = "(value & 0x0001) == 0x0001";
      this.ledControlVirtual.BitIndex = ((uint)(4u));
      resources.ApplyResources(this.ledControlVirtual, "ledControlVirtual");
      this.ledControlVirtual.LedColor = Lanrovel.Gui.ParameterToolbox.LedColorStyle.Yellow;
      this.ledControlVirtual.Name = "ledControlVirtual";
      this.ledControlVirtual.ParameterId = "Sub5Offset0";
      // 
      // parameterValueComponentAxisStatus2
      // 
      this.parameterValueComponentAxisStatus2.ParameterId = "Sub5Offset0";
      this.parameterValueComponentAxisStatus2.ParameterMonitor = this.parameterMonitorComponentStatus;
      this.parameterValueComponentAxisStatus2.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponentAxisStatus2_ParameterResultNotified);
      // 
      // parameterValueComponentAxisType1
      // 
      this.parameterValueComponentAxisType1.ParameterId = "Sub3Offset0";
      this.parameterValueComponentAxisType1.ParameterMonitor = this.parameterMonitorComponentIdent;
      this.parameterValueComponentAxisType1.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponentAxisType1_ParameterResultNotified);
      // 
      // parameterValueComponentAxisType2
      // 
      this.parameterValueComponentAxisType2.ParameterId = "Sub3Offset0";
      this.parameterValueComponentAxisType2.ParameterMonitor = this.parameterMonitorComponentStatus;
      this.parameterValueComponentAxisType2.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponentAxisType2_ParameterResultNotified);
      // 
      // parameterValueComponentAxisMode2
      // 
      this.parameterValueComponentAxisMode2.ParameterId = "Sub27Offset0";
      this.parameterValueComponentAxisMode2.ParameterMonitor = this.parameterMonitorComponentStatus;
      this.parameterValueComponentAxisMode2.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponentAxisMode2_ParameterResultNotified);
      // 
      // $this
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.expandablePanelStatus);
      this.Controls.Add(this.expandablePanelIdentification);
      this.Name = "Axis_Diagnosis_RealDrive";
      this.expandablePanelStatus.ResumeLayout(false);
      this.expandablePanelIdentification.ResumeLayout(false);
      this.ResumeLayout(false);

    }

    #endregion

    private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponentAxisStatus1;
    private Lanrovel.GuiToolbox.ExpandablePanel expandablePanelStatus;
    private Lanrovel.Gui.ParameterToolbox.LedControl ledControlReady;
    private Lanrovel.Gui.ParameterToolbox.ParameterControl pcSetPosition;
    private Lanrovel.Gui.ParameterToolbox.ParameterControl pcActPosition;
    private Lanrovel.GuiToolbox.ExpandablePanel expandablePanelIdentification;
    private Lanrovel.Gui.ParameterToolbox.ParameterControl pcAxisName;
    private Lanrovel.Gui.ParameterToolbox.ParameterControl pcDeviceType;
    private Lanrovel.Gui.ParameterToolbox.LedControl ledControlVirtual;
    private Lanrovel.Gui.ParameterToolbox.ParameterMonitorComponent parameterMonitorComponentIdent;
    private Lanrovel.Gui.ParameterToolbox.ParameterMonitorComponent parameterMonitorComponentStatus;
    private Lanrovel.Gui.ParameterToolbox.LedControl ledControlError;
    private Lanrovel.Gui.ParameterToolbox.LedControl ledControlWarning;
    private Lanrovel.Gui.ParameterToolbox.LedControl ledControlSTO;
    private Lanrovel.Gui.ParameterToolbox.LedControl ledControlNegHWLimit;
    private Lanrovel.Gui.ParameterToolbox.LedControl ledControlPosHWLimit;
    private Lanrovel.Gui.ParameterToolbox.LedControl ledControlNegSWLimit;
    private Lanrovel.Gui.ParameterToolbox.LedControl ledControlPosSWLimit;
    private Lanrovel.Gui.ParameterToolbox.LedControl ledControlSWLimitEnabled;
    private Lanrovel.Gui.ParameterToolbox.LedControl ledControlHomed;
    private Lanrovel.Gui.ParameterToolbox.LedControl ledControlEnabled;
    private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponentAxisStatus2;
    private Lanrovel.Gui.ParameterToolbox.ParameterControl pcControlMode;
    private Lanrovel.Gui.ParameterToolbox.ParameterControl pcAxisState;
    private Lanrovel.Gui.ParameterToolbox.ParameterControl pcErrorInst;
    private Lanrovel.Gui.ParameterToolbox.ParameterControl pcErrorID;
    private Lanrovel.Gui.ParameterToolbox.ParameterControl pcFollowingEror;
    private Lanrovel.Gui.ParameterToolbox.ParameterControl pcSetTorque;
    private Lanrovel.Gui.ParameterToolbox.ParameterControl pcActTorque;
    private Lanrovel.Gui.ParameterToolbox.ParameterControl pcSetAcceleration;
    private Lanrovel.Gui.ParameterToolbox.ParameterControl pcActAcceleration;
    private Lanrovel.Gui.ParameterToolbox.ParameterControl pcSetVelocity;
    private Lanrovel.Gui.ParameterToolbox.ParameterControl pcActVelocity;
    private Lanrovel.Gui.ParameterToolbox.ParameterControl Achsmodus;
    private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponentAxisType1;
    private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponentAxisType2;
    private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponentAxisMode2;
  }
}
