/*
 * Shows live diagnostics for one drive axis in two expandable panels: identification values and a
 * status panel of motion values and state LEDs. Initialize points the value components at the axis
 * index, reads device type and axis mode once, and sets which controls are visible. Two parameter
 * monitors feed the panels and run only while their panel is expanded and communication is on.
 * Result handlers turn the status word into LED states, and the type and mode handlers update the
 * shared DeviceType and DeviceMode fields before recomputing visibility through
 * SetLedAndParameterControls.
 */
#region Using Directives

using System;

using Lanrovel.Engineering;

using Lanrovel.Gui.MotionControlBase;
using Lanrovel.Gui.ParameterToolbox;

using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Parameter;


#endregion

namespace Lanrovel.Gui.MotionControls
{
  public partial class Axis_Diagnosis_RealDrive : MotionBaseControl
  {
    public Axis_Diagnosis_RealDrive()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Sets up the control for the axis whose base index is indexList[0]; indexList must hold at
    /// least one entry.
    /// </summary>
    public override void Initialize(IMotionControlHandler motionControlHandler, System.Collections.ObjectModel.Collection<int> indexList, IMotionMenuDescription motionMenuDescription)
    {
      try
      {
        base.Initialize(motionControlHandler, indexList, motionMenuDescription);

        // Builds the parameter id from the axis index in hex and a subindex, e.g. index 32 gives
        // "I0x20:5" for the status word.
        this.parameterValueComponentAxisStatus1.ParameterId = "I0x" + Convert.ToString(indexList[0], 16) + ":5";
        this.parameterValueComponentAxisStatus2.ParameterId = "I0x" + Convert.ToString(indexList[0], 16) + ":5";
        this.parameterValueComponentAxisMode2.ParameterId = "I0x" + Convert.ToString(indexList[0], 16) + ":27";
        this.parameterValueComponentAxisType1.ParameterId = "I0x" + Convert.ToString(indexList[0], 16) + ":3";
        this.parameterValueComponentAxisType2.ParameterId = "I0x" + Convert.ToString(indexList[0], 16) + ":3";
        // Both monitors must be bound to the device before they can be started by
        // StartCommunication or the panel handlers.
        this.parameterMonitorComponentIdent.Initialize(motionControlHandler.Device);
        this.parameterMonitorComponentStatus.Initialize(motionControlHandler.Device);

        // Records which of the seven motion value controls are visible as laid out, before
        // SetLedAndParameterControls changes Visible, so leaving TEST mode only shows again the
        // ones that were shown at first.
        this.xSetPositionAvailable = this.pcSetPosition.Visible;
        this.xActPositionAvailable = this.pcActPosition.Visible;
        this.xFollowingErorAvailable = this.pcFollowingEror.Visible;
        this.xSetTorqueAvailable = this.pcSetTorque.Visible;
        this.xActTorqueAvailable = this.pcActTorque.Visible;
        this.xSetAccelerationAvailable = this.pcSetAcceleration.Visible;
        this.xActAccelerationAvailable = this.pcActAcceleration.Visible;

        // get device type
        IParameterManager pm = SystemManager.GetService<IIndexParameterManager>();
        // Reads subindex 3 (device type) once, synchronously, so the first visibility pass does
        // not wait for the monitor.
        IParameter deviceType = ((IIndexParameterManager)pm).GetIndexParameter(motionControlHandler.Device, indexList[0], (byte)3); 
        IParameterResult result = pm.Read(deviceType);

        if (result.HasError == false && result.ParameterValue != null && result.ParameterValue.Value != null)
        {
          this.DeviceType = Convert.ToUInt16(result.ParameterValue.Value);
        }
        else
        {
          // An unreadable type falls back to 0, which hides the Virtual and STO LEDs.
          this.DeviceType = 0;
        }

        // Mode defaults to 1 so that, if subindex 27 is missing or cannot be read, the axis is
        // treated as not in TEST mode.
        this.DeviceMode = 1;


        IParameter axismode = ((IIndexParameterManager)pm).GetIndexParameter(motionControlHandler.Device, indexList[0], (byte)27); 

        if (axismode != null)
        {
          result = pm.Read(axismode);

          if (result.HasError == false && result.ParameterValue != null && result.ParameterValue.Value != null)
          {
            this.DeviceMode = Convert.ToUInt16(result.ParameterValue.Value);
          }
        }

        // Applies the values read above; later updates come from the Type2 and Mode2 result
        // handlers.
        this.SetLedAndParameterControls(DeviceType, DeviceMode);
      }

      catch
      {

      }

    }


    /// <summary>
    /// Starts polling only for panels that are expanded; collapsed panels are started later by
    /// their ExpandedChanged handlers.
    /// </summary>
    public override void StartCommunication()
    {
      base.StartCommunication();
      if (this.expandablePanelIdentification.IsExpanded)
      {
        this.parameterMonitorComponentIdent.Start();
      }
      if (this.expandablePanelStatus.IsExpanded)
      {
        this.parameterMonitorComponentStatus.Start();
      }
    }


    /// <summary>
    /// Stops only the monitors of expanded panels, mirroring StartCommunication.
    /// </summary>
    public override void StopCommunication()
    {
      base.StopCommunication();
      if (this.expandablePanelIdentification.IsExpanded)
      {
        this.parameterMonitorComponentIdent.Stop();
      }
      if (this.expandablePanelStatus.IsExpanded)
      {
        this.parameterMonitorComponentStatus.Stop();
      }
    }


    /// <summary>
    /// Decides visibility from axis mode and device type. Mode 0 (TEST) hides the motion values
    /// plus the homed and limit LEDs, then returns before the type checks, so the Virtual, Ready,
    /// Enabled, STO, Warning and Error LEDs keep their last visibility. In any other mode all LEDs
    /// are shown first and then hidden by type. For example, type 1 and mode 2 show every available
    /// control except STO; type 3 leaves only Ready, Warning and Error; types other than 0, 1 and 3
    /// show everything.
    /// </summary>
    private void SetLedAndParameterControls(ushort NewDeviceType, ushort NewDeviceMode)
    {

      // IF axis mode is TEST, disable some parameters


      if (NewDeviceMode == 0) // TEST
      {
        if (this.xSetPositionAvailable == true) { this.pcSetPosition.Visible = false; }
        if (this.xActPositionAvailable == true) { this.pcActPosition.Visible = false; }
        if (this.xFollowingErorAvailable == true) { this.pcFollowingEror.Visible = false; }
        if (this.xSetTorqueAvailable == true) { this.pcSetTorque.Visible = false; }
        if (this.xActTorqueAvailable == true) { this.pcActTorque.Visible = false; }
        if (this.xSetAccelerationAvailable == true) { this.pcSetAcceleration.Visible = false; }
        if (this.xActAccelerationAvailable == true) { this.pcActAcceleration.Visible = false; }

        this.ledControlHomed.Visible = false;
        this.ledControlSWLimitEnabled.Visible = false;
        this.ledControlPosSWLimit.Visible = false;
        this.ledControlNegSWLimit.Visible = false;
        this.ledControlPosHWLimit.Visible = false;
        this.ledControlNegHWLimit.Visible = false;

        return;
      }


      // axis mode not Test: re-enable parameters...

      if (this.xSetPositionAvailable == true) { this.pcSetPosition.Visible = true; }
      if (this.xActPositionAvailable == true) { this.pcActPosition.Visible = true; }
      if (this.xFollowingErorAvailable == true) { this.pcFollowingEror.Visible = true; }
      if (this.xSetTorqueAvailable == true) { this.pcSetTorque.Visible = true; }
      if (this.xActTorqueAvailable == true) { this.pcActTorque.Visible = true; }
      if (this.xSetAccelerationAvailable == true) { this.pcSetAcceleration.Visible = true; }
      if (this.xActAccelerationAvailable == true) { this.pcActAcceleration.Visible = true; }

      this.ledControlVirtual.Visible = true;

      this.ledControlReady.Visible = true;
      this.ledControlEnabled.Visible = true;
      this.ledControlHomed.Visible = true;
      this.ledControlSWLimitEnabled.Visible = true;
      this.ledControlPosSWLimit.Visible = true;
      this.ledControlNegSWLimit.Visible = true;
      this.ledControlPosHWLimit.Visible = true;
      this.ledControlNegHWLimit.Visible = true;
      this.ledControlSTO.Visible = true;
      this.ledControlWarning.Visible = true;
      this.ledControlError.Visible = true;


      if (NewDeviceType == 0) // hide virtual and STO
      {
        this.ledControlVirtual.Visible = false;
        this.ledControlSTO.Visible = false;
      }

      if (NewDeviceType == 1) // hide STO
      {
        this.ledControlSTO.Visible = false;
      }

      if (NewDeviceType == 3) // hide many
      {
        this.ledControlVirtual.Visible = false;
        this.ledControlSTO.Visible = false;
        this.ledControlEnabled.Visible = false;
        this.ledControlHomed.Visible = false;
        this.ledControlSWLimitEnabled.Visible = false;
        this.ledControlPosSWLimit.Visible = false;
        this.ledControlNegSWLimit.Visible = false;
        this.ledControlPosHWLimit.Visible = false;
        this.ledControlNegHWLimit.Visible = false;
        this.ledControlSTO.Visible = false;
      }
    }



    /// <summary>
    /// Polls the identification values only while their panel is open.
    /// </summary>
    private void expandablePanelIdentification_ExpandedChanged(object sender, EventArgs e)
    {
      if (this.expandablePanelIdentification.IsExpanded)
      {
        this.parameterMonitorComponentIdent.Start();
      }
      else
      {
        this.parameterMonitorComponentIdent.Stop();
      }
    }


    /// <summary>
    /// Polls the status values only while their panel is open.
    /// </summary>
    private void expandablePanelStatus_ExpandedChanged(object sender, EventArgs e)
    {
      if (this.expandablePanelStatus.IsExpanded)
      {
        this.parameterMonitorComponentStatus.Start();
      }
      else
      {
        this.parameterMonitorComponentStatus.Stop();
      }
    }


    /// <summary>
    /// Runs for the status word read through the identification monitor and drives only the Virtual
    /// LED from bit 0. The LED is cleared on any error, on a null value, or when the result did not
    /// come from the parameter itself.
    /// </summary>
    private void parameterValueComponentAxisStatus1_ParameterResultNotified(object sender, ParameterResultEventArgs e)
    {
      if (e.ParameterResult != null && !e.ParameterResult.HasError && e.ParameterResult.ParameterValue != null && e.ParameterResult.ParameterValue.Value != null && e.ParameterResult.DataSource == ParameterValueDataSource.Parameter)
      {
        UInt32 ux32State = Convert.ToUInt32(e.ParameterResult.ParameterValue.Value);
        this.ledControlVirtual.LedState = (ux32State & 0x00000001) == 0x00000001;
      }
      else
      {
        this.ledControlVirtual.LedState = false;
      }
    }

    /// <summary>
    /// Maps status word bits to LEDs: bit 1 Ready, 2 Enabled, 3 Warning, 4 Error, 5 Homed, 6 SW
    /// limits enabled, 7 and 8 positive and negative SW limit, 9 and 10 positive and negative HW
    /// limit, 11 STO. For example, 0x0826 sets bits 1, 2, 5 and 11, so Ready, Enabled, Homed and
    /// STO light up. A failed or non-parameter result clears every LED.
    /// </summary>
    private void parameterValueComponentAxisStatus2_ParameterResultNotified(object sender, ParameterResultEventArgs e)
    {
      if (e.ParameterResult != null && !e.ParameterResult.HasError && e.ParameterResult.ParameterValue != null && e.ParameterResult.ParameterValue.Value != null && e.ParameterResult.DataSource == ParameterValueDataSource.Parameter)
      {
        UInt32 ux32State = Convert.ToUInt32(e.ParameterResult.ParameterValue.Value);
        this.ledControlReady.LedState = (ux32State & 0x00000002) == 0x00000002;
        this.ledControlEnabled.LedState = (ux32State & 0x00000004) == 0x00000004;
        this.ledControlHomed.LedState = (ux32State & 0x00000020) == 0x00000020;
        this.ledControlSWLimitEnabled.LedState = (ux32State & 0x00000040) == 0x00000040;
        this.ledControlPosSWLimit.LedState = (ux32State & 0x00000080) == 0x00000080;
        this.ledControlNegSWLimit.LedState = (ux32State & 0x00000100) == 0x00000100;
        this.ledControlPosHWLimit.LedState = (ux32State & 0x00000200) == 0x00000200;
        this.ledControlNegHWLimit.LedState = (ux32State & 0x00000400) == 0x00000400;
        this.ledControlSTO.LedState = (ux32State & 0x00000800) == 0x00000800;
        this.ledControlWarning.LedState = (ux32State & 0x00000008) == 0x00000008;
        this.ledControlError.LedState = (ux32State & 0x00000010) == 0x00000010;
      }
      else
      {
        this.ledControlReady.LedState = false;
        this.ledControlEnabled.LedState = false;
        this.ledControlHomed.LedState = false;
        this.ledControlSWLimitEnabled.LedState = false;
        this.ledControlPosSWLimit.LedState = false;
        this.ledControlNegSWLimit.LedState = false;
        this.ledControlPosHWLimit.LedState = false;
        this.ledControlNegHWLimit.LedState = false;
        this.ledControlSTO.LedState = false;
        this.ledControlWarning.LedState = false;
        this.ledControlError.LedState = false;
      }
    }


    /// <summary>
    /// Device type from the identification monitor; it changes only the Virtual LED's visibility
    /// and does not rerun SetLedAndParameterControls.
    /// </summary>
    private void parameterValueComponentAxisType1_ParameterResultNotified(object sender, ParameterResultEventArgs e)
    {
      if (e.ParameterResult != null && !e.ParameterResult.HasError && e.ParameterResult.ParameterValue != null && e.ParameterResult.ParameterValue.Value != null)
      {
        this.DeviceType = Convert.ToUInt16(e.ParameterResult.ParameterValue.Value);
      }
      else
      {
        this.DeviceType = 0;
      }

      // Types 0 and 3 are the same types for which SetLedAndParameterControls hides the Virtual
      // LED.
      if (DeviceType == 0 || DeviceType == 3)
      {
        this.ledControlVirtual.Visible = false;
      }
      else
      {
        this.ledControlVirtual.Visible = true;
      }
    }


    /// <summary>
    /// Device type from the status monitor; unlike the Type1 handler, it reruns the full visibility
    /// pass with the current mode.
    /// </summary>
    private void parameterValueComponentAxisType2_ParameterResultNotified(object sender, ParameterResultEventArgs e)
    {
      if (e.ParameterResult != null && !e.ParameterResult.HasError && e.ParameterResult.ParameterValue != null && e.ParameterResult.ParameterValue.Value != null)
      {
        this.DeviceType = Convert.ToUInt16(e.ParameterResult.ParameterValue.Value);
      }
      else
      {
        this.DeviceType = 0;
      }

      SetLedAndParameterControls(DeviceType, DeviceMode);
    }


    /// <summary>
    /// Axis mode updates from the status monitor; a failed read resets the mode to 1, which leaves
    /// TEST mode and shows the controls again.
    /// </summary>
    private void parameterValueComponentAxisMode2_ParameterResultNotified(object sender, ParameterResultEventArgs e)
    {
      if (e.ParameterResult != null && !e.ParameterResult.HasError && e.ParameterResult.ParameterValue != null && e.ParameterResult.ParameterValue.Value != null)
      {
        this.DeviceMode = Convert.ToUInt16(e.ParameterResult.ParameterValue.Value);
      }
      else
      {
        this.DeviceMode = 1;
      }

      SetLedAndParameterControls(DeviceType, DeviceMode);
    }


    /// <summary>
    /// Last known device type, written by Initialize and both type handlers and read by
    /// SetLedAndParameterControls.
    /// </summary>
    private ushort DeviceType;
    /// <summary>
    /// Last known axis mode, where 0 means TEST, written by Initialize and the Mode2 handler.
    /// </summary>
    private ushort DeviceMode;

    /// <summary>
    /// Whether each motion value control was visible before any mode-based hiding, captured once in
    /// Initialize.
    /// </summary>
    private bool xSetPositionAvailable;
    private bool xActPositionAvailable;
    private bool xFollowingErorAvailable;
    private bool xSetTorqueAvailable;
    private bool xActTorqueAvailable;
    private bool xSetAccelerationAvailable;
    private bool xActAccelerationAvailable;
  }
}
