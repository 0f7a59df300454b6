using System;
using System.Collections.Generic;
using System.Resources;
using Lanrovel.Engineering.ComponentModel;
using Lanrovel.Gui.ParameterDialogs;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Parameter;
using Lanrovel.Engineering;
using Lanrovel.Gui.ParameterToolbox;
using ControllerPlatform = Lanrovel.Engineering.Device.ControllerPlatform;

// MISSING_DIALOGS, never defined, leaves out the entries of the dialogs that no part holds (see README).
namespace Lanrovel.ParameterDialogs.Devicei900
{
  /// <summary>
  /// This class include all parameter dialog ids and manages the dialog structure
  /// </summary>
  public class Defines : ControllerPlatform.Gui.Defines
  {
    #region public static readonly String PdId...
    /// <summary>
    /// Parameter dialog id: Application feedback
    /// </summary>
    public const String PdIdApplicationFeedback = "PdIdApplicationFeedback";
    /// <summary>
    /// Parameter dialog id: Equipment
    /// </summary>
    public const String PdIdEquipment = "PdIdEquipment";
    /// <summary>
    /// Parameter dialog id: IO terminals
    /// </summary>
    public const String PdIdIoTerminals = "PdIdIoTerminals";
    /// <summary>
    /// Parameter dialog id: Motor
    /// </summary>
    public const String PdIdMotor = "PdIdMotor";
    /// <summary>
    /// Parameter dialog id: Motor brake
    /// </summary>
    public const String PdIdMotorBrake = "PdIdMotorBrake";
    /// <summary>
    /// Parameter dialog id: Motor control
    /// </summary>
    public const String PdIdMotorControl = "PdIdMotorControl";
    /// <summary>
    /// Parameter dialog id: Motor feedback
    /// </summary>
    public const String PdIdMotorFeedback = "PdIdMotorFeedback";
    /// <summary>
    /// Parameter dialog id: PowerSupply
    /// </summary>
    public const String PdIdPowerSupply = "PdIdPowerSupply";
    /// <summary>
    /// Parameter dialog id: QuickStop
    /// </summary>
    public const String PdIdQuickStop = "PdIdQuickStop";
    /// <summary>
    /// Parameter dialog id: Engineering port
    /// </summary>
    public const String PdIdEngineeringPort = "PdIdEngineeringPort";
    /// <summary>
    /// Parameter dialog id: Fieldbus
    /// </summary>
    public const String PdIdFieldbus = "PdIdFieldbus";
    /// <summary>
    /// Parameter dialog id: Profinet
    /// </summary>
    public const String PdIdProfinet = "PdIdProfinet";
    /// <summary>
    /// Parameter dialog id: EtherCat
    /// </summary>
    public const String PdIdEtherCat = "PdIdEtherCat";
    /// <summary>
    /// Parameter dialog id: EtherNetIP
    /// </summary>
    public const String PdIdEtherNetIP = "PdIdEtherNetIP";
    /// <summary>
    /// Parameter dialog id: Systembus / CAN
    /// </summary>
    public const String PdIdSystemBus = "PdIdSystembus";
    /// <summary>
    /// Parameter dialog id: Onboard EtherCAT
    /// </summary>
    public const String PdIdOnboardEtherCAT = "PdIdOnboardEtherCAT";
    /// <summary>
    /// Parameter dialog id: Systembus matrix
    /// </summary>
    public const String PdIdSystembusMatrix = "PdIdSystembusMatrix";
    /// <summary>
    /// Parameter dialog id: Basic
    /// </summary>
    public const String PdIdBasic = "PdIdBasic";
    /// <summary>
    /// Parameter dialog id: Basic VM
    /// </summary>
    public const String PdIdBasicVM = "PdIdBasicVM";
    /// <summary>
    /// Parameter dialog id: Basic
    /// </summary>
    public const String PdIdBasicMotion = "PdIdBasicMotion";
    /// <summary>
    /// Parameter dialog id: ManualJog
    /// </summary>
    public const String PdIdManualJog = "PdIdManualJog";
    /// <summary>
    /// Parameter dialog id: ManualJog VM
    /// </summary>
    public const String PdIdManualJogVM = "PdIdManualJogVM";
    /// <summary>
    /// Parameter dialog id: Homing
    /// </summary>
    public const String PdIdHoming = "PdIdHoming";
    /// <summary>
    /// Parameter dialog id: MotionPositionController
    /// </summary>
    public const String PdIdMotionPositionController = "PdIdMotionPositionController";
    /// <summary>
    /// Parameter dialog id: Limits
    /// </summary>
    public const String PdIdLimits = "PdIdLimits";
    /// <summary>
    /// Parameter dialog id: Limits VM
    /// </summary>
    public const String PdIdLimitsVM = "PdIdLimitsVM";
    /// <summary>
    /// Parameter dialog id: SystemTime
    /// </summary>
    public const String PdIdSystemTime = "PdIdSystemTime";
    /// <summary>
    /// Parameter dialog id: TestDialog1
    /// </summary>
    /// <remarks>Paramterdialog for the student project</remarks>
    public const String PdIdTaTestDialog1 = "PdIdTaTestDialog1";
    /// <summary>
    /// Parameter dialog id: TestDialog2
    /// </summary>
    /// <remarks>Paramterdialog for the student project</remarks>
    public const String PdIdTaTestDialog2 = "PdIdTaTestDialog2";
    /// <summary>
    /// Parameter dialog id: Servo control CiA velocity mode
    /// </summary>
    public const String PdIdServoControlCiAVelocityMode = "PdIdServoControlCiAVelocityMode";  
    /// <summary>
    /// Parameter dialog id: Servo control cyclic sync position mode
    /// </summary>
    public const String PdIdServoControlCyclicSyncPositionMode = "PdIdServoControlCyclicSyncPositionMode";  
    /// <summary>
    /// Parameter dialog id: Servo control cyclic sync velocity mode
    /// </summary>
    public const String PdIdServoControlCyclicSyncVelocityMode = "PdIdServoControlCyclicSyncVelocityMode";  
    /// <summary>
    /// Parameter dialog id: Servo control cyclic sync torque mode
    /// </summary>
    public const String PdIdServoControlCyclicSyncTorqueMode = "PdIdServoControlCyclicSyncTorqueMode";  
    /// <summary>
    /// Parameter dialog id: V/f control CiA velocity mode
    /// </summary>
    public const String PdIdVfControlCiAVelocityMode = "PdIdVfControlCiAVelocityMode"; 
    /// <summary>
    /// Parameter dialog id: V/f control cyclic sync velocity mode
    /// </summary>
    public const String PdIdVfControlCyclicSyncVelocityMode = "PdIdVfControlCyclicSyncVelocityMode"; 
    /// <summary>
    /// Parameter dialog id: Ramp function velocity 1
    /// </summary>
    public const String PdIdRampFunctionVelocity1 = "PdIdRampFunctionVelocity1"; 
    /// <summary>
    /// Parameter dialog id: Ramp function velocity 2
    /// </summary>
    public const String PdIdRampFunctionVelocity2 = "PdIdRampFunctionVelocity2"; 
    /// <summary>
    /// Parameter dialog id: Interpolation cyclic sync velocity mode
    /// </summary>
    public const String PdIdInterpolationCyclicSyncVelocityMode = "PdIdInterpolationCyclicSyncVelocityMode";
    /// <summary>
    /// Parameter dialog id: Interpolation cyclic sync position mode
    /// </summary>
    public const String PdIdInterpolationCyclicSyncPositionMode = "PdIdInterpolationCyclicSyncPositionMode";
    /// <summary>
    /// Parameter dialog id: Interpolation cyclic sync torque mode
    /// </summary>
    public const String PdIdInterpolationCyclicSyncTorqueMode = "PdIdInterpolationCyclicSyncTorqueMode";
    /// <summary>
    /// Parameter dialog id: Interpolation velocity
    /// </summary>
    public const String PdIdInterpolationVelocity = "PdIdInterpolationVelocity";
    /// <summary>
    /// Parameter dialog id: Interpolation torque offset
    /// </summary>
    public const String PdIdInterpolationTorqueOffset = "PdIdInterpolationTorqueOffset";
    /// <summary>
    /// Parameter dialog id: Speed range limitation
    /// </summary>
    public const String PdIdSpeedRangeLimitation = "PdIdSpeedRangeLimitation";
    /// <summary>
    /// Parameter dialog id: Speed limitation
    /// </summary>
    public const String PdIdSpeedLimitation = "PdIdSpeedLimitation";
    /// <summary>
    /// Parameter dialog id: Torque limitation
    /// </summary>
    public const String PdIdTorqueLimitation = "PdIdTorqueLimitation";
    /// <summary>
    /// Parameter dialog id: Current limitation
    /// </summary>
    public const String PdIdCurrentLimitation = "PdIdCurrentLimitation";
    /// <summary>
    /// Parameter dialog id: Oscillation damping
    /// </summary>
    public const String PdIdOscillationDamping = "PdIdOscillationDamping";
    /// <summary>
    /// Parameter dialog id: Position controller
    /// </summary>
    public const String PdIdPositionController = "PdIdPositionController";
    /// <summary>
    /// Parameter dialog id: Speed controller
    /// </summary>
    public const String PdIdSpeedController = "PdIdSpeedController";
    /// <summary>
    /// Parameter dialog id: V/f characteristic
    /// </summary>
    public const String PdIdVfCharacteristic = "PdIdVfCharacteristic";
    /// <summary>
    /// Parameter dialog id: Field oriented control ASM
    /// </summary>
    public const String PdIdFieldOrientedControlAsm = "PdIdFieldOrientedControlAsm";
    /// <summary>
    /// Parameter dialog id: Field oriented control SM
    /// </summary>
    public const String PdIdFieldOrientedControlSm = "PdIdFieldOrientedControlSm";
    /// <summary>
    /// Parameter dialog id: PWM, DC braking, flying restart
    /// </summary>
    public const String PdIdPwmDcBrakingFlyingRestart = "PdIdPwmDcBrakingFlyingRestart";
    /// <summary>
    /// Parameter dialog id: Detail dialogs
    /// </summary>
    public const String PdIdDetailDialogs = "PdIdDetailDialogs";

    /// <summary>
    /// Parameter dialog id: Speed control
    /// </summary>
    public const String PdIdSpeedControl = "PdIdSpeedControl";
    /// <summary>
    /// Parameter dialog id: Speed SignalFlow
    /// </summary>
    public const String PdIdSpeedSignalFlow = "PdIdSpeedSignalFlow";
    /// <summary>
    /// Parameter dialog id: Speed Interface
    /// </summary>
    public const String PdIdSpeedInterface = "PdIdSpeedInterface";
    /// <summary>
    /// Parameter dialog id: Speed Profiles
    /// </summary>
    public const String PdIdSpeedProfiles = "PdIdSpeedProfiles";

    /// <summary>
    /// Parameter dialog id: Table Positioning
    /// </summary>
    public const String PdIdTablePositioningControl = "PdIdTablePositioningControl";
    /// <summary>
    /// Parameter dialog id: Table Positioning Interface
    /// </summary>
    public const String PdIdTablePositioningInterface = "PdIdTablePositioningInterface";
    /// <summary>
    /// Parameter dialog id: Table Positioning Profiles
    /// </summary>
    public const String PdIdTablePositioningProfiles = "PdIdTablePositioningProfiles";
    /// <summary>
    /// Parameter dialog id: Table Positioning SignalFlow
    /// </summary>
    public const String PdIdTablePositioningSignalFlow = "PdIdTablePositioningSignalFlow";

    /// <summary>
    /// Parameter dialog id: Electronic Gearbox SignalFlow
    /// </summary>
    public const String PdIdElectronicGearboxSignalFlow = "PdIdElectronicGearboxSignalFlow";
    /// <summary>
    /// Parameter dialog id: Electronic Gearbox Interface
    /// </summary>
    public const String PdIdElectronicGearboxInterface = "PdIdElectronicGearboxInterface";
    /// <summary>
    /// Parameter dialog id: Electronic Gearbox Trimming Vel.Offset
    /// </summary>
    public const String PdIdElectronicGearboxTrimmingVelOffset = "PdIdElectronicGearboxTrimming_VelOffset";
    /// <summary>
    /// Parameter dialog id: Electronic VirtualMaster
    /// </summary>
    public const String PdIdElectronicGearboxVirtualMaster = "PdIdElectronicGearboxVirtualMaster";
    /// <summary>
    /// Parameter dialog id: Electronic Clutching
    /// </summary>
    public const String PdIdElectronicGearboxClutching = "PdIdElectronicGearboxClutching";

    /// <summary>
    /// Parameter dialog id: Winder Jog
    /// </summary>
    public const String PdIdWinderJog = "PdIdWinderJog";
    /// <summary>
    /// Parameter dialog id: Winder Dancer Diameter Calculation
    /// </summary>
    public const String PdIdWinderDancerDiameterCalculation = "PdIdWinderDancerDiameterCalculation";
    /// <summary>
    /// Parameter dialog id: Winder Diameter Adaptation
    /// </summary>
    public const String PdIdWinderDiameterAdaptation = "PdIdWinderDiameterAdaptation";
    /// <summary>
    /// Parameter dialog id: Winder Dancer Diameter Identification
    /// </summary>
    public const String PdIdWinderDancerDiameterIdentification = "PdIdWinderDancerDiameterIdentification";
    /// <summary>
    /// Parameter dialog id: Winder Dancer Position
    /// </summary>
    public const String PdIdWinderDancerPosition = "PdIdWinderDancerPosition";
    /// <summary>
    /// Parameter dialog id: Winder Dancer Closed Loop Control
    /// </summary>
    public const String PdIdWinderDancerClosedLoopControl = "PdIdWinderDancerClosedLoopControl";
    /// <summary>
    /// Parameter dialog id: Winder Acceleration Compensation
    /// </summary>
    public const String PdIdWinderAcceleration = "PdIdWinderAcceleration";
    /// <summary>
    /// Parameter dialog id: Winder Identification of Moment of Inertia
    /// </summary>
    public const String PdIdWinderInertia = "PdIdWinderInertia";
    /// <summary>
    /// Parameter dialog id: Speed Control
    /// </summary>
    public const String PdIdWinderSpeedControl = "PdIdWinderSpeedControl";
    /// <summary>
    /// Parameter dialog id: Winder Master Speed
    /// </summary>
    public const String PdIdWinderMasterSpeed = "PdIdWinderDancerMasterSpeed";
    /// <summary>
    /// Parameter dialog id: Winder Interface
    /// </summary>
    public const String PdIdWinderInterface = "PdIdWinderInterface";
    /// <summary>
    /// Parameter dialog id: Winder SignalFlow
    /// </summary>
    public const String PdIdWinderDancerSignalFlow = "PdIdWinderDancerSignalFlow";
    /// <summary>
    /// Parameter dialog id: Winder Monitoring
    /// </summary>
    public const String PdIdWinderDancerMonitoring = "PdIdWinderDancerMonitoring";

    /// <summary>
    /// Parameter dialog id: Winder Tension SignalFlow
    /// </summary>
    public const String PdIdWinderTensionSignalFlow = "PdIdWinderTensionSignalFlow";
    /// <summary>
    /// Parameter dialog id: Winder Tension Friction Compensation
    /// </summary>
    public const String PdIdWinderTensionFrictionCompensation = "PdIdWinderTensionFrictionCompensation";
    /// <summary>
    /// Parameter dialog id: Winder Tension Friction Curve
    /// </summary>
    public const String PdIdWinderTensionFrictionCurve = "PdIdWinderTensionFrictionCurve";
    /// <summary>
    /// Parameter dialog id: Winder Tension Friction Identification
    /// </summary>
    public const String PdIdWinderTensionFrictionIdentification = "PdIdWinderTensionFrictionIdentification";
    /// <summary>
    /// Parameter dialog id: Winder Tension Tension Characteristic
    /// </summary>
    public const String PdIdWinderTensionTensionChars = "PdIdWinderTensionTensionChars";
    /// <summary>
    /// Parameter dialog id: Winder Tension Control Loop
    /// </summary>
    public const String PdIdWinderTensionControlLoop = "PdIdWinderTensionControlLoop";
    /// <summary>
    /// Parameter dialog id: Winder Tension Control
    /// </summary>
    public const String PdIdWinderTensionControl = "PdIdWinderTensionControl";
    /// <summary>
    /// Parameter dialog id: Winder Tension Monitoring
    /// </summary>
    public const String PdIdWinderTensionMonitoring = "PdIdWinderTensionMonitoring";

    /// <summary>
    /// Parameter dialog id: SyncAndCorrection Interface
    /// </summary>
    public const String PdIdSynchronizeAndCorrectionInterface = "PdIdSynchronizeAndCorrectionInterface";
    /// <summary>
    /// Parameter dialog id: SyncAndCorrection SignalFlow
    /// </summary>
    public const String PdIdSynchronizeAndCorrectionSignalFlow = "PdIdSynchronizeAndCorrectionSignalFlow";
    /// <summary>
    /// Parameter dialog id: SyncAndCorrection Clutching
    /// </summary>
    public const String PdIdSynchronizeAndCorrectionClutching = "PdIdSynchronizeAndCorrectionClutching";
    /// <summary>
    /// Parameter dialog id: SyncAndCorrection TrimmingOffset
    /// </summary>
    public const String PdIdSynchronizeAndCorrectionTrimmingOffset = "PdIdSynchronizeAndCorrectionTrimmingOffset";
    /// <summary>
    /// Parameter dialog id: SyncAndCorrection Master Value Correction
    /// </summary>
    public const String PdIdSynchronizeAndCorrectionMasterValue = "PdIdSynchronizeAndCorrectionMasterValue";
    /// <summary>
    /// Parameter dialog id: SyncAndCorrection Tool Correction
    /// </summary>
    public const String PdIdSynchronizeAndCorrectionTool = "PdIdSynchronizeAndCorrectionTool";
    /// <summary>
    /// Parameter dialog id: SyncAndCorrection VirtualMaster
    /// </summary>
    public const String PdIdSynchronizeAndCorrectionVirtualMaster = "PdIdSynchronizeAndCorrectionVirtualMaster";
    #endregion // public static readonly String PdId...
    #region public static string PdIdTechnologyApplication(IDevice device)
    ///<summary>Gets the id of the first existing technology application dialog.</summary>
    public static  string PdIdTechnologyApplication(IDevice device)
    {
        // This returns the same id as GetFirstTechnologyApplication, including the
        // "PdIdTechnologyApplication" fallback.
        return GetFirstTechnologyApplication(device);
    } // public static string PdIdTechnologyApplication(IDevice device)
    #endregion // public static string PdIdTechnologyApplication(IDevice device)
    #region public static string GetDisplayName(String pdId)
    /// <summary>
    /// Gets the Display-Name of the Parameterdialog with the given pdId
    /// </summary>
    /// <param name="pdId">PdId of the Parameterdialog</param>
    /// <returns>Display name of the Parameterdialog of the given pdId</returns>
    public static string GetDisplayName(String pdId)
    {
      // The lookup uses the pdId itself as the resource key, so an id constant must match its
      // resource name exactly.
      String displayName = Resource.ResourceManager.GetString(pdId);
      if (displayName == null)
      {
        // A missing resource entry yields "???" instead of null, so callers always receive a
        // non-null string.
        return "???";
      }
      return displayName;
    } // public static string GetDisplayName(String pdId)
    #endregion // public static string GetDisplayName(String pdId)
    #region public static string GetDisplayNameAfterColon(String pdId)
    /// <summary>
    /// Gets the Display-Name after the colon of the Parameterdialog with the given pdId
    /// </summary>
    /// <param name="pdId">PdId of the Parameterdialog</param>
    /// <returns>Display-Name after the colon of the Parameterdialog of the given pdId</returns>
    public static string GetDisplayNameAfterColon(String pdId)
    {
      String displayName = Resource.ResourceManager.GetString(pdId);
      if (displayName == null)
      {
        // The name is never null here. An unknown id yields "???" before any colon handling.
        return "???";
      }
      Int32 colon = displayName.IndexOf(':');
      // IndexOf returns -1 when the text has no colon, so Substring(0) keeps the whole name and
      // only trimming applies. Only the first colon splits. For example, "Motor: Brake data"
      // becomes "Brake data", and "A: B: C" becomes "B: C".
      return displayName.Substring(colon + 1).Trim();
    } // public static string GetDisplayNameAfterColon(String pdId)
    #endregion // public static string GetDisplayNameAfterColon(String pdId)
    #region public IList<ParameterDialogDescription> SettingsOverview(IDevice device)
    /// <summary>
    /// Describes the general dialog structure
    /// </summary>
    /// <param name="device">Device which dialogs should be created</param>
    /// <returns>List of main ParameterDialogDescriptions</returns>
    public IList<ParameterDialogDescription> SettingsOverview(IDevice device)
    {
          // All ten basic setup dialogs are added unconditionally. No device parameter hides any
          // of them.
          List<IParameterDialogDescription> basicSubDialogs = new List<IParameterDialogDescription>
          {
#if MISSING_DIALOGS
            new ParameterDialogDescription(PdIdEquipment, Resource.PdIdEquipment, typeof(Basic.Equipment.EquipmentControl), null, true),
#endif
            new ParameterDialogDescription(PdIdPowerSupply, Resource.PdIdPowerSupply, typeof(Basic.PowerSupply.PowerSupplyControl), null, true),
            new ParameterDialogDescription(PdIdIoTerminals, Resource.PdIdIoTerminals, typeof(Basic.IoTerminals.IoTerminalsControl), null, true),
            new ParameterDialogDescription(PdIdMotorBrake, Resource.PdIdMotorBrake, typeof(Basic.MotorBrake.MotorBrakeControl), null, true),
            new ParameterDialogDescription(PdIdMotorFeedback, Resource.PdIdMotorFeedback, typeof(Basic.MotorFeedback.MotorFeedbackControl), null, true),
            new ParameterDialogDescription(PdIdApplicationFeedback, Resource.PdIdApplicationFeedback, typeof(Basic.ApplicationFeedback.ApplicationFeedbackControl), null, true),
            new ParameterDialogDescription(PdIdMotor, Resource.PdIdMotor, typeof(Basic.Motor.MotorControl), null, true),
            new ParameterDialogDescription(PdIdQuickStop, Resource.PdIdQuickStop, typeof(Basic.QuickStop.QuickStopControl), null, true),
            new ParameterDialogDescription(PdIdMotorControl, Resource.PdIdMotorControl, typeof(Basic.MotorControl.MotorControlControl), null, true),
#if MISSING_DIALOGS
            new ParameterDialogDescription(PdIdSystemTime, Resource.PdIdSystemTime, typeof(Basic.SystemTime.SystemTimeControl), null, true)
#endif
          };

          // Communication
          List<ParameterDialogDescription> equipmentSubDialogs = new List<ParameterDialogDescription>();
          // Fieldbus is always added under Communication. Its child list may end up empty when
          // none of the three bus parameters exists.
          if (ExistsParameter(device, new IndexId(0x2380, 0))) // 9088
          {
            equipmentSubDialogs.Add(new ParameterDialogDescription(PdIdProfinet, Resource.PdIdProfinet, typeof(Communication.Profinet.ProfinetControl), null, true));
          }

          if (ExistsParameter(device,new IndexId(0x2360, 0))) // 9056
          {
            equipmentSubDialogs.Add(new ParameterDialogDescription(PdIdEtherCat, Resource.PdIdEtherCat, typeof(Communication.EtherCat.EtherCatControl), null, true));
          }

          if (ExistsParameter(device, new IndexId(0x23A0, 0))) // 9120
          {
            equipmentSubDialogs.Add(new ParameterDialogDescription(PdIdEtherNetIP, Resource.PdIdEtherNetIP, typeof(Communication.EtherNetIP.EtherNetIpControl), null, true));
          }

          // The system bus list always holds exactly one entry and is placed under onboard
          // EtherCAT, not under its own parent.
          List<ParameterDialogDescription> systembusSubDialogs = new List<ParameterDialogDescription>
          {
            new ParameterDialogDescription(PdIdSystemBus, Resource.PdIdSystembus, typeof(Communication.Systembus.SystembusControl), null, true),
          };

          List<IParameterDialogDescription> communicationSubDialogs = new List<IParameterDialogDescription>
          {
            new ParameterDialogDescription(PdIdFieldbus, Resource.PdIdFieldbus, typeof(Communication.Fieldbus.FieldbusControl), equipmentSubDialogs, true),
            new ParameterDialogDescription(PdIdOnboardEtherCAT, Resource.PdIdOnboardEtherCAT, typeof(Communication.OnboardEtherCAT.OnboardEtherCATControl), systembusSubDialogs, true),
            new ParameterDialogDescription(PdIdEngineeringPort, Resource.PdIdEngineeringPort, typeof(Communication.EngineeringPort.EngineeringPortControl), null, true)
          };

          // Motion
          List<IParameterDialogDescription> motionSubDialogs = new List<IParameterDialogDescription>();
          // The existence of 0x500D/5 selects one of two disjoint motion layouts. The same test
          // later picks the Motion parent control type and, through ShowDialog, the CiA advanced
          // node. All three must use the same parameter, or the parent and its children come from
          // different layouts.
          if (ExistsParameter(device,new IndexId(0x500D, 5))) // 20493
          {
#if MISSING_DIALOGS
            motionSubDialogs.Add(new ParameterDialogDescription(PdIdLimits, Resource.PdIdLimits, typeof(MotionCiAAdvanced.LimitsControl), null, true));
#endif
            motionSubDialogs.Add(new ParameterDialogDescription(PdIdMotionPositionController, Resource.PdIdMotionPositionController, typeof(MotionCiAAdvanced.PositionControllerControl), null, true));
          }
          else
          {
            motionSubDialogs.Add(new ParameterDialogDescription(PdIdBasicMotion, Resource.PdIdBasicMotion, typeof(Motion.Basic.BasicControl),  null, true));
#if MISSING_DIALOGS
            motionSubDialogs.Add(new ParameterDialogDescription(PdIdManualJog, Resource.PdIdManualJog, typeof(Motion.ManualJogControl), null, true));
#endif
            // Homing is offered when either 0x500A/70 or 0x500A/81 exists.
            if (ExistsParameter(device,new IndexId(0x500A, 70)) ||
                ExistsParameter(device,new IndexId(0x500A, 81)))
            {
              motionSubDialogs.Add(new ParameterDialogDescription(PdIdHoming, Resource.PdIdHoming, typeof(Motion.HomingControl), null, true));
            }
            // PdIdLimits is added in both branches, but with a different control type in each.
            motionSubDialogs.Add(new ParameterDialogDescription(PdIdLimits, Resource.PdIdLimits, typeof(Motion.LimitsControl), null, true));
            // 0x5045/200 adds three VM dialogs, and also the VirtualMaster entries in the gearbox
            // and sync trees.
            if (ExistsParameter(device,new IndexId(0x5045, 200)))
            {
              motionSubDialogs.Add(new ParameterDialogDescription(PdIdBasicVM, Resource.PdIdBasicVM, typeof(Motion.BasicVM.BasicControlVM), null, true));
              motionSubDialogs.Add(new ParameterDialogDescription(PdIdManualJogVM, Resource.PdIdManualJogVM, typeof(Motion.ManualJogControlVM), null, true));
#if MISSING_DIALOGS
              motionSubDialogs.Add(new ParameterDialogDescription(PdIdLimitsVM, Resource.PdIdLimitsVM, typeof(Motion.LimitsControlVM), null, true));
#endif
            }
            // PdIdMotionPositionController is optional here, but it is always added in the CiA
            // advanced branch.
            if (ExistsParameter(device,new IndexId(0x500A, 92)))
            {
              // The Add order sets the children's order, so the position controller is placed
              // after the VM dialogs when both exist.
              motionSubDialogs.Add(new ParameterDialogDescription(PdIdMotionPositionController, 
                Resource.PdIdMotionPositionController, typeof(Motion.PositionControllerControl), null, true));
            }
          }
          

        // Technology application :
        // Speed control
        List<IParameterDialogDescription> speedSubDialogs = new List<IParameterDialogDescription>();

        // Each speed child has its own subindex (201, 202, 203). The parent is gated separately by
        // 0x5030/200 in ShowDialog.
        if (ExistsParameter(device,new IndexId(0x5030, 201)))
        {
          speedSubDialogs.Add(new ParameterDialogDescription(PdIdSpeedInterface, Resource.PdIdSpeedInterface, typeof(TechnologyApplication.Speed.InterfaceControl), null, true));
        }

        if (ExistsParameter(device,new IndexId(0x5030, 202)))
        {
#if MISSING_DIALOGS
          speedSubDialogs.Add(new ParameterDialogDescription(PdIdSpeedProfiles, Resource.PdIdSpeedProfiles, typeof(TechnologyApplication.Speed.ProfilesControl), null, true));
#endif
        }

        if (ExistsParameter(device,new IndexId(0x5030, 203)))
        {
#if MISSING_DIALOGS
          speedSubDialogs.Add(new ParameterDialogDescription(PdIdSpeedSignalFlow, Resource.PdIdSpeedSignalFlow, typeof(TechnologyApplication.Speed.SignalFlow), null, true));
#endif
        }

        // The speed node is built for every device but added only when ShowDialog allows it. Its
        // sub list can be empty: unlike the winder sub-sub lists, it is passed on empty and not
        // replaced by null.
        ParameterDialogDescription speedControl = new ParameterDialogDescription(
                                                                 PdIdTechnologyApplicationSpeedControl, ControllerPlatform.Gui.Strings.PdIdTechnologyApplicationSpeedControl,
                                                                 typeof(TechnologyApplication.Speed.SpeedControl),
                                                                 speedSubDialogs, true);


        // Table Positioning
        List<IParameterDialogDescription> tablePositioningSubDialogs = new List<IParameterDialogDescription>();

        // The table positioning children are gated by 205 to 207. The parent is gated by
        // 0x5030/204.
        if (ExistsParameter(device,new IndexId(0x5030, 205)))
        {
#if MISSING_DIALOGS
          tablePositioningSubDialogs.Add(new ParameterDialogDescription(PdIdTablePositioningInterface, Resource.PdIdTablePositioningInterface, typeof(TechnologyApplication.TablePositioning.InterfaceControl), null, true));
#endif
        }
        if (ExistsParameter(device,new IndexId(0x5030, 206)))
        {
#if MISSING_DIALOGS
          tablePositioningSubDialogs.Add(new ParameterDialogDescription(PdIdTablePositioningProfiles, Resource.PdIdTablePositioningProfiles, typeof(TechnologyApplication.TablePositioning.ProfilesControl), null, true));
#endif
        }
        if (ExistsParameter(device,new IndexId(0x5030, 207)))
        {
#if MISSING_DIALOGS
          tablePositioningSubDialogs.Add(new ParameterDialogDescription(PdIdTablePositioningSignalFlow, Resource.PdIdTablePositioningSignalFlow, typeof(TechnologyApplication.TablePositioning.SignalFlowControl), null, true));
#endif
        }

        ParameterDialogDescription tablePositioning = new ParameterDialogDescription(
                                                                 PdIdTechnologyApplicationTablePositioning, ControllerPlatform.Gui.Strings.PdIdTechnologyApplicationTablePositioning,
#if MISSING_DIALOGS
                                                                 typeof(TechnologyApplication.TablePositioning.TablePosControl),
#else
                                                                 null,
#endif
                                                                 tablePositioningSubDialogs, true);


        // Electronic Gearbox
        List<IParameterDialogDescription> electronicGearboxSubDialogs = new List<IParameterDialogDescription>();

        // The Add order sets the child order. Signal flow (202) is added last although its
        // subindex is lower than clutching (203) and trimming (204).
        if (ExistsParameter(device,new IndexId(0x5040, 201)))
        {
          electronicGearboxSubDialogs.Add(new ParameterDialogDescription(PdIdElectronicGearboxInterface, Resource.PdIdElectronicGearboxInterface, typeof(TechnologyApplication.ElectronicGearbox.InterfaceControl), null, true));
        }
        if (ExistsParameter(device,new IndexId(0x5040, 203)))
        {
          electronicGearboxSubDialogs.Add(new ParameterDialogDescription(PdIdElectronicGearboxClutching, Resource.PdIdElectronicGearboxClutching, typeof(TechnologyApplication.ElectronicGearbox.Clutching), null, true));
        }
        if (ExistsParameter(device, new IndexId(0x5040, 204)))
        {
#if MISSING_DIALOGS
          electronicGearboxSubDialogs.Add(new ParameterDialogDescription(PdIdElectronicGearboxTrimmingVelOffset, Resource.PdIdElectronicGearboxTrimming_VelOffset, typeof(TechnologyApplication.ElectronicGearbox.TrimmingAndVelocityOffset), null, true));
#endif
        }
        // The same VirtualMaster control type is used here and under sync and correction, and both
        // are keyed by 0x5045/200. That parameter also adds the VM motion dialogs, so one
        // parameter adds VirtualMaster dialogs in up to three places with different ids.
        if (ExistsParameter(device, new IndexId(0x5045, 200)))
        {
#if MISSING_DIALOGS
          electronicGearboxSubDialogs.Add(new ParameterDialogDescription(PdIdElectronicGearboxVirtualMaster, Resource.PdIdElectronicGearboxVirtualMaster, typeof(TechnologyApplication.Common.VirtualMaster), null, true));
#endif
        }
        if (ExistsParameter(device,new IndexId(0x5040, 202)))
        {
          electronicGearboxSubDialogs.Add(new ParameterDialogDescription(PdIdElectronicGearboxSignalFlow, Resource.PdIdElectronicGearboxSignalFlow, typeof(TechnologyApplication.ElectronicGearbox.Signalflow), null, true));
        }

        ParameterDialogDescription electronicGearbox = new ParameterDialogDescription(
                                                                 PdIdTechnologyApplicationElectronicGearbox, ControllerPlatform.Gui.Strings.PdIdTechnologyApplicationElectronicGearbox,
                                                                 typeof(TechnologyApplication.ElectronicGearbox.ElectronicGearboxControl),
                                                                 electronicGearboxSubDialogs, true);


        // Winder Dancer
        List<IParameterDialogDescription> winderDancerSubDialogs = new List<IParameterDialogDescription>();

        // The winder dancer and winder tension trees reuse several ids: interface, jog, diameter
        // calculation, diameter adaptation, inertia, acceleration and speed control. An id alone
        // does not tell which tree a node belongs to.
        if (ExistsParameter(device, new IndexId(0x5050, 221)))
        {
          // Both winder trees use PdIdWinderInterface, but with different interface control types
          // and different gating subindices: 221 here and 201 for tension.
#if MISSING_DIALOGS
          winderDancerSubDialogs.Add(new ParameterDialogDescription(PdIdWinderInterface, Resource.PdIdWinderInterface, typeof(TechnologyApplication.WinderDancer.InterfaceControl), null, true));
#endif
        }

        if (ExistsParameter(device, new IndexId(0x5050, 223)))
        {
          List<ParameterDialogDescription> winderDancerSubSubDialogs = new List<ParameterDialogDescription>();

          // Diameter adaptation is gated by 0x5050/214 in both winder trees, so both diameter
          // calculation nodes gain or lose this child together.
          if (ExistsParameter(device,new IndexId(0x5050, 214)))
          {
#if MISSING_DIALOGS
            winderDancerSubSubDialogs.Add(new ParameterDialogDescription(PdIdWinderDiameterAdaptation, Resource.PdIdWinderDiameterAdaptation, typeof(TechnologyApplication.Winder.SetDiameterApadtionCurve), null, true));
#endif
          }

          // An empty sub-sub list is replaced with null so the diameter calculation node is built
          // exactly like the leaf entries, which all pass null for their children.
          if (winderDancerSubSubDialogs.Count == 0)
          {
            winderDancerSubSubDialogs = null;
          }
          // The dancer diameter calculation uses DiameterCalculationDancer, while the tension tree
          // uses DiameterCalculationTension under the same id.
          winderDancerSubDialogs.Add(new ParameterDialogDescription(PdIdWinderDancerDiameterCalculation, Resource.PdIdWinderDancerDiameterCalculation,
            typeof(TechnologyApplication.WinderDancer.DiameterCalculationDancer), winderDancerSubSubDialogs, true));
        }

        if (ExistsParameter(device, new IndexId(0x5050, 202)))
        {
#if MISSING_DIALOGS
          winderDancerSubDialogs.Add(new ParameterDialogDescription(PdIdWinderJog, Resource.PdIdWinderJog, typeof(TechnologyApplication.Winder.ManualLineJogging), null, true));
#endif
        }

        if (ExistsParameter(device, new IndexId(0x5050, 225)))
        {
#if MISSING_DIALOGS
          winderDancerSubDialogs.Add(new ParameterDialogDescription(PdIdWinderDancerPosition, Resource.PdIdWinderDancerPosition, typeof(TechnologyApplication.WinderDancer.DancerPositionEvaluation), null, true));
#endif
        }

        if (ExistsParameter(device, new IndexId(0x5050, 226)))
        {
#if MISSING_DIALOGS
          winderDancerSubDialogs.Add(new ParameterDialogDescription(PdIdWinderDancerClosedLoopControl, Resource.PdIdWinderDancerClosedLoopControl, typeof(TechnologyApplication.WinderDancer.DancerControlClosedLoop), null, true));
#endif
        }

        if (ExistsParameter(device, new IndexId(0x5050, 206)))
        {
#if MISSING_DIALOGS
          winderDancerSubDialogs.Add(new ParameterDialogDescription(PdIdWinderInertia, Resource.PdIdWinderInertia, typeof(TechnologyApplication.Winder.IdentificationOfMomentOfInertia), null, true));
#endif
        }

        if (ExistsParameter(device, new IndexId(0x5050, 207)))
        {
#if MISSING_DIALOGS
          winderDancerSubDialogs.Add(new ParameterDialogDescription(PdIdWinderAcceleration, Resource.PdIdWinderAcceleration, typeof(TechnologyApplication.Winder.AccelerationCompensation), null, true));
#endif
        }

        if (ExistsParameter(device, new IndexId(0x5050, 205)))
        {
#if MISSING_DIALOGS
          winderDancerSubDialogs.Add(new ParameterDialogDescription(PdIdWinderSpeedControl, Resource.PdIdWinderSpeedControl, typeof(TechnologyApplication.Winder.SpeedControlGainAdaption), null, true));
#endif
        }

        if (ExistsParameter(device, new IndexId(0x5050, 224)))
        {
#if MISSING_DIALOGS
          winderDancerSubDialogs.Add(new ParameterDialogDescription(PdIdWinderDancerDiameterIdentification, Resource.PdIdWinderDancerDiameterIdentification, typeof(TechnologyApplication.WinderDancer.DiameterIdent), null, true));
#endif
        }

        if (ExistsParameter(device, new IndexId(0x5050, 222)))
        {
#if MISSING_DIALOGS
          winderDancerSubDialogs.Add(new ParameterDialogDescription(PdIdWinderDancerSignalFlow, Resource.PdIdWinderDancerSignalFlow, typeof(TechnologyApplication.WinderDancer.SignalFlow), null, true));
#endif
        }

        if (ExistsParameter(device, new IndexId(0x5050, 227)))
        {
          winderDancerSubDialogs.Add(new ParameterDialogDescription(PdIdWinderDancerMonitoring, Resource.PdIdWinderDancerMonitoring, typeof(TechnologyApplication.WinderDancer.MonitoringConfigurationDancer), null, true));
        }

        // The winder dancer node is always built. It is added only when 0x5050/220 exists.
        ParameterDialogDescription winderDancerPd = new ParameterDialogDescription(PdIdTechnologyApplicationWinderDancer, ControllerPlatform.Gui.Strings.PdIdTechnologyApplicationWinderDancer,
          typeof(TechnologyApplication.WinderDancer.WinderDancerControl), winderDancerSubDialogs, true);


        // Winder Tension
        List<IParameterDialogDescription> winderSubDialogs = new List<IParameterDialogDescription>();

        // The tension tree's Add order sets its child order. Jog, inertia, acceleration and speed
        // control follow the same gates as in the dancer tree: 202, 206, 207 and 205.
        if (ExistsParameter(device, new IndexId(0x5050, 201)))
        {
          winderSubDialogs.Add(new ParameterDialogDescription(PdIdWinderInterface, Resource.PdIdWinderInterface, typeof(TechnologyApplication.WinderTension.InterfaceControl), null, true));
        }

        if (ExistsParameter(device, new IndexId(0x5050, 204)))
        {
          List<ParameterDialogDescription> winderSubSubDialogs = new List<ParameterDialogDescription>();

          if (ExistsParameter(device,new IndexId(0x5050, 214)))
          {
#if MISSING_DIALOGS
            winderSubSubDialogs.Add(new ParameterDialogDescription(PdIdWinderDiameterAdaptation, Resource.PdIdWinderDiameterAdaptation, typeof(TechnologyApplication.Winder.SetDiameterApadtionCurve), null, true));
#endif
          }

          // In Tension (291) exist no maximumDiameter but there exist a Diameter Adaptation (214)
          if (winderSubSubDialogs.Count == 0)
          {
            // The list is set to null when empty, matching how leaves pass null. The diameter
            // calculation node itself is still added whenever 0x5050/204 exists.
            winderSubSubDialogs = null;
          }
          winderSubDialogs.Add(new ParameterDialogDescription(PdIdWinderDancerDiameterCalculation, Resource.PdIdWinderDancerDiameterCalculation, typeof(TechnologyApplication.WinderTension.DiameterCalculationTension), winderSubSubDialogs, true));
        }

        if (ExistsParameter(device, new IndexId(0x5050, 202)))
        {
#if MISSING_DIALOGS
          winderSubDialogs.Add(new ParameterDialogDescription(PdIdWinderJog, Resource.PdIdWinderJog, typeof(TechnologyApplication.Winder.ManualLineJogging), null, true));
#endif
        }

        if (ExistsParameter(device, new IndexId(0x5050, 213)))
        {
          List<ParameterDialogDescription> winderTensionFrictionCompensationSubSubDialogs = new List<ParameterDialogDescription>();

          if (ExistsParameter(device,new IndexId(0x5050, 211)))
          {
#if MISSING_DIALOGS
            winderTensionFrictionCompensationSubSubDialogs.Add(new ParameterDialogDescription(PdIdWinderTensionFrictionIdentification, Resource.PdIdWinderTensionFrictionIdentification, typeof(TechnologyApplication.WinderTension.FrictionIdentification), null, true));
#endif
          }

          if (ExistsParameter(device,new IndexId(0x5050, 212)))
          {
#if MISSING_DIALOGS
            winderTensionFrictionCompensationSubSubDialogs.Add(new ParameterDialogDescription(PdIdWinderTensionFrictionCurve, Resource.PdIdWinderTensionFrictionCurve, typeof(TechnologyApplication.WinderTension.FrictionCurve.FrictionCurveControl), null, true));
#endif
          }

          if (winderTensionFrictionCompensationSubSubDialogs.Count == 0)
          {
            // Friction compensation is still added when neither identification (211) nor curve
            // (212) exists. It is then added with null children.
            winderTensionFrictionCompensationSubSubDialogs = null;
          }
          winderSubDialogs.Add(new ParameterDialogDescription(PdIdWinderTensionFrictionCompensation, Resource.PdIdWinderTensionFrictionCompensation,
            typeof(TechnologyApplication.WinderTension.FrictionCompensation), winderTensionFrictionCompensationSubSubDialogs, true));
        }

        if (ExistsParameter(device, new IndexId(0x5050, 209)))
        {
          List<ParameterDialogDescription> winderTensionTensionCharsSubSubDialogs = new List<ParameterDialogDescription>();

          if (ExistsParameter(device,new IndexId(0x5050, 208)))
          {
#if MISSING_DIALOGS
            winderTensionTensionCharsSubSubDialogs.Add(new ParameterDialogDescription(PdIdWinderTensionTensionChars, Resource.PdIdWinderTensionTensionChars, typeof(TechnologyApplication.WinderTension.TensionCharacteristic), null, true));
#endif
          }

          if (winderTensionTensionCharsSubSubDialogs.Count == 0)
          {
            // The control loop node is added whenever 0x5050/209 exists. The tension
            // characteristic child appears only when 0x5050/208 also exists.
            winderTensionTensionCharsSubSubDialogs = null;
          }
          winderSubDialogs.Add(new ParameterDialogDescription(PdIdWinderTensionControlLoop, Resource.PdIdWinderTensionControlLoop,
#if MISSING_DIALOGS
            typeof(TechnologyApplication.WinderTension.TensionControlLoop), winderTensionTensionCharsSubSubDialogs, true));
#else
            null, winderTensionTensionCharsSubSubDialogs, true));
#endif
        }

        if (ExistsParameter(device, new IndexId(0x5050, 206)))
        {
#if MISSING_DIALOGS
          winderSubDialogs.Add(new ParameterDialogDescription(PdIdWinderInertia, Resource.PdIdWinderInertia, typeof(TechnologyApplication.Winder.IdentificationOfMomentOfInertia), null, true));
#endif
        }

        if (ExistsParameter(device, new IndexId(0x5050, 207)))
        {
#if MISSING_DIALOGS
          winderSubDialogs.Add(new ParameterDialogDescription(PdIdWinderAcceleration, Resource.PdIdWinderAcceleration, typeof(TechnologyApplication.Winder.AccelerationCompensation), null, true));
#endif
        }

        if (ExistsParameter(device, new IndexId(0x5050, 205)))
        {
#if MISSING_DIALOGS
          winderSubDialogs.Add(new ParameterDialogDescription(PdIdWinderSpeedControl, Resource.PdIdWinderSpeedControl, typeof(TechnologyApplication.Winder.SpeedControlGainAdaption), null, true));
#endif
        }

        if (ExistsParameter(device, new IndexId(0x5050, 203)))
        {
#if MISSING_DIALOGS
          winderSubDialogs.Add(new ParameterDialogDescription(PdIdWinderTensionSignalFlow, Resource.PdIdWinderTensionSignalFlow, typeof(TechnologyApplication.WinderTension.SignalFlow), null, true));
#endif
        }

        if (ExistsParameter(device, new IndexId(0x5050, 217)))
        {
          winderSubDialogs.Add(new ParameterDialogDescription(PdIdWinderTensionMonitoring, Resource.PdIdWinderTensionMonitoring, typeof(TechnologyApplication.WinderTension.MonitoringConfigurationTension), null, true));
        }

        // The winder tension node is added only when 0x5050/200 exists.
        ParameterDialogDescription winderPd = new ParameterDialogDescription(PdIdTechnologyApplicationWinderTension, ControllerPlatform.Gui.Strings.PdIdTechnologyApplicationWinderTension,
#if MISSING_DIALOGS
          typeof(TechnologyApplication.WinderTension.WinderTensionControl), winderSubDialogs, true);
#else
          null, winderSubDialogs, true);
#endif


        // Syncronize and Correction
        List<IParameterDialogDescription> sncSubDialogs = new List<IParameterDialogDescription>();

        // The children are ordered by Add calls, not by subindex: interface 207, trimming 210,
        // clutching 209, master value 211, tool 213, VirtualMaster and signal flow 208.
        if (ExistsParameter(device, new IndexId(0x5040, 207)))
        {
          sncSubDialogs.Add(new ParameterDialogDescription(PdIdSynchronizeAndCorrectionInterface, Resource.PdIdSynchronizeAndCorrectionInterface, typeof(TechnologyApplication.SyncAndCorrection.InterfaceControl), null, true));
        }
        if (ExistsParameter(device, new IndexId(0x5040, 210)))
        {
          sncSubDialogs.Add(new ParameterDialogDescription(PdIdSynchronizeAndCorrectionTrimmingOffset, Resource.PdIdSynchronizeAndCorrectionTrimmingOffset, typeof(TechnologyApplication.SyncAndCorrection.TrimmingAndPositionOffset), null, true));
        }
        if (ExistsParameter(device, new IndexId(0x5040, 209)))
        {
          sncSubDialogs.Add(new ParameterDialogDescription(PdIdSynchronizeAndCorrectionClutching, Resource.PdIdSynchronizeAndCorrectionClutching, typeof(TechnologyApplication.SyncAndCorrection.Clutching), null, true));
        }
        // same placement as in parameterulist
        if (ExistsParameter(device, new IndexId(0x5040, 211)))
        {
#if MISSING_DIALOGS
          sncSubDialogs.Add(new ParameterDialogDescription(PdIdSynchronizeAndCorrectionMasterValue, Resource.PdIdSynchronizeAndCorrectionMasterValue, typeof(TechnologyApplication.SyncAndCorrection.MasterValueCorrection), null, true));
#endif
        }
        if (ExistsParameter(device, new IndexId(0x5040, 213)))
        {
          sncSubDialogs.Add(new ParameterDialogDescription(PdIdSynchronizeAndCorrectionTool, Resource.PdIdSynchronizeAndCorrectionTool, typeof(TechnologyApplication.SyncAndCorrection.ToolCorrection), null, true));
        }
        // in PL needed as parent, in PSCo top level dialog
        if (ExistsParameter(device, new IndexId(0x5045, 200)))
        {
          // This uses the same control type and gate as the gearbox VirtualMaster, but a different
          // dialog id. Each tree keeps its own id.
#if MISSING_DIALOGS
          sncSubDialogs.Add(new ParameterDialogDescription(PdIdSynchronizeAndCorrectionVirtualMaster, Resource.PdIdSynchronizeAndCorrectionVirtualMaster, typeof(TechnologyApplication.Common.VirtualMaster), null, true));
#endif
        }
        if (ExistsParameter(device, new IndexId(0x5040, 208)))
        {
#if MISSING_DIALOGS
          sncSubDialogs.Add(new ParameterDialogDescription(PdIdSynchronizeAndCorrectionSignalFlow, Resource.PdIdSynchronizeAndCorrectionSignalFlow, typeof(TechnologyApplication.SyncAndCorrection.SignalFlow), null, true));
#endif
        }

        // The sync node is added only when 0x5040/206 exists. The interface child uses a different
        // subindex (207).
        ParameterDialogDescription syncPd = new ParameterDialogDescription(PdIdTechnologyApplicationSyncAndCorrection, ControllerPlatform.Gui.Strings.PdIdTechnologyApplicationSyncAndCorrection,
#if MISSING_DIALOGS
          typeof(TechnologyApplication.SyncAndCorrection.SyncAndCorrectionControl), sncSubDialogs, true);
#else
          null, sncSubDialogs, true);
#endif

        // CiA402 Advanced
        // Homing
        List<ParameterDialogDescription> TACiA402AdvancedSubDialogs = new List<ParameterDialogDescription>();
        // This list can stay empty and the CiA advanced node is still built. Whether that node
        // appears depends only on 0x500D/5 in ShowDialog.
        if (ExistsParameter(device,new IndexId(0x6098, 0)))
        {
          // PdIdHoming is also used in the non-CiA motion branch with Motion.HomingControl. Here
          // it maps to the CiA402 control and is gated by 0x6098/0.
          TACiA402AdvancedSubDialogs.Add(new ParameterDialogDescription(PdIdHoming, Resource.PdIdHoming, typeof(TechnologyApplication.CiA402Advanced.HomingControl), null, true));
        }

        ParameterDialogDescription TACiA402Advanced = new ParameterDialogDescription(PdIdTechnologyApplicationCiAAdvanced, ControllerPlatform.Gui.Strings.PdIdTechnologyApplicationCiAAdvanced,
#if MISSING_DIALOGS
          typeof(TechnologyApplication.CiA402Advanced.TACiA402AdvancedControl), TACiA402AdvancedSubDialogs, true);
#else
          null, TACiA402AdvancedSubDialogs, true);
#endif

        // The whole optimizing tree is static. Detail dialogs is the only entry built with false
        // as the last argument.
        List<ParameterDialogDescription> optimizingSubDialogs = new List<ParameterDialogDescription>
        {
          new ParameterDialogDescription(PdIdOptimizing, Resource.PdIdOptimizing, typeof(Optimizing.OptimizingControl),
            new List<ParameterDialogDescription>
            {
#if MISSING_DIALOGS
              new ParameterDialogDescription(PdIdServoControlCiAVelocityMode, Resource.PdIdServoControlCiAVelocityMode, typeof(Optimizing.ServoControlCiAVelocityModeControl), null, true),
#endif
#if MISSING_DIALOGS
              new ParameterDialogDescription(PdIdServoControlCyclicSyncVelocityMode, Resource.PdIdServoControlCyclicSyncVelocityMode, typeof(Optimizing.ServoControlCyclicSyncVelocityModeControl), null, true),
#endif
#if MISSING_DIALOGS
              new ParameterDialogDescription(PdIdServoControlCyclicSyncPositionMode, Resource.PdIdServoControlCyclicSyncPositionMode, typeof(Optimizing.ServoControlCyclicSyncPositionModeControl), null, true),
#endif
#if MISSING_DIALOGS
              new ParameterDialogDescription(PdIdServoControlCyclicSyncTorqueMode, Resource.PdIdServoControlCyclicSyncTorqueMode, typeof(Optimizing.ServoControlCyclicSyncTorqueModeControl), null, true),
#endif
#if MISSING_DIALOGS
              new ParameterDialogDescription(PdIdVfControlCiAVelocityMode, Resource.PdIdVfControlCiAVelocityMode, typeof(Optimizing.VfControlCiAVelocityModeControl), null, true),
#endif
#if MISSING_DIALOGS
              new ParameterDialogDescription(PdIdVfControlCyclicSyncVelocityMode, Resource.PdIdVfControlCyclicSyncVelocityMode, typeof(Optimizing.VfControlCyclicSyncVelocityModeControl), null, true),
#endif
              new ParameterDialogDescription(PdIdDetailDialogs, Resource.PdIdDetailDialogs,
#if MISSING_DIALOGS
                typeof(Optimizing.DetailDialogsControl),
#else
                null,
#endif
                new List<ParameterDialogDescription>
                {
                  new ParameterDialogDescription(PdIdRampFunctionVelocity1, Resource.PdIdRampFunctionVelocity1, typeof(Optimizing.RampFunctionVelocity1Control), null, true),
#if MISSING_DIALOGS
                  new ParameterDialogDescription(PdIdRampFunctionVelocity2, Resource.PdIdRampFunctionVelocity2, typeof(Optimizing.RampFunctionVelocity2Control), null, true),
#endif
#if MISSING_DIALOGS
                  new ParameterDialogDescription(PdIdInterpolationCyclicSyncVelocityMode, Resource.PdIdInterpolationCyclicSyncVelocityMode, typeof(Optimizing.InterpolationCyclicSyncVelocityModeControl), null, true),
#endif
#if MISSING_DIALOGS
                  new ParameterDialogDescription(PdIdInterpolationCyclicSyncPositionMode, Resource.PdIdInterpolationCyclicSyncPositionMode, typeof(Optimizing.InterpolationCyclicSyncPositionModeControl), null, true),
#endif
#if MISSING_DIALOGS
                  new ParameterDialogDescription(PdIdInterpolationCyclicSyncTorqueMode, Resource.PdIdInterpolationCyclicSyncTorqueMode, typeof(Optimizing.InterpolationCyclicSyncTorqueModeControl), null, true),
#endif
                  new ParameterDialogDescription(PdIdInterpolationVelocity, Resource.PdIdInterpolationVelocity, typeof(Optimizing.InterpolationVelocityControl), null, true),
#if MISSING_DIALOGS
                  new ParameterDialogDescription(PdIdInterpolationTorqueOffset, Resource.PdIdInterpolationTorqueOffset, typeof(Optimizing.InterpolationTorqueOffsetControl), null, true),
#endif
                  new ParameterDialogDescription(PdIdSpeedRangeLimitation, Resource.PdIdSpeedRangeLimitation, typeof(Optimizing.SpeedRangeLimitationControl), null, true),
#if MISSING_DIALOGS
                  new ParameterDialogDescription(PdIdSpeedLimitation, Resource.PdIdSpeedLimitation, typeof(Optimizing.SpeedLimitationControl), null, true),
#endif
#if MISSING_DIALOGS
                  new ParameterDialogDescription(PdIdTorqueLimitation, Resource.PdIdTorqueLimitation, typeof(Optimizing.TorqueLimitationControl), null, true),
#endif
#if MISSING_DIALOGS
                  new ParameterDialogDescription(PdIdCurrentLimitation, Resource.PdIdCurrentLimitation, typeof(Optimizing.CurrentLimitationControl), null, true),
#endif
#if MISSING_DIALOGS
                  new ParameterDialogDescription(PdIdOscillationDamping, Resource.PdIdOscillationDamping, typeof(Optimizing.OscillationDampingControl), null, true),
#endif
                  new ParameterDialogDescription(PdIdPositionController, Resource.PdIdPositionController, typeof(Optimizing.PositionControllerControl), null, true),
                  new ParameterDialogDescription(PdIdSpeedController, Resource.PdIdSpeedController, typeof(Optimizing.SpeedControllerControl), null, true),
#if MISSING_DIALOGS
                  new ParameterDialogDescription(PdIdVfCharacteristic, Resource.PdIdVfCharacteristic, typeof(Optimizing.VfCharacteristicControl), null, true),
#endif
#if MISSING_DIALOGS
                  new ParameterDialogDescription(PdIdFieldOrientedControlAsm, Resource.PdIdFieldOrientedControlAsm, typeof(Optimizing.FieldOrientedControlAsmControl), null, true),
#endif
#if MISSING_DIALOGS
                  new ParameterDialogDescription(PdIdFieldOrientedControlSm, Resource.PdIdFieldOrientedControlSm, typeof(Optimizing.FieldOrientedControlSmControl), null, true),
#endif
#if MISSING_DIALOGS
                  new ParameterDialogDescription(PdIdPwmDcBrakingFlyingRestart, Resource.PdIdPwmDcBrakingFlyingRestart, typeof(Optimizing.PwmDcBrakingFlyingRestartControl), null, true)
#endif
                }, false)
            }, true)
        };

        // Basic setup and Communication are added without a ShowDialog check. GetMainDialogs does
        // check them, and the two agree only because ShowDialog has no case for these ids and
        // returns true.
        List<ParameterDialogDescription> subDialogs = new List<ParameterDialogDescription>
        {
          new ParameterDialogDescription("PdIdBasicSetup", Resource.PdIdBasicSetup, typeof(Basic.BasicControl), basicSubDialogs, true),
          new ParameterDialogDescription("PdIdCommunication", Resource.PdIdCommunication, typeof(Communication.CommunicationControl), communicationSubDialogs, true)
        };

        // The motion list is built above for every device and is simply dropped here when Motion
        // is not shown.
        if (ShowDialog(device, "PdIdMotion"))
        {
          subDialogs.AddRange(new List<ParameterDialogDescription>
          {
            new ParameterDialogDescription("PdIdMotion", Resource.PdIdMotion,
              !ExistsParameter(device,new IndexId(0x500D, 5)) ? typeof(Motion.BasicMotionControl) : typeof(MotionCiAAdvanced.MotionControl), motionSubDialogs, true)
          });
        }

        if (ShowDialog(device, "PdIdKinematics"))
        {
          subDialogs.AddRange(new List<ParameterDialogDescription>
          {
            new ParameterDialogDescription("PdIdKinematics", Resource.PdIdKinematics,
              !ExistsParameter(device,new IndexId(0x500D, 37)) ? typeof(Kinematics.KinematicsControl) : typeof(KinematicsCiAAdvanced.KinematicsControl), null, true)
          });
        }

        // The top-level order here is the order of the ids in GetMainDialogs. A new top-level node
        // should be inserted at the same position in both methods.
        if (ShowDialog(device, "PdIdTechnologyApplicationSpeedControl"))
        {
          subDialogs.Add(speedControl);
        }

        if (ShowDialog(device, "PdIdTechnologyApplicationTablePositioning"))
        {
          subDialogs.Add(tablePositioning);
        }

        if (ShowDialog(device, "PdIdTechnologyApplicationElectronicGearbox"))
        {
          subDialogs.Add(electronicGearbox);
        }

        if (ShowDialog(device, "PdIdTechnologyApplicationWinderDancer"))
        {
          subDialogs.Add(winderDancerPd);
        }

        if (ShowDialog(device, "PdIdTechnologyApplicationWinderTension"))
        {
          subDialogs.Add(winderPd);
        }

        if (ShowDialog(device, "PdIdTechnologyApplicationSyncAndCorrection"))
        {
          subDialogs.Add(syncPd);
        }

        if (ShowDialog(device, "PdIdTechnologyApplicationCiAAdvanced"))
        {
          subDialogs.Add(TACiA402Advanced);
        }

        // Optimizing is always appended last and is never gated. GetMainDialogs gates it through
        // ShowDialog, which currently returns true for it.
        subDialogs.AddRange(optimizingSubDialogs);

      return subDialogs;
    } // public IList<ParameterDialogDescription> SettingsOverview(IDevice device)
    #endregion // public IList<ParameterDialogDescription> SettingsOverview(IDevice device)
    #region public string[] GetMainDialogs(IDevice device)
    /// <summary>
    /// Gets all main dialogs which could contains sub dialogs
    /// </summary>
    /// <param name="device">Specified device for this dialog</param>
    /// <returns>String array with all Main Dialogs</returns>
    public  string[] GetMainDialogs(IDevice device)
    {
      // The order and conditions mirror the top-level nodes added in SettingsOverview. Optimizing
      // is listed here even though SettingsOverview adds it through optimizingSubDialogs.
      List<string> pdIds = new List<string>();
      if (ShowDialog(device, "PdIdBasicSetup"))
      {
        pdIds.Add("PdIdBasicSetup");
      }
      if (ShowDialog(device, "PdIdCommunication"))
      {
        pdIds.Add("PdIdCommunication");
      }
      if (ShowDialog(device, "PdIdMotion"))
      {
        pdIds.Add("PdIdMotion");
      }
      if (ShowDialog(device, "PdIdKinematics"))
      {
        pdIds.Add("PdIdKinematics");
      }
      if (ShowDialog(device, "PdIdTechnologyApplicationSpeedControl"))
      {
        pdIds.Add("PdIdTechnologyApplicationSpeedControl");
      }
      if (ShowDialog(device, "PdIdTechnologyApplicationTablePositioning"))
      {
        pdIds.Add("PdIdTechnologyApplicationTablePositioning");
      }
      if (ShowDialog(device, "PdIdTechnologyApplicationElectronicGearbox"))
      {
        pdIds.Add("PdIdTechnologyApplicationElectronicGearbox");
      }
      if (ShowDialog(device, "PdIdTechnologyApplicationWinderDancer"))
      {
        pdIds.Add("PdIdTechnologyApplicationWinderDancer");
      }
      if (ShowDialog(device, "PdIdTechnologyApplicationWinderTension"))
      {
        pdIds.Add("PdIdTechnologyApplicationWinderTension");
      }
      if (ShowDialog(device, "PdIdTechnologyApplicationSyncAndCorrection"))
      {
        pdIds.Add("PdIdTechnologyApplicationSyncAndCorrection");
      }
      if (ShowDialog(device, "PdIdTechnologyApplicationCiAAdvanced"))
      {
        pdIds.Add("PdIdTechnologyApplicationCiAAdvanced");
      }
      if (ShowDialog(device, "PdIdOptimizing"))
      {
        pdIds.Add("PdIdOptimizing");
      }
      return pdIds.ToArray();
    } // public string[] GetMainDialogs(IDevice device)
    #endregion // public string[] GetMainDialogs(IDevice device)
    #region public static string GetFirstTechnologyApplication(IDevice device)
    /// <summary>
    /// Gets the first available technology application
    /// </summary>
    /// <param name="device">Contains all necessary infos</param>
    /// <returns>PdId string of the first Technology application which could be find</returns>
    public static string GetFirstTechnologyApplication(IDevice device)
    {
      // The checks run in a fixed priority order and the first parameter found wins. When a device
      // has several applications, for example both speed control (0x5030/200) and electronic
      // gearbox (0x5040/200), speed control is returned. The indices must match the ShowDialog
      // cases so the returned id names a dialog that is actually shown.
      if (ExistsParameter(device, new IndexId(0x5030, 200)))
      {
        return PdIdTechnologyApplicationSpeedControl;
      }

      if (ExistsParameter(device, new IndexId(0x5030, 204)))
      {
        return PdIdTechnologyApplicationTablePositioning;
      }

      if (ExistsParameter(device, new IndexId(0x5040, 200)))
      {
        return PdIdTechnologyApplicationElectronicGearbox;
      }

      if (ExistsParameter(device, new IndexId(0x5050, 220)))
      {
        return PdIdTechnologyApplicationWinderDancer;
      }

      if (ExistsParameter(device, new IndexId(0x5050, 200)))
      {
        return PdIdTechnologyApplicationWinderTension;
      }

      if (ExistsParameter(device,new IndexId(0x5040, 206)))
      {
        return PdIdTechnologyApplicationSyncAndCorrection;
      }

      // 0x500D/5 is the same parameter that selects the CiA advanced motion branch in
      // SettingsOverview and gates the CiA advanced node in ShowDialog. It is checked last, so any
      // other technology application takes priority over it.
      if (ExistsParameter(device, new IndexId(0x500D, 5)))
      {
        return PdIdTechnologyApplicationCiAAdvanced;
      }

      // This fallback is reached only when none of the seven parameters exists. It has no case in
      // ShowDialog, so ShowDialog reports it as shown even though no such node is added to the
      // tree.
      return "PdIdTechnologyApplication";
    } // public static string GetFirstTechnologyApplication(IDevice device)
    #endregion // public static string GetFirstTechnologyApplication(IDevice device)
    #region public override bool ShowDialog(IDevice device, String pdId)
    /// <summary>
    /// Decides if the dialog with the given pdId should be shown
    /// </summary>
    /// <param name="device">Reference to the device</param>
    /// <param name="pdId">pid of the dialog which shouldndet be opened</param>
    /// <returns>if the given parameter will be opened</returns>
    public override bool ShowDialog(IDevice device, String pdId)
    {
      // The cases decide which top-level nodes SettingsOverview and GetMainDialogs add, so a new
      // gated top-level dialog needs a case here. Any id without a case is shown, so Basic setup,
      // Communication, Optimizing and the fallback id from GetFirstTechnologyApplication are
      // always shown.
      switch (pdId)
      {
        case PdIdMotion:
          // Motion is shown when any of four 0x500A subindices exists or when 0x500D/5 exists.
          // This means the CiA advanced branch built in SettingsOverview is always reachable when
          // it is selected.
          return ExistsParameter(device,new IndexId(0x500A, 30)) ||
                 ExistsParameter(device,new IndexId(0x500A, 40)) ||
                 ExistsParameter(device,new IndexId(0x500A, 50)) ||
                 ExistsParameter(device,new IndexId(0x500A, 60)) ||
                 ExistsParameter(device,new IndexId(0x500D, 5));
        case PdIdKinematics:
          // Kinematics has no sub dialogs, so only this condition decides whether it appears.
          return ExistsParameter(device,new IndexId(0x500A, 30)) ||
                 ExistsParameter(device,new IndexId(0x500D, 37));
        case PdIdTechnologyApplicationSpeedControl:
          return ExistsParameter(device, new IndexId(0x5030, 200));
        case PdIdTechnologyApplicationTablePositioning:
          return ExistsParameter(device, new IndexId(0x5030, 204));
        case PdIdTechnologyApplicationElectronicGearbox:
          return ExistsParameter(device, new IndexId(0x5040, 200));
        case PdIdTechnologyApplicationWinderDancer:
          return ExistsParameter(device, new IndexId(0x5050, 220));
        case PdIdTechnologyApplicationWinderTension:
          return ExistsParameter(device, new IndexId(0x5050, 200));
        case PdIdTechnologyApplicationSyncAndCorrection:
          return ExistsParameter(device, new IndexId(0x5040, 206));
        case PdIdTechnologyApplicationCiAAdvanced:
          return ExistsParameter(device, new IndexId(0x500D, 5));
        // An unknown or misspelled id is shown rather than hidden. A typo in a caller's id string
        // therefore shows the dialog instead of failing.
        default:
          return true;
      }
    } // public override bool ShowDialog(IDevice device, String pdId)
    #endregion // public override bool ShowDialog(IDevice device, String pdId)
    #region public static string GetParameterDisplayNameAfterColon(IDevice device, ParameterId parameterId)
    /// <summary>
    /// Gets the display name after the colon of the parameter with the given parameter id.
    /// </summary>
    /// <param name="device">Contains all necessary infos</param>
    /// <param name="parameterId">Parameter for which the display name should be created</param>
    /// <returns>Display name after the colon of the parameter with the given parameter id.</returns>
    public static string GetParameterDisplayNameAfterColon(IDevice device, ParameterId parameterId)
    {
      // The formatter service is resolved on every call, and the result comes entirely from that
      // service.
      return SystemManager.GetService<IParameterFormater>().GetParameterDisplayNameAfterColon(device, parameterId);
    } // public static string GetParameterDisplayNameAfterColon(IDevice device, ParameterId parameterId)
    #endregion // public static string GetParameterDisplayNameAfterColon(IDevice device, ParameterId parameterId)    
    #region public static string GetParameterBitValueName(IDevice device, ParameterId parameterId, int32 bitIndex)
    /// <summary>
    /// Gets the display name of the parameter value with the given parameter id.
    /// </summary>
    /// <param name="device">Contains all necessary infos</param>
    /// <param name="parameterId">Parameter for which the display name should be created</param>
    /// <param name="bitIndex">bitIndex with the specific state</param>
    /// <returns>The display name of the parameter value with the given parameter id.</returns>
    public static string GetParameterBitValueName(IDevice device, ParameterId parameterId, int bitIndex)
    {
      // Resolving and formatting are left to the formatter service; bitIndex is passed through
      // unchanged.
      return SystemManager.GetService<IParameterFormater>().GetParameterBitValueName(device, parameterId, bitIndex);
    } // gets the display name of the parameter value with the given parameter id.
    #endregion // gets the display name of the parameter value with the given parameter id.
    #region public static string GetParameterUnit(IDevice device, ParameterId parameterId)
    /// <summary>
    /// Gets the unit of the parameter value with the given parameter id.
    /// </summary>
    /// <param name="device">Contains all necessary infos</param>
    /// <param name="parameterId">Parameter for which the unit should be created</param>
    /// <returns>The display unit of the parameter value with the given parameter id.</returns>
    public static string GetParameterUnit(IDevice device, ParameterId parameterId)
    {
      // The unit text comes from the formatter service, with no local fallback.
      return SystemManager.GetService<IParameterFormater>().GetParameterUnit(device, parameterId);
    } // gets the display name of the parameter value with the given parameter id.
    #endregion // public static string GetParameterUnit(IDevice device, ParameterId parameterId)
    #region public static bool ExistsTechnologyApplication(IDevice device)
    /// <summary>
    /// Checks if any technology application is available
    /// </summary>
    /// <param name="device">Reference to the device</param>
    /// <returns>if any technology application exist</returns>
    public static bool ExistsTechnologyApplication(IDevice device)
    {
      // Subindex 110 under 0x5030, 0x5040 and 0x5050 is tested here. ShowDialog and
      // GetFirstTechnologyApplication test the 200-series subindices, and 0x5050/220 and
      // 0x5040/206, instead. This result can therefore differ from whether any technology node is
      // shown, and the CiA advanced application (0x500D/5) is not counted.
      if (ExistsParameter(device, new IndexId(0x5030, 110)) ||
          ExistsParameter(device, new IndexId(0x5040, 110)) ||
          ExistsParameter(device, new IndexId(0x5050, 110)))
      {
        return true;
      }

      return false;
    } // public static bool ExistsTechnologyApplication(IDevice device)
    #endregion // public static bool ExistsTechnologyApplication(IDevice device)
  }
}
