using System;
using System.Collections.Generic;

using Lanrovel.Engineering;
using Lanrovel.Gui.ParameterDialogs;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Device;
using Lanrovel.Services.Parameter;

// MISSING_DIALOGS, never defined, leaves out the entries of the dialogs that no part holds (see README).
namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs
{
    /// <summary>
    /// all Defines
    /// (Defines, Overview & Extentions)
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1053")]
    public class Defines
    {
        #region Speed

        /// <summary>
        /// The param d id voltage limits
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Naming",
            "CA1709:IdentifiersShouldBeCasedCorrectly")]
        public const string PdIdVoltageLimits = "PdIdVoltageLimits";

        /// <summary>
        /// The param d id starting stopping behavior setup
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Naming",
            "CA1709:IdentifiersShouldBeCasedCorrectly")]
        public const string PdIdStartingStoppingBehaviorSetup =
            "PdIdStartingStoppingBehaviorSetup";

        /// <summary>
        /// The param d id line voltage setup
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Naming",
            "CA1709:IdentifiersShouldBeCasedCorrectly")]
        public const string PdIdLineVoltageSetup = "PdIdLineVoltageSetup";

        /// <summary>
        /// The param d id acceleration deceleration and frequency limits
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Naming",
            "CA1709:IdentifiersShouldBeCasedCorrectly")]
        public const string PdIdAccelerationDecelerationAndFrequencyLimits =
            "PdIdAccelerationDecelerationAndFrequencyLimits";

        /// <summary>
        /// The param d id quick stop setup
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Naming",
            "CA1709:IdentifiersShouldBeCasedCorrectly")]
        public const string PdIdQuickStopSetup =
            "PdIdQuickStopSetup";

        /// <summary>
        /// The param d id s shaped ramps
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Naming",
            "CA1709:IdentifiersShouldBeCasedCorrectly")]
        public const string PdIdSShapedRamps = "PdIdSShapedRamps";

        /// <summary>
        /// The param d identifier dual rating
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Naming",
            "CA1709:IdentifiersShouldBeCasedCorrectly")]
        public const string PdIdDualRating = "PdIdDualRating";

        #endregion

        #region Torque

        /// <summary>
        /// The param d id boosts
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Naming",
            "CA1709:IdentifiersShouldBeCasedCorrectly")]
        public const string PdIdBoosts = "PdIdBoosts";

        /// <summary>
        /// The param d id skip frequencies
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Naming",
            "CA1709:IdentifiersShouldBeCasedCorrectly")]
        public const string PdIdSkipFrequencies = "PdIdSkipFrequencies";

        /// <summary>
        /// The param d id slip compensation
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Naming",
            "CA1709:IdentifiersShouldBeCasedCorrectly")]
        public const string PdIdSlipCompensation = "PdIdSlipCompensation";

        /// <summary>
        /// The param d id oscillation damping
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Naming",
            "CA1709:IdentifiersShouldBeCasedCorrectly")]
        public const string PdIdOscillationDamping = "PdIdOscillationDamping";

        /// <summary>
        /// The param d id override pof weak
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Naming",
            "CA1709:IdentifiersShouldBeCasedCorrectly")]
        public const string PdIdOverridePointOfFieldWeakening =
            "PdIdOverridePointOfFieldWeakening";

        #endregion

        #region Motor Speed Control

        /// <summary>
        /// The param d id signal flow ci a velocity mode SL SM PSM
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Naming",
            "CA1709:IdentifiersShouldBeCasedCorrectly")]
        public const string PdIdSignalFlowCiAVelocityModeSLSMPSM =
            "PdIdSignalFlowCiAVelocityModeSLSMPSM";

        /// <summary>
        /// The param d id signal flow ci a velocity mode SL SM PSM ctrl field oriented control
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Naming",
            "CA1709:IdentifiersShouldBeCasedCorrectly")]
        public const string PdIdSignalFlowCiAVelocityModeSLSMPSMCtrlFieldOrientedControl =
            "PdIdSignalFlowCiAVelocityModeSLSMPSMCtrlFieldOrientedControl";

        /// <summary>
        /// The param d id operating mode and vf shape selection and setup
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Naming",
            "CA1709:IdentifiersShouldBeCasedCorrectly")]
        public const string PdIdOperatingModeAndVfShapeSelectionAndSetup =
            "PdIdOperatingModeAndVfShapeSelectionAndSetup";

        /// <summary>
        /// The param d id vf shape selection and setup
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Naming",
            "CA1709:IdentifiersShouldBeCasedCorrectly")]
        public const string PdIdVfShapeSelectionAndSetup =
            "PdIdVfShapeSelectionAndSetup";

        /// <summary>
        /// The param d id rotational direction setup
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Naming",
            "CA1709:IdentifiersShouldBeCasedCorrectly")]
        public const string PdIdRotationalDirectionSetup =
            "PdIdRotationalDirectionSetup";

        /// <summary>
        /// The param d id switching frequency setup
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Naming",
            "CA1709:IdentifiersShouldBeCasedCorrectly")]
        public const string PdIdSwitchingFrequencySetup
            = "PdIdSwitchingFrequencySetup";

        /// <summary>
        /// The param d id motor protection
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Naming",
            "CA1709:IdentifiersShouldBeCasedCorrectly")]
        public const string PdIdMotorProtection = "PdIdMotorProtection";

        /// <summary>
        /// The param d id motor control optimization
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Naming",
            "CA1709:IdentifiersShouldBeCasedCorrectly")]
        public const string PdIdMotorControlOptimization =
            "PdIdMotorControlOptimization";

        /// <summary>
        /// The param d id advanced motor setup
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Naming",
            "CA1709:IdentifiersShouldBeCasedCorrectly")]
        public const string PdIdAdvancedMotorSetup =
            "PdIdAdvancedMotorSetup";

        /// <summary>
        /// The param d id torque control frequency limit
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Naming",
            "CA1709:IdentifiersShouldBeCasedCorrectly")]
        public const string PdIdTorqueCtrlFreqLim = "PdIdTorqueCtrlFreqLim";

        #endregion

        #region I / O

        /// <summary>
        /// The param d id inhibiting starting stopping quick stop rotational direction setup
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Naming",
            "CA1709:IdentifiersShouldBeCasedCorrectly")]
        public const string PdIdInhibitingStartingStoppingQuickStopRotationalDirectionSetup =
            "PdIdInhibitingStartingStoppingQuickStopRotationalDirectionSetup";

        /// <summary>
        /// The param d id setpoint selection
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Naming",
            "CA1709:IdentifiersShouldBeCasedCorrectly")]
        public const string PdIdSetpointSelection = "PdIdSetpointSelection";

        /// <summary>
        /// The param d id preset setpoint selection and settings
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Naming",
            "CA1709:IdentifiersShouldBeCasedCorrectly")]
        public const string PdIdPresetSetpointSelectionAndSettings
            = "PdIdPresetSetpointSelectionAndSettings";

        /// <summary>
        /// The param d id motor potentiometer selection and settings
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Naming",
            "CA1709:IdentifiersShouldBeCasedCorrectly")]
        public const string PdIdMotorPotentiometerSelectionAndSettings =
            "PdIdMotorPotentiometerSelectionAndSettings";

        /// <summary>
        /// The param d id fault reset setup
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Naming",
            "CA1709:IdentifiersShouldBeCasedCorrectly")]
        public const string PdIdFaultResetSetup = "PdIdFaultResetSetup";

        /// <summary>
        /// The param d id dc brake manual activation
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Naming",
            "CA1709:IdentifiersShouldBeCasedCorrectly")]
        public const string PdIdDcBrakeManualActivation =
            "PdIdDcBrakeManualActivation";

        /// <summary>
        /// The param d id acceleration deceleration no2 selection
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Naming",
            "CA1709:IdentifiersShouldBeCasedCorrectly")]
        public const string PdIdAccelerationDecelerationNo2Selection =
            "PdIdAccelerationDecelerationNo2Selection";

        /// <summary>
        /// The param d id user initiated trip selection
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Naming",
            "CA1709:IdentifiersShouldBeCasedCorrectly")]
        public const string PdIdUserInitiatedTripSelection =
            "PdIdUserInitiatedTripSelection";

        /// <summary>
        /// The param d id multiple parameter set selection
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Naming",
            "CA1709:IdentifiersShouldBeCasedCorrectly")]
        public const string PdIdMultipleParameterSetSelection =
            "PdIdMultipleParameterSetSelection";

        /// <summary>
        /// The param d id process controller functions
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Naming",
            "CA1709:IdentifiersShouldBeCasedCorrectly")]
        public const string PdIdProcessControllerFunctions =
            "PdIdProcessControllerFunctions";

        /// <summary>
        /// The param d id frequency threshold setup
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Naming",
            "CA1709:IdentifiersShouldBeCasedCorrectly")]
        public const string PdIdFrequencyThresholdSetup =
            "PdIdFrequencyThresholdSetup";

        /// <summary>
        /// The param d id digital input configuration
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Naming",
            "CA1709:IdentifiersShouldBeCasedCorrectly")]
        public const string PdIdDigitalInputConfiguration =
            "PdIdDigitalInputConfiguration";

        /// <summary>
        /// The param d id analog input setup
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Naming",
            "CA1709:IdentifiersShouldBeCasedCorrectly")]
        public const string PdIdAnalogInputSetup = "PdIdAnalogInputSetup";

        /// <summary>
        /// The param d id digital output and relay output configuration
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Naming",
            "CA1709:IdentifiersShouldBeCasedCorrectly")]
        public const string PdIdDigitalOutputAndRelayOutputConfiguration =
            "PdIdDigitalOutputAndRelayOutputConfiguration";

        /// <summary>
        /// The param d id analog output setup
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Naming",
            "CA1709:IdentifiersShouldBeCasedCorrectly")]
        public const string PdIdAnalogOutputSetup = "PdIdAnalogOutputSetup";

        /// <summary>
        /// The param d id basic cyclic data exchange and mapping of data
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Naming",
            "CA1709:IdentifiersShouldBeCasedCorrectly")]
        public const string PdIdBasicCyclicDataExchangeAndMappingOfData =
            "PdIdBasicCyclicDataExchangeAndMappingOfData";

        /// <summary>
        /// The param d id can open
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Naming",
            "CA1709:IdentifiersShouldBeCasedCorrectly")]
        public const string PdIdCanOpen = "PdIdCanOpen";

        /// <summary>
        /// The param d id modbus
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Naming",
            "CA1709:IdentifiersShouldBeCasedCorrectly")]
        public const string PdIdModbus = "PdIdModbus";

        /// <summary>
        /// The param d id modbus tcp
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Naming",
            "CA1709:IdentifiersShouldBeCasedCorrectly")]
        public const string PdIdModbusTcp = "PdIdModbusTcp";

        /// <summary>
        /// The param d id profibus
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Naming",
            "CA1709:IdentifiersShouldBeCasedCorrectly")]
        public const string PdIdProfibus = "PdIdProfibus";

        /// <summary>
        /// The param d id profi net
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Naming",
            "CA1709:IdentifiersShouldBeCasedCorrectly")]
        public const string PdIdProfiNet = "PdIdProfiNet";

        /// <summary>
        /// The param d id ether cat
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Naming",
            "CA1709:IdentifiersShouldBeCasedCorrectly")]
        public const string PdIdEtherCat = "PdIdEtherCat";

        /// <summary>
        /// The param d id ether net ip
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Naming",
            "CA1709:IdentifiersShouldBeCasedCorrectly")]
        public const string PdIdEtherNetIp = "PdIdEtherNetIp";

        /// <summary>
        /// The param d id power link
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Naming",
            "CA1709:IdentifiersShouldBeCasedCorrectly")]
        public const string PdIdPowerLink = "PdIdPowerLink";

        /// <summary>
        /// The param d id bac net
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Naming",
            "CA1709:IdentifiersShouldBeCasedCorrectly")]
        public const string PdIdBacNet = "PdIdBacNet";

        /// <summary>
        /// The param d id sleep and rinse setup
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Naming",
            "CA1709:IdentifiersShouldBeCasedCorrectly")]
        public const string PdIdSleepAndRinseSetup =
            "PdIdSleepAndRinseSetup";

        /// <summary>
        /// The param d id keypad setup
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Naming",
            "CA1709:IdentifiersShouldBeCasedCorrectly")]
        public const string PdIdKeypadSetup = "PdIdKeypadSetup";

        /// <summary>
        /// The param d id dc braking setup
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Naming",
            "CA1709:IdentifiersShouldBeCasedCorrectly")]
        public const string PdIdDcBrakingSetup = "PdIdDcBrakingSetup";

        /// <summary>
        /// The param d id dynamic brake setup
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Naming",
            "CA1709:IdentifiersShouldBeCasedCorrectly")]
        public const string PdIdDynamicBrakeSetup =
            "PdIdDynamicBrakeSetup";

        /// <summary>
        /// The param d id loss of load detection
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Naming",
            "CA1709:IdentifiersShouldBeCasedCorrectly")]
        public const string PdIdLossOfLoadDetection =
            "PdIdLossOfLoadDetection";

        /// <summary>
        /// PD ID: Current monitoring for overload
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Naming",
            "CA1709:IdentifiersShouldBeCasedCorrectly")]
        public const string PdIdCurrentMonitoringForOverload =
            "PdIdCurrentMonitoringForOverload";

        /// <summary>
        /// The param d id access protection setup
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Naming",
            "CA1709:IdentifiersShouldBeCasedCorrectly")]
        public const string PdIdAccessProtection =
            "PdIdAccessProtection";

        /// <summary>
        /// The param d id multiple parameter set setup
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Naming",
            "CA1709:IdentifiersShouldBeCasedCorrectly")]
        public const string PdIdMultipleParameterSetSetup =
            "PdIdMultipleParameterSetSetup";

        /// <summary>
        /// The param d id motor brake control
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Naming",
            "CA1709:IdentifiersShouldBeCasedCorrectly")]
        public const string PdIdMotorBrakeControl =
            "PdIdMotorBrakeControl";

        /// <summary>
        /// PD ID: FaultReactionConfiguration
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Naming",
            "CA1709:IdentifiersShouldBeCasedCorrectly")]
        public const string PdIdFaultReactionConfiguration =
            "PdIdFaultReactionConfiguration";

        /// <summary>
        /// The PD ID diagnostic
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Naming",
            "CA1709:IdentifiersShouldBeCasedCorrectly")]
        public const string PdIdDiagnostic = "PdIdDiagnostic";

        /// <summary>
        /// The param d id basic setup
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Naming",
            "CA1709:IdentifiersShouldBeCasedCorrectly")]
        public const string PdIdBasicSetup = "PdIdBasicSetup";

        /// <summary>
        /// The param d id motor control
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Naming",
            "CA1709:IdentifiersShouldBeCasedCorrectly")]
        public const string PdIdMotorControl = "PdIdMotorControl";

        /// <summary>
        /// The param d id function and i o setup
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Naming",
            "CA1709:IdentifiersShouldBeCasedCorrectly")]
        public const string PdIdFunctionAndIoSetup
            = "PdIdFunctionAndIoSetup";

        /// <summary>
        /// The param d id fieldbus setup
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Naming",
            "CA1709:IdentifiersShouldBeCasedCorrectly")]
        public const string PdIdFieldbusSetup = "PdIdFieldbusSetup";

        /// <summary>
        /// The index of the BACnet page's device control user mode (0x2330)
        /// </summary>
        public const int PARAM_I2330 = 0x2330;

        /// <summary>
        /// The param d id process controller setup
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Naming",
            "CA1709:IdentifiersShouldBeCasedCorrectly")]
        public const string PdIdProcessControllerSetup
            = "PdIdProcessControllerSetup";

        /// <summary>
        /// The param d id advanced
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Naming",
            "CA1709:IdentifiersShouldBeCasedCorrectly")]
        public const string PdIdAdvanced = "PdIdAdvanced";

        /// <summary>
        /// PD ID: FlyingStartConfiguration
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Naming",
            "CA1709:IdentifiersShouldBeCasedCorrectly")]
        public const string PdIdFlyingStartConfiguration
            = "PdIdFlyingStartConfiguration";

        /// <summary>
        /// PD ID: PdId encoder setup
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Naming",
            "CA1709:IdentifiersShouldBeCasedCorrectly")]
        public const string PdIdEncoderSetup
            = "PdIdEncoderSetup";

        /// <summary>The PD ID op fixed frequency variation voltage</summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Naming",
            "CA1709:IdentifiersShouldBeCasedCorrectly")]
        public const string PdIdOpFixedFreqVarVoltage
            = "OpFixedFreqVarVoltage";

        /// <summary> PdId MainsFailureControl </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Naming",
            "CA1709:IdentifiersShouldBeCasedCorrectly")]
        public const string PdIdMainsFailureControl
            = "MainsFailureControl";

        /// <summary> PdId EmergencyMode </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Naming",
            "CA1709:IdentifiersShouldBeCasedCorrectly")]
        public const string PdIdEmergencyMode
            = "EmergencyModeControl";

        #endregion I / O

        #region Sequencer

        /// <summary>
        /// The pd ID overview
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Naming",
            "CA1709:IdentifiersShouldBeCasedCorrectly")]
        public const string PdIdOverview = "PdIdOverview";

        /// <summary>
        /// The param d id sequencer
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Naming",
            "CA1709:IdentifiersShouldBeCasedCorrectly")]
        public const string PdIdSequencer = "PdIdSequencer";

        /// <summary>
        /// The param d id sequencer basic setup
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Naming",
            "CA1709:IdentifiersShouldBeCasedCorrectly")]
        public const string PdIdSequencerBasicSetup =
            "PdIdSequencerBasicSetup";

        /// <summary>
        /// The param d id sequencer sequences setup
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Naming",
            "CA1709:IdentifiersShouldBeCasedCorrectly")]
        public const string PdIdSequencerSequencesSetup =
            "PdIdSequencerSequencesSetup";

        /// <summary>
        /// The param d id sequencer segments setup
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Naming",
            "CA1709:IdentifiersShouldBeCasedCorrectly")]
        public const string PdIdSequencerSegmentsSetup =
            "PdIdSequencerSegmentsSetup";

        #endregion Sequencer

        #region WLAN

        /// <summary>
        /// The param d id w lan setup
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Naming",
            "CA1709:IdentifiersShouldBeCasedCorrectly")]
        public const string PdIdWLanSetup = "PdIdWlanSetup";

        /// <summary>
        /// The param d id position counter
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Naming",
            "CA1709:IdentifiersShouldBeCasedCorrectly")]
        public const string PdIdPositionCounter = "PdIdPositionCounter";

        /// <summary>
        /// The param d id optimizing
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Naming",
            "CA1709:IdentifiersShouldBeCasedCorrectly")]
        public const string PdIdOptimizing = "PdIdOptimizing";

        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Naming",
            "CA1709:IdentifiersShouldBeCasedCorrectly")]
        /// <summary>The param dialog identifier signal flow cia</summary>
        public const string PdIdSignalFlowCiAVelocityMode =
            "PdIdSignalFlowCiAVelocityMode";

        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Naming",
            "CA1709:IdentifiersShouldBeCasedCorrectly")]
        /// <summary>The param dialog identifier signal flow cia</summary>
        public const string PdIdSignalFlowCiAVelocityModeSensorLessControl =
            "PdIdSignalFlowCiAVelocityModeSensorlessControl";

        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Naming",
            "CA1709:IdentifiersShouldBeCasedCorrectly")]
        /// <summary>The param dialog identifier signal flow cia</summary>
        public const string PdIdSignalFlowCiAVelocityModeSensorLessVector =
            "PdIdSignalFlowCiAVelocityModeSensorlessVector";

        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Naming",
            "CA1709:IdentifiersShouldBeCasedCorrectly")]
        /// <summary>The param dialog identifier signal flow cia</summary>
        public const string PdIdSignalFlowCiAVelocityModeServoControl =
            "PdIdSignalFlowCiAVelocityModeServoControl";

        /// <summary>The param dialog identifier signal flow cia</summary>
        public const string PdIdVfControlClosedLoop =
            "VfControlClosedLoop";

        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Naming",
            "CA1709:IdentifiersShouldBeCasedCorrectly")]
        /// <summary>The param dialog identifier signal flow cia</summary>
        public const string PdIdSignalFlowCiAVelocityModeVfControlClosedLoop =
            "PdIdSignalFlowCiAVelocityModeVfControlClosedLoop";

        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Naming",
            "CA1709:IdentifiersShouldBeCasedCorrectly")]
        /// <summary>The param dialog identifier signal flow cia</summary>
        public const string PdIdSignalFlowCiAVelocityModeVfControlOpenLoop =
            "PdIdSignalFlowCiAVelocityModeVfControlOpenLoop";

        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Naming",
            "CA1709:IdentifiersShouldBeCasedCorrectly")]
        /// <summary>The param dialog identifier signal flow cia</summary>
        public const string PdIdSignalFlowCiAVelocityModeVfControlOpenLoopImaxController =
            "PdIdSignalFlowCiAVelocityModeVfControlOpenLoopImaxController";

        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Naming",
            "CA1709:IdentifiersShouldBeCasedCorrectly")]
        /// <summary>The param dialog identifier signal flow cia</summary>
        public const string PdIdSignalFlowCiAVelocityModeVfControlOpenLoopPwmDcBrakingFlyingRestart =
            "PdIdSignalFlowCiAVelocityModeVfControlOpenLoopPwmDcBrakingFlyingRestart";

        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Naming",
            "CA1709:IdentifiersShouldBeCasedCorrectly")]
        /// <summary>The param dialog identifier signal flow cia</summary>
        public const string PdIdSignalFlowCiAVelocityModeVfControlOpenLoopRampFunction =
            "PdIdSignalFlowCiAVelocityModeVfControlOpenLoopRampFunction";

        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Naming",
            "CA1709:IdentifiersShouldBeCasedCorrectly")]
        /// <summary>The param dialog identifier signal flow cia</summary>
        public const string PdIdSignalFlowCiAVelocityModeVfControlOpenLoopSpeedLimitation =
            "PdIdSignalFlowCiAVelocityModeVfControlOpenLoopSpeedLimitation";

        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Naming",
            "CA1709:IdentifiersShouldBeCasedCorrectly")]
        /// <summary>The param dialog identifier signal flow cia</summary>
        public const string PdIdSignalFlowCiAVelocityModeVfControlOpenLoopVfCharacteristic =
            "PdIdSignalFlowCiAVelocityModeVfControlOpenLoopVfCharacteristic";

        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Naming",
            "CA1709:IdentifiersShouldBeCasedCorrectly")]
        /// <summary>The param dialog identifier signal flow cia</summary>
        public const string PdIdSignalFlowCiAVelocityModeServoControlScAsmFieldOrientedControl =
            "PdIdSignalFlowCiAVelocityModeServoControlScAsmFieldOrientedControl";

        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Naming",
            "CA1709:IdentifiersShouldBeCasedCorrectly")]
        /// <summary>The param dialog identifier signal flow cia</summary>
        public const string PdIdSignalFlowCiAVelocityModeSensorLessCtrlSlPsmCtrlFieldOrientedControl =
            "PdIdSignalFlowCiAVelocityModeSlessCtrlSlPsmCtrlFieldOrientedControl";

        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Naming",
            "CA1709:IdentifiersShouldBeCasedCorrectly")]
        /// <summary>The param dialog identifier signal flow cia</summary>
        public const string PdIdSignalFlowCiAVelocityModeSensorLessVecSlvcFieldOrientedControl =
            "PdIdSignalFlowCiAVelocityModeSlessVecSlvcFieldOrientedControl";

        /// <summary>The param dialog identifier signal flow cia</summary>
        public const string PdIdServoControlScAsm =
            "ServoControlScAsm";

        /// <summary>The param dialog identifier signal flow cia</summary>
        public const string PdIdSensorLessCtrlSlPsmCtrl =
            "SlessCtrlSlPsmCtrl";

        /// <summary>The param dialog identifier signal flow cia</summary>
        public const string PdIdSensorLessVecSlvc =
            "SlessVecSlvc";

        #endregion WLAN

        /// <summary>
        /// Gets the name of the display.
        /// </summary>
        /// <param name="pdId">The pd identifier.</param>
        /// <returns>The display name</returns>
        public static string GetDisplayName(string pdId)
        {
            var displayName = Resource.ResourceManager.GetString(pdId);

            // When a resource key is missing, ResourceManager.GetString returns null. Tree nodes
            // then show "???" rather than an empty or null caption. The same marker is used for
            // parameter names further below.
            if ( displayName == null )
            {
                displayName = "???";
            }

            return displayName;
        }

        /// <summary>
        /// Actuating the speed overview.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <returns>parameter dialog description</returns>
        public static ParameterDialogDescription ActuatingSpeedOverview(
            IDevice device)
        {
            // The order in which entries are added here is the order of the dialogs in the tree.
            // Optional entries are put in between the fixed ones, so their position stays stable
            // whether or not they are present.
            var motorSpeedPd = new List<ParameterDialogDescription>
                               {
#if MISSING_DIALOGS
                                   new ParameterDialogDescription(
                                       Defines.PdIdStartingStoppingBehaviorSetup,
                                       Resource.PdIdStartingStoppingBehaviorSetup,
                                       typeof(StartingStoppingBehavior.
                                                  StartingStoppingBehaviorControl))
#endif
                               };

            // Dual rating is offered only when the device description contains this parameter, so
            // devices without it do not get an empty dialog.
            var indexIdDualRating = new IndexId(
                11587,
                1);

            if ( ExistsParameter(
                device,
                indexIdDualRating ) )
            {
                motorSpeedPd.Add(
                    new ParameterDialogDescription(
                        Defines.PdIdDualRating,
                        Resource.PdIdDualRating,
                        typeof(DualRating.DualRatingControl)));
            }

            motorSpeedPd.AddRange(
                new List<ParameterDialogDescription>
                {
#if MISSING_DIALOGS
                    new ParameterDialogDescription(
                        Defines.PdIdLineVoltageSetup,
                        Resource.PdIdLineVoltageSetup,
                        typeof(LineVoltage.LineVoltageControl)),
#endif
                    new ParameterDialogDescription(
                        Defines.PdIdAccelerationDecelerationAndFrequencyLimits,
                        Resource.PdIdAccelerationDecelerationAndFrequencyLimits,
                        typeof(AccDecAndFreqLimits.AccDecAndFreqLimitsControl)),
                    new ParameterDialogDescription(
                        Defines.PdIdQuickStopSetup,
                        Resource.PdIdQuickStopSetup,
                        typeof(QuickStop.QuickStopCtrl))
                });

            // The S-shaped ramps dialog is shown only when this parameter exists in the device.
            var indexIdSShapedRamps = new IndexId(
                10526,
                1);

            if ( ExistsParameter(
                device,
                indexIdSShapedRamps ) )
            {
                motorSpeedPd.AddRange(
                    new List<ParameterDialogDescription>
                    {
                        new ParameterDialogDescription(
                            Defines.PdIdSShapedRamps,
                            Resource.PdIdSShapedRamps,
                            typeof(SShapedRamps.SShapedRamps))
                    });
            }

            // These torque-related dialogs are not top-level entries. They become children of the
            // motor control optimisation node further below.
            var details = new List<ParameterDialogDescription>
                          {
                              new ParameterDialogDescription(
                                  Defines.PdIdBoosts,
                                  Resource.PdIdBoosts,
                                  typeof(Boosts.BoostsControl)),
#if MISSING_DIALOGS
                              new ParameterDialogDescription(
                                  Defines.PdIdSkipFrequencies,
                                  Resource.PdIdSkipFrequencies,
                                  typeof(
                                      SkipFrequencies.SkipFrequenciesControl)),
#endif
                              new ParameterDialogDescription(
                                  Defines.PdIdSlipCompensation,
                                  Resource.PdIdSlipCompensation,
                                  typeof(
                                      SlipCompensation.
                                          SlipCompensationControl)),
#if MISSING_DIALOGS
                              new ParameterDialogDescription(
                                  Defines.PdIdOscillationDamping,
                                  Resource.PdIdOscillationDamping,
                                  typeof(
                                      OscillationDamping.
                                          OscillationDampingControl)),
                              new ParameterDialogDescription(
                                  Defines.PdIdOverridePointOfFieldWeakening,
                                  Resource.PdIdOverridePointOfFieldWeakening,
                                  typeof(
                                      OverridePofWeak.
                                          OverridePointOfFieldWeakeningControl))
#endif
                          };

            var motorControl = new List<ParameterDialogDescription>
                               {
#if MISSING_DIALOGS
                                   new ParameterDialogDescription(
                                       Defines.
                                       PdIdVfShapeSelectionAndSetup,
                                       Resource.
                                       PdIdVfShapeSelectionAndSetup,
                                       typeof(
                                           OperatingModeAndVfShape.
                                               VfShapeControl)),
                                   new ParameterDialogDescription(
                                       Defines.
                                       PdIdRotationalDirectionSetup,
                                       Resource.
                                       PdIdRotationalDirectionSetup,
                                       typeof(
                                           MotorRotationalDirection.
                                               MotorRotationalDirCtrl))
#endif
                               };

            // Protec devices use their own switching frequency control. Both branches use the same
            // dialog id, so links by id work for either family.
            if ( IsProtec(
                device ) )
            {
                motorControl.Add(
                    new ParameterDialogDescription(
                        Defines.PdIdSwitchingFrequencySetup,
                        Resource.PdIdSwitchingFrequencySetup,
                        typeof(SwitchingFrequency.SwitchingFrequencyProtecControl)));
            }
            else
            {
#if MISSING_DIALOGS
                motorControl.Add(
                    new ParameterDialogDescription(
                        Defines.PdIdSwitchingFrequencySetup,
                        Resource.PdIdSwitchingFrequencySetup,
                        typeof(SwitchingFrequency.SwitchingFrequencyControl)));
#endif
            }

            motorControl.AddRange(
                new List<ParameterDialogDescription>
                {
                    new ParameterDialogDescription(
                        Defines.PdIdMotorProtection,
                        Resource.PdIdMotorProtection,
                        typeof(MotorProtection.MotorProtectionControl)),
                    new ParameterDialogDescription(
                        Defines.PdIdMotorControlOptimization,
                        Resource.PdIdMotorControlOptimization,
                        typeof(
                            MotorControlOptimization.
                                MotorControlOptimizationControl),
                        details),
                    new ParameterDialogDescription(
                        Defines.PdIdAdvancedMotorSetup,
                        Resource.PdIdAdvancedMotorSetup,
                        typeof(AdvMotSetup.AdvMotSetupControl)),
#if MISSING_DIALOGS
                    new ParameterDialogDescription(
                        Defines.PdIdTorqueCtrlFreqLim,
                        Resource.PdIdTorqueCtrlFreqLim,
                        typeof(
                            TorqueCtrlFreqLim.TorqueCtrlFreqLimControl))
#endif
                });

            var inputOutput = new List<ParameterDialogDescription>
                              {
                                  new ParameterDialogDescription(
                                      Defines.
                                      PdIdInhibitingStartingStoppingQuickStopRotationalDirectionSetup,
                                      Resource.
                                      PdIdInhibitingStartingStoppingQuickStopRotationalDirectionSetup,
                                      typeof(
                                          InhibitStartStop.
                                              InhibitingStartingStoppingControl)),
                                  new ParameterDialogDescription(
                                      Defines.PdIdSetpointSelection,
                                      Resource.PdIdSetpointSelection,
                                      typeof(
                                          SetpointSelection.
                                              SetpointSelectionControl)),
#if MISSING_DIALOGS
                                  new ParameterDialogDescription(
                                      Defines.PdIdFaultResetSetup,
                                      Resource.PdIdFaultResetSetup,
                                      typeof(
                                          FaultReset.FaultResetSetupControl)),
#endif
                                  new ParameterDialogDescription(
                                      Defines.PdIdDcBrakeManualActivation,
                                      Resource.PdIdDcBrakeManualActivation,
                                      typeof(
                                          DcBrakeManualActivation.
                                              DcBrakeManualActivationControl)),
                                  new ParameterDialogDescription(
                                      Defines.
                                      PdIdAccelerationDecelerationNo2Selection,
                                      Resource.
                                      PdIdAccelerationDecelerationNo2Selection,
                                      typeof(
                                          AccDecNo2Selection.
                                              AccDecNo2SelectionControl))
                              };

            // The user-initiated trip dialog depends on subindex 43, the same parameter that the
            // link table maps to this dialog.
            var indexIdUserInitResetSelect = new IndexId(
                9777,
                43);

            if ( ExistsParameter(
                device,
                indexIdUserInitResetSelect ) )
            {
#if MISSING_DIALOGS
                inputOutput.Add(
                    new ParameterDialogDescription(
                        Defines.PdIdUserInitiatedTripSelection,
                        Resource.PdIdUserInitiatedTripSelection,
                        typeof(
                            UserInitTripSel.UserInitTripSelControl)));
#endif
            }

            inputOutput.AddRange(
                new List<ParameterDialogDescription>
                {
                    new ParameterDialogDescription(
                        Defines.PdIdFrequencyThresholdSetup,
                        Resource.PdIdFrequencyThresholdSetup,
                        typeof(
                            FrequencyThreshold.FrequencyThresholdControl)),
#if MISSING_DIALOGS
                    new ParameterDialogDescription(
                        Defines.PdIdDigitalInputConfiguration,
                        Resource.PdIdDigitalInputConfiguration,
                        typeof(DigitalInput.DigitalInputControl)),
                    new ParameterDialogDescription(
                        Defines.PdIdAnalogInputSetup,
                        Resource.PdIdAnalogInputSetup,
                        typeof(AnalogInput.AnalogInputControl)),
                    new ParameterDialogDescription(
                        Defines.PdIdDigitalOutputAndRelayOutputConfiguration,
                        Resource.PdIdDigitalOutputAndRelayOutputConfiguration,
                        typeof(DigitalOutput.DigitalOutputControl)),
#endif
                    new ParameterDialogDescription(
                        Defines.PdIdAnalogOutputSetup,
                        Resource.PdIdAnalogOutputSetup,
                        typeof(AnalogOutput.AnalogOutputControl))
                });

            var processController = new List<ParameterDialogDescription>
                                    {
                                        new ParameterDialogDescription(
                                            Defines.PdIdSleepAndRinseSetup,
                                            Resource.PdIdSleepAndRinseSetup,
                                            typeof(
                                                SleepAndRinse.
                                                    SleepAndRinseControl))
                                    };

            var advanced = new List<ParameterDialogDescription>
                           {
#if MISSING_DIALOGS
                               new ParameterDialogDescription(
                                   Defines.PdIdKeypadSetup,
                                   Resource.PdIdKeypadSetup,
                                   typeof(Keypad.KeypadCtrl))
#endif
                           };

            // The WLAN entry depends on a parameter with subindex 0.
            var indexIdWlanSetup = new IndexId(
                9280,
                0);

            if ( ExistsParameter(
                device,
                indexIdWlanSetup ) )
            {
                advanced.Add(
                    new ParameterDialogDescription(
                        Defines.PdIdWLanSetup,
                        Resource.PdIdWLanSetup,
                        typeof(WlanSetup.WlanSetupControl)));
            }

            advanced.AddRange(
                new List<ParameterDialogDescription>
                {
#if MISSING_DIALOGS
                    new ParameterDialogDescription(
                        Defines.PdIdDcBrakingSetup,
                        Resource.PdIdDcBrakingSetup,
                        typeof(DcBraking.DcBrakingCtrl)),
                    new ParameterDialogDescription(
                        Defines.PdIdDynamicBrakeSetup,
                        Resource.PdIdDynamicBrakeSetup,
                        typeof(DynamicBrake.DynamicBrakeCtrl)),
                    new ParameterDialogDescription(
                        Defines.PdIdLossOfLoadDetection,
                        Resource.PdIdLossOfLoadDetection,
                        typeof(
                            LossOfLoadDetection.LossOfLoadDetectionCtrl))
#endif
                });

            var indexIdCurrentMonitoringForOverload = new IndexId(
                16391,
                1);

            if ( ExistsParameter(
                device,
                indexIdCurrentMonitoringForOverload ) )
            {
                advanced.Add(
                    new ParameterDialogDescription(
                        Defines.PdIdCurrentMonitoringForOverload,
                        Resource.PdIdCurrentMonitoringForOverload,
                        typeof(
                            CurrentMonitoringForOverload.
                                CurrentMonitoringForOverload)));
            }

            // The access protection dialog depends on this parameter.
            var indexIdDeviceCmds = new IndexId(
                8253,
                0);

            if ( ExistsParameter(
                device,
                indexIdDeviceCmds ) )
            {
                advanced.Add(
                    new ParameterDialogDescription(
                        Defines.PdIdAccessProtection,
                        Resource.PdIdAccessProtection,
                        typeof(Protection.WriteAccessProtectionControl)));
            }

            advanced.AddRange(
                new List<ParameterDialogDescription>
                {
                    new ParameterDialogDescription(
                        Defines.PdIdMultipleParameterSetSetup,
                        Resource.PdIdMultipleParameterSetSetup,
                        typeof(Psco.ParameterSetChangeoverControl)),
                    new ParameterDialogDescription(
                        Defines.PdIdMotorBrakeControl,
                        Resource.PdIdMotorBrakeControl,
                        typeof(
                            MotorBrakeControl.MotorBrakeControl)),
                    new ParameterDialogDescription(
                        Defines.PdIdFlyingStartConfiguration,
                        Resource.PdIdFlyingStartConfiguration,
                        typeof(
                            FlyingStartConfiguration.
                                FlyingStartConfigurationControl)),
#if MISSING_DIALOGS
                    new ParameterDialogDescription(
                        Defines.PdIdFaultReactionConfiguration,
                        Resource.PdIdFaultReactionConfiguration,
                        typeof(
                            FaultReactConfig.
                                FaultReactionConfigControl))
#endif
                });

            var indexIdOpFixedFreqVarVoltage = new IndexId(
                11027,
                1);

            if ( ExistsParameter(
                device,
                indexIdOpFixedFreqVarVoltage ) )
            {
#if MISSING_DIALOGS
                advanced.Add(
                    new ParameterDialogDescription(
                        Defines.PdIdOpFixedFreqVarVoltage,
                        Resource.PdIdOpFixedFreqVarVoltage,
                        typeof(OpFixedFreqVarVoltage.OpFixedFreqVarVoltageControl)));
#endif
            }

            var indexIdPositionCounter = new IndexId(
                11337,
                1);

            if ( ExistsParameter(
                device,
                indexIdPositionCounter ) )
            {
                advanced.Add(
                    new ParameterDialogDescription(
                        Defines.PdIdPositionCounter,
                        Resource.PdIdPositionCounter,
                        typeof(PositionCounter.PositionCounterControl)));
            }

            // This parameter must exist and must also allow at least one of the values 1, 2 or 3.
            // Existence alone does not add the encoder dialog.
            var indexIdEncoderSetup = new IndexId(
                9776,
                2);

            if ( ExistsParameter(
                device,
                indexIdEncoderSetup ) )
            {
                if ( ExistsParameterValue(
                         device,
                         indexIdEncoderSetup,
                         1 )
                     || ExistsParameterValue(
                     device,
                     indexIdEncoderSetup,
                     2 )
                     || ExistsParameterValue(
                     device,
                     indexIdEncoderSetup,
                     3 ) )
                {
#if MISSING_DIALOGS
                    advanced.Add(
                        new ParameterDialogDescription(
                            Defines.PdIdEncoderSetup,
                            Resource.PdIdEncoderSetup,
                            typeof(EncoderSetup.EncoderSetupControl)));
#endif
                }
            }

            var indexIdMainsFailureControl = new IndexId(
                11622,
                1);

            if ( ExistsParameter(
                device,
                indexIdMainsFailureControl ) )
            {
                advanced.Add(
                    new ParameterDialogDescription(
                        Defines.PdIdMainsFailureControl,
                        Resource.PdIdMainsFailureControl,
                        typeof(
                            MainsFailureControl.MainsFailureControlControl)));
            }

            // Emergency mode depends on subindex 55 of the same index that feeds most of the link
            // table.
            var indexIdEmergencyMode = new IndexId(
                9777,
                55);

            if ( ExistsParameter(
                device,
                indexIdEmergencyMode ) )
            {
#if MISSING_DIALOGS
                advanced.Add(
                    new ParameterDialogDescription(
                        Defines.PdIdEmergencyMode,
                        Resource.PdIdEmergencyMode,
                        typeof(
                            EmergencyMode.EmergencyModeControl)));
#endif
            }

            var sequencer = new List<ParameterDialogDescription>
                            {
                                new ParameterDialogDescription(
                                    Defines.PdIdSequencerBasicSetup,
                                    Resource.PdIdSequencerBasicSetup,
                                    typeof(
                                        Sequencer.
                                            BasicSetupControl)),
#if MISSING_DIALOGS
                                new ParameterDialogDescription(
                                    Defines.PdIdSequencerSequencesSetup,
                                    Resource.PdIdSequencerSequencesSetup,
                                    typeof(
                                        Sequencer.
                                            SequencesSetupControl)),
#endif
                                new ParameterDialogDescription(
                                    Defines.PdIdSequencerSegmentsSetup,
                                    Resource.PdIdSequencerSegmentsSetup,
                                    typeof(
                                        Sequencer.
                                            SegmentsSetupControl))
                            };

            // These are the top-level nodes under the overview, and each takes one of the child
            // lists built above. Lists filled after this point, such as advanced being added
            // later, are passed as they are at the time of the call.
            var progress = new List<ParameterDialogDescription>
                           {
                               new ParameterDialogDescription(
                                   Defines.PdIdBasicSetup,
                                   Resource.PdIdBasicSetup,
                                   typeof(Basic.BasicControl),
                                   motorSpeedPd),
                               new ParameterDialogDescription(
                                   Defines.PdIdMotorControl,
                                   Resource.PdIdMotorControl,
                                   typeof(
                                       MotorControl.MotorControlControl),
                                   motorControl),
                               new ParameterDialogDescription(
                                   Defines.PdIdFunctionAndIoSetup,
                                   Resource.PdIdFunctionAndIoSetup,
#if MISSING_DIALOGS
                                   typeof(FunctionAndIo.FuncAndIoGridView),
#else
                                   null,
#endif
                                   inputOutput)
                           };

            var fieldbusType = GetFieldBusType(device);

            // Only one fieldbus dialog is ever added, and every case reuses the id
            // PdIdFieldbusSetup while the control type and caption change. Code that looks a
            // dialog up by id therefore gets whichever bus the device has. FieldbusTypes.None and
            // unknown values match no case and add nothing.
            switch ( fieldbusType )
            {
                case FieldbusTypes.CanOpen:
                    progress.Add(
                        new ParameterDialogDescription(
                            Defines.PdIdFieldbusSetup,
                            Resource.Fieldbus + " - " + Resource.PdIdCanOpen,
                            typeof(CanOpen.CanOpenControl)));
                    break;

                case FieldbusTypes.Modbus:
                    progress.Add(
                        new ParameterDialogDescription(
                            Defines.PdIdFieldbusSetup,
                            Resource.Fieldbus + " - " + Resource.PdIdModbus,
                            typeof(Modbus.ModbusControl)));
                    break;

                case FieldbusTypes.Profibus:
                    progress.Add(
                        new ParameterDialogDescription(
                            Defines.PdIdFieldbusSetup,
                            Resource.Fieldbus + " - " + Resource.PdIdProfibus,
                            typeof(Profibus.ProfibusControl)));
                    break;

                case FieldbusTypes.ProfiNet:
                    progress.Add(
                        new ParameterDialogDescription(
                            Defines.PdIdFieldbusSetup,
                            Resource.Fieldbus + " - " + Resource.PdIdProfiNet,
                            typeof(ProfiNet.ProfiNetControl)));
                    break;

                case FieldbusTypes.EtherCat:
                    progress.Add(
                        new ParameterDialogDescription(
                            Defines.PdIdFieldbusSetup,
                            Resource.Fieldbus + " - " + Resource.PdIdEtherCat,
                            typeof(EtherCat.EtherCatControl)));
                    break;

                case FieldbusTypes.EtherNetIp:
                    progress.Add(
                        new ParameterDialogDescription(
                            Defines.PdIdFieldbusSetup,
                            Resource.Fieldbus
                            + " - "
                            + Resource.PdIdEtherNetIp,
                            typeof(EtherNetIp.EtherNetIpControl)));
                    break;

                case FieldbusTypes.ModbusTcp:
                    progress.Add(
                        new ParameterDialogDescription(
                            Defines.PdIdFieldbusSetup,
                            Resource.Fieldbus + " - " + Resource.PdIdModbusTcp,
                            typeof(ModbusTcp.ModbusTcpControl)));
                    break;

                case FieldbusTypes.PowerLink:
                    progress.Add(
                        new ParameterDialogDescription(
                            Defines.PdIdFieldbusSetup,
                            Resource.Fieldbus + " - " + Resource.PdIdPowerLink,
                            typeof(Powerlink.PowerlinkControl)));
                    break;

                case FieldbusTypes.BacNet:
                    progress.Add(
                        new ParameterDialogDescription(
                            Defines.PdIdFieldbusSetup,
                            Resource.Fieldbus + " - " + Resource.PdIdBacNet,
                            typeof(BacNet.BacNetControl)));
                    break;

                case FieldbusTypes.IoLink:
                    progress.Add(
                        new ParameterDialogDescription(
                            Defines.PdIdFieldbusSetup,
                            Resource.Fieldbus + " - " + Resource.PdIdIoLink,
                            typeof(IoLink.IoLinkControl)));
                    break;
            }

            progress.Add(
                new ParameterDialogDescription(
                    Defines.PdIdProcessControllerSetup,
                    Resource.PdIdProcessControllerSetup,
#if MISSING_DIALOGS
                    typeof(ProcessController.ProcessControllerControl),
#else
                    null,
#endif
                    processController));

            progress.Add(
                new ParameterDialogDescription(
                    Defines.PdIdAdvanced,
                    Resource.PdIdAdvanced,
#if MISSING_DIALOGS
                    typeof(Advanced.AdvancedControl),
#else
                    null,
#endif
                    advanced));

            // The sequencer branch is added only when HasSequencer finds its parameter. The
            // sequencer list is built every time but may go unused.
            if ( HasSequencer(
                device ) )
            {
                progress.Add(
                    new ParameterDialogDescription(
                        Defines.PdIdSequencer,
                        Resource.PdIdSequencer,
                        typeof(Sequencer.SequencerControl),
                        sequencer));
            }

            var motorMatrix = new List<ParameterDialogDescription>();

            var detailsSignalFlow =
                new List<ParameterDialogDescription>();

            // Each value that the parameter allows adds one control-mode branch, in the order 2,
            // 3, 4, 6, 7, 8. Value 5, and any value not listed, add nothing. If the parameter does
            // not exist, the list stays empty.
            var indexIdSignalFlowCiA = new IndexId(
                11264,
                0);

            if ( ExistsParameter(
                    device,
                    indexIdSignalFlowCiA )
                && ExistsParameterValue(
                    device,
                    indexIdSignalFlowCiA,
                    2 ) )
            {
                var detailsServoControl =
                    new List<ParameterDialogDescription>
                    {
#if MISSING_DIALOGS
                        new ParameterDialogDescription(
                            "PdIdSignalFlowCiAVelocityModeVfControlOpenLoopRampFunctionServoControlScAsm",
                            Resource.PdIdSignalFlowCiAVelocityModeVfControlOpenLoopRampFunction,
                            typeof(
                                Optimizing.CiaVelMode.VfCtrlOpenLoop.
                                    RampFunctionCtrl)),
                        new ParameterDialogDescription(
                            Defines.PdIdSignalFlowCiAVelocityModeServoControlScAsmFieldOrientedControl,
                            Resource.PdIdSignalFlowCiAVelocityModeServoControlScAsmFieldOrientedControl,
                            typeof(
                                Optimizing.CiaVelMode.ServoCtrlScAsm.
                                    FieldOrientedControl))
#endif
                    };

                detailsSignalFlow.Add(
                    new ParameterDialogDescription(
                        Defines.PdIdSignalFlowCiAVelocityModeServoControl,
                        Resource.PdIdSignalFlowCiAVelocityModeServoControl,
#if MISSING_DIALOGS
                        typeof(
                            Optimizing.CiaVelMode.ServoCtrlScAsm.
                                ServoCtrlScAsmCtrl),
#else
                        null,
#endif
                        detailsServoControl));
            }

            if ( ExistsParameter(
                    device,
                    indexIdSignalFlowCiA )
                && ExistsParameterValue(
                    device,
                    indexIdSignalFlowCiA,
                    3 ) )
            {
                var detailsSensorless =
                    new List<ParameterDialogDescription>
                    {
#if MISSING_DIALOGS
                        new ParameterDialogDescription(
                            "PdIdSignalFlowCiAVelocityModeVfControlOpenLoopRampFunctionSlessCtrlSlPsmCtrl",
                            Resource.PdIdSignalFlowCiAVelocityModeVfControlOpenLoopRampFunction,
                            typeof(
                                Optimizing.CiaVelMode.VfCtrlOpenLoop.
                                    RampFunctionCtrl)),
                        new ParameterDialogDescription(
                            Defines.PdIdSignalFlowCiAVelocityModeSensorLessCtrlSlPsmCtrlFieldOrientedControl,
                            Resource.PdIdSignalFlowCiAVelocityModeServoControlScAsmFieldOrientedControl,
                            typeof(Optimizing.CiaVelMode.SlessCtrlSlPsm.FieldOrientedControl)),
#endif
                    };

                detailsSignalFlow.Add(
                    new ParameterDialogDescription(
                        Defines.
                        PdIdSignalFlowCiAVelocityModeSensorLessControl,
                        Resource.
                        PdIdSignalFlowCiAVelocityModeSensorLessControl,
#if MISSING_DIALOGS
                        typeof(
                            Optimizing.CiaVelMode.SlessCtrlSlPsm.
                                SlessCtrlSlPsmCtrl),
#else
                        null,
#endif
                        detailsSensorless));
            }

            if ( ExistsParameter(
                    device,
                    indexIdSignalFlowCiA )
                && ExistsParameterValue(
                    device,
                    indexIdSignalFlowCiA,
                    4 ) )
            {
                var detailsSensorlessVec =
                    new List<ParameterDialogDescription>
                    {
#if MISSING_DIALOGS
                        new ParameterDialogDescription(
                            "PdIdSignalFlowCiAVelocityModeVfControlOpenLoopRampFunctionSlessVecSlvc",
                            Resource.PdIdSignalFlowCiAVelocityModeVfControlOpenLoopRampFunction,
                            typeof(
                                Optimizing.CiaVelMode.VfCtrlOpenLoop.
                                    RampFunctionCtrl)),
                        new ParameterDialogDescription(
                            Defines.
                            PdIdSignalFlowCiAVelocityModeSensorLessVecSlvcFieldOrientedControl,
                            Resource.
                            PdIdSignalFlowCiAVelocityModeSlessVecSlvcFieldOrientedControl,
                            typeof(
                                Optimizing.CiaVelMode.SlessVecSlvc.
                                    FieldOrientedControl))
#endif
                    };

                detailsSignalFlow.Add(
                    new ParameterDialogDescription(
                        Defines.
                        PdIdSignalFlowCiAVelocityModeSensorLessVector,
                        Resource.
                        PdIdSignalFlowCiAVelocityModeSensorLessVector,
#if MISSING_DIALOGS
                        typeof(
                            Optimizing.CiaVelMode.SlessVecSlvc.
                                SlessVecSlvcCtrl),
#else
                        null,
#endif
                        detailsSensorlessVec));
            }

            if ( ExistsParameter(
                    device,
                    indexIdSignalFlowCiA )
                && ExistsParameterValue(
                    device,
                    indexIdSignalFlowCiA,
                    6 ) )
            {
                var detailsVfControlOpenLoop =
                    new List<ParameterDialogDescription>
                    {
#if MISSING_DIALOGS
                        new ParameterDialogDescription(
                            Defines.
                            PdIdSignalFlowCiAVelocityModeVfControlOpenLoopRampFunction,
                            Resource.
                            PdIdSignalFlowCiAVelocityModeVfControlOpenLoopRampFunction,
                            typeof(
                                Optimizing.CiaVelMode.VfCtrlOpenLoop.
                                    RampFunctionCtrl)),
                        new ParameterDialogDescription(
                            Defines.
                            PdIdSignalFlowCiAVelocityModeVfControlOpenLoopSpeedLimitation,
                            Resource.
                            PdIdSignalFlowCiAVelocityModeVfControlOpenLoopSpeedLimitation,
                            typeof(
                                Optimizing.CiaVelMode.VfCtrlOpenLoop.
                                    SpeedLimitCtrl)),
#endif
                        new ParameterDialogDescription(
                            Defines.
                            PdIdSignalFlowCiAVelocityModeVfControlOpenLoopImaxController,
                            Resource.
                            PdIdSignalFlowCiAVelocityModeVfControlOpenLoopImaxController,
                            typeof(
                                Optimizing.CiaVelMode.VfCtrlOpenLoop.
                                    ImaxControllerCtrl)),
#if MISSING_DIALOGS
                        new ParameterDialogDescription(
                            Defines.
                            PdIdSignalFlowCiAVelocityModeVfControlOpenLoopVfCharacteristic,
                            Resource.
                            PdIdSignalFlowCiAVelocityModeVfControlOpenLoopVfCharacteristic,
                            typeof(
                                Optimizing.CiaVelMode.VfCtrlOpenLoop.
                                    VfCharacteristicCtrl)),
                        new ParameterDialogDescription(
                            Defines.
                            PdIdSignalFlowCiAVelocityModeVfControlOpenLoopPwmDcBrakingFlyingRestart,
                            Resource.
                            PdIdSignalFlowCiAVelocityModeVfControlOpenLoopPwmDcBrakingFlyingRestart,
                            typeof(
                                Optimizing.CiaVelMode.VfCtrlOpenLoop.
                                    PwmDcBrFlyRestartCtrl))
#endif
                    };

                detailsSignalFlow.Add(
                    new ParameterDialogDescription(
                        Defines.
                        PdIdSignalFlowCiAVelocityModeVfControlOpenLoop,
                        Resource.
                        PdIdSignalFlowCiAVelocityModeVfControlOpenLoop,
#if MISSING_DIALOGS
                        typeof(
                            Optimizing.CiaVelMode.VfCtrlOpenLoop.
                                VfOpenLoopCtrl),
#else
                        null,
#endif
                        detailsVfControlOpenLoop));
            }

            if ( ExistsParameter(
                    device,
                    indexIdSignalFlowCiA )
                && ExistsParameterValue(
                    device,
                    indexIdSignalFlowCiA,
                    7 ) )
            {
                var subDetails =
                    new List<ParameterDialogDescription>
                    {
#if MISSING_DIALOGS
                        new ParameterDialogDescription(
                            "PdIdSignalFlowCiAVelocityModeVfControlOpenLoopRampFunctionVfControlClosedLoop",
                            Resource.PdIdSignalFlowCiAVelocityModeVfControlOpenLoopRampFunction,
                            typeof(
                                Optimizing.CiaVelMode.VfCtrlOpenLoop.
                                    RampFunctionCtrl)),
                        new ParameterDialogDescription(
                            "PdIdSignalFlowCiAVelocityModeVfControlOpenLoopSpeedLimitationVfControlClosedLoop",
                            Resource.
                            PdIdSignalFlowCiAVelocityModeVfControlOpenLoopSpeedLimitation,
                            typeof(
                                Optimizing.CiaVelMode.VfCtrlOpenLoop.
                                    SpeedLimitCtrl)),
#endif
                        new ParameterDialogDescription(
                            "PdIdSignalFlowCiAVelocityModeVfControlOpenLoopImaxControllerVfControlClosedLoop",
                            Resource.
                            PdIdSignalFlowCiAVelocityModeVfControlOpenLoopImaxController,
                            typeof(
                                Optimizing.CiaVelMode.VfCtrlOpenLoop.
                                    ImaxControllerCtrl)),
#if MISSING_DIALOGS
                        new ParameterDialogDescription(
                            "PdIdSignalFlowCiAVelocityModeVfControlOpenLoopVfCharacteristicVfControlClosedLoop",
                            Resource.
                            PdIdSignalFlowCiAVelocityModeVfControlOpenLoopVfCharacteristic,
                            typeof(
                                Optimizing.CiaVelMode.VfCtrlOpenLoop.
                                    VfCharacteristicCtrl)),
                        new ParameterDialogDescription(
                            "PdIdSignalFlowCiAVelocityModeVfControlOpenLoopPwmDcBrakingFlyingRestartVfControlClosedLoop",
                            Resource.
                            PdIdSignalFlowCiAVelocityModeVfControlOpenLoopPwmDcBrakingFlyingRestart,
                            typeof(
                                Optimizing.CiaVelMode.VfCtrlOpenLoop.
                                    PwmDcBrFlyRestartCtrl))
#endif
                    };

                detailsSignalFlow.Add(
                    new ParameterDialogDescription(
                        Defines.
                        PdIdSignalFlowCiAVelocityModeVfControlClosedLoop,
                        Resource.
                        PdIdSignalFlowCiAVelocityModeVfControlClosedLoop,
#if MISSING_DIALOGS
                        typeof(
                            Optimizing.CiaVelMode.VfCtrlClosedLoop.
                                VfCtrlClosedLoopCtrl),
#else
                        null,
#endif
                        subDetails));
            }

            if ( ExistsParameter(
                    device,
                    indexIdSignalFlowCiA )
                && ExistsParameterValue(
                    device,
                    indexIdSignalFlowCiA,
                    8 ) )
            {
                var detailsSlessControl =
                    new List<ParameterDialogDescription>
                    {
#if MISSING_DIALOGS
                        new ParameterDialogDescription(
                            "PdIdSignalFlowCiAVelocityModeVfControlOpenLoopRampFunctionSlessCtrlSlPsmCtrl",
                            Resource.PdIdSignalFlowCiAVelocityModeVfControlOpenLoopRampFunction,
                            typeof(
                                Optimizing.CiaVelMode.VfCtrlOpenLoop.
                                    RampFunctionCtrl)),
                        new ParameterDialogDescription(
                            Defines.
                            PdIdSignalFlowCiAVelocityModeSLSMPSMCtrlFieldOrientedControl,
                            Resource.
                            PdIdSignalFlowCiAVelocityModeSLSMPSMCtrlFieldOrientedControl,
                            typeof(
                                Optimizing.CiaVelMode.SLSMPSM.
                                    FieldOrientedControl))
#endif
                    };

                detailsSignalFlow.Add(
                    new ParameterDialogDescription(
                        Defines.PdIdSignalFlowCiAVelocityModeSLSMPSM,
                        Resource.PdIdSignalFlowCiAVelocityModeSLSMPSM,
#if MISSING_DIALOGS
                        typeof(
                            Optimizing.CiaVelMode.SLSMPSM.SLSMPSMCtrl),
#else
                        null,
#endif
                        detailsSlessControl));
            }

            // The signal flow node is always added to motorMatrix, even when no branch matched.
            // Whether it is shown depends only on the device family check below.
            motorMatrix.Add(
                new ParameterDialogDescription(
                    Defines.PdIdSignalFlowCiAVelocityMode,
                    Resource.PdIdSignalFlowCiAVelocityMode,
                    typeof(
                        Optimizing.CiaVelMode.CiaVelMode),
                    detailsSignalFlow));

            // Optimizing appears only for i550 and Protec devices, and this check is independent
            // of the parameters found above.
            if ( Isi550(
                device )
                 || IsProtec(
                     device ) )
            {
                progress.Add(
                    new ParameterDialogDescription(
                        Defines.PdIdOptimizing,
                        Resource.PdIdOptimizing,
                        typeof(
                            Optimizing.OptimizingCtrl),
                        motorMatrix));
            }

            // Overview Control
            return new ParameterDialogDescription(
                Defines.PdIdOverview,
                Resource.PdIdOverview,
#if MISSING_DIALOGS
                typeof(ActuatingSpeedOverview.ActuatingSpeedOverviewControl),
#else
                null,
#endif
                progress);
        }

        /// <summary>
        /// Gets the name of the parameter display.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <param name="parameterId">The parameter identifier.</param>
        /// <returns>The parameter display name</returns>
        public static string GetParameterDisplayName(
            IDevice device,
            ParameterId parameterId)
        {
            // Every parameter helper resolves the formatter service on each call, and passes the
            // device and id through unchanged.
            var parameterFormater =
                SystemManager.GetService<IParameterFormater>();

            return parameterFormater.GetParameterDisplayName(
                device,
                parameterId);
        }

        /// <summary>
        /// Gets the name of the parameter full.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <param name="parameterId">The parameter identifier.</param>
        /// <returns>The parameter full name</returns>
        public static string GetParameterFullName(
            IDevice device,
            ParameterId parameterId)
        {
            var parameterFormater =
                SystemManager.GetService<IParameterFormater>();

            return parameterFormater.GetParameterFullName(
                device,
                parameterId);
        }

        /// <summary>
        /// Gets the name of the parameter display name in front of colon.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <param name="parameterId">The parameter identifier.</param>
        /// <returns>The parameter display name in front of colon</returns>
        public static string GetParameterDisplayNameInFrontOfColon(
            IDevice device,
            ParameterId parameterId)
        {
            var parameterFormater =
                SystemManager.GetService<IParameterFormater>();

            return parameterFormater.GetParameterDisplayNameInFrontOfColon(
                device,
                parameterId);
        }

        /// <summary>
        /// Gets the name of the parameter display name after colon.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <param name="parameterId">The parameter identifier.</param>
        /// <returns>The parameter display name after colon</returns>
        public static string GetParameterDisplayNameAfterColon(
            IDevice device,
            ParameterId parameterId)
        {
            var parameterFormater =
                SystemManager.GetService<IParameterFormater>();

            return parameterFormater.GetParameterDisplayNameAfterColon(
                device,
                parameterId);
        }

        /// <summary>
        /// Gets the display name after colon or complete.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <param name="parameterId">The parameter identifier.</param>
        /// <returns>the display name after the colon or complete</returns>
        public static string GetDisplayNameAfterColonOrComplete(
            IDevice device,
            ParameterId parameterId)
        {
            var displayName =
                GetParameterDisplayNameAfterColon(
                    device,
                    parameterId);

            // The parameter formatter returns "???" when it has no text after the colon. In that
            // case the whole display name is used instead. The comparison is ordinal and exact, so
            // any other placeholder would not trigger the fallback.
            if ( displayName.Equals("???") )
            {
                displayName =
                    GetParameterDisplayName(
                        device,
                        parameterId);
            }

            return displayName;
        }

        /// <summary>
        /// Gets the name of the parameter value.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <param name="parameterId">The parameter identifier.</param>
        /// <param name="value">The value.</param>
        /// <returns>The parameter value name</returns>
        public static string GetParameterValueName(
            IDevice device,
            ParameterId parameterId,
            int value)
        {
            var parameterFormater =
                SystemManager.GetService<IParameterFormater>();

            return parameterFormater.GetParameterValueName(
                device,
                parameterId,
                value);
        }

        /// <summary>
        /// Exists the parameter value.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <param name="parameterId">The parameter identifier.</param>
        /// <param name="value">The value.</param>
        /// <returns>true if exsist</returns>
        public static bool ExistsParameterValue(
            IDevice device,
            ParameterId parameterId,
            int value)
        {
            var parameterFormater =
                SystemManager.GetService<IParameterFormater>();

            // This reports whether the given value is among the values the formatter knows for the
            // parameter. It is used above to choose which optional dialogs to show.
            return parameterFormater.ExistsParameterValue(
                device,
                parameterId,
                value);
        }

        /// <summary>
        /// Gets the name of the parameter bit value.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <param name="parameterId">The parameter identifier.</param>
        /// <param name="bitIndex">Index of the bit.</param>
        /// <returns>The parameter bit value name</returns>
        public static string GetParameterBitValueName(
            IDevice device,
            ParameterId parameterId,
            int bitIndex)
        {
            var parameterFormater =
                SystemManager.GetService<IParameterFormater>();

            return parameterFormater.GetParameterBitValueName(
                device,
                parameterId,
                bitIndex);
        }

        /// <summary>
        /// Gets the parameter unit.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <param name="parameterId">The parameter identifier.</param>
        /// <returns>The parameter unit</returns>
        public static string GetParameterUnit(
            IDevice device,
            ParameterId parameterId)
        {
            var parameterFormater =
                SystemManager.GetService<IParameterFormater>();

            return parameterFormater.GetParameterUnit(
                device,
                parameterId);
        }

        /// <summary>
        /// Exists the parameter.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <param name="parameterId">The parameter identifier.</param>
        /// <returns>true if exists</returns>
        public static bool ExistsParameter(
            IDevice device,
            ParameterId parameterId)
        {
            var parameterFormater =
                SystemManager.GetService<IParameterFormater>();

            return parameterFormater.ExistsParameter(
                device,
                parameterId);
        }

        /// <summary>
        /// Determines whether [is i410] [the specified device].
        /// </summary>
        /// <param name="device">The device.</param>
        /// <returns>True or false</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1304")]
        public static bool Isi410(IDevice device)
        {
            // Each family check fetches the description again on every call. The check is an
            // ordinal, case-sensitive prefix test on the encoded type.
            var descriptionManager =
                SystemManager.GetService<IDescriptionManager>();

            var description =
                descriptionManager.GetDescription(device);

            var encodedType = description.Identity.EncodedType;

            return encodedType.StartsWith(
                "IOFW52",
                System.StringComparison.Ordinal);
        }

        /// <summary>
        /// Determines whether [is i510] [the specified device].
        /// </summary>
        /// <param name="device">The device.</param>
        /// <returns>True or false</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1304")]
        public static bool Isi510(IDevice device)
        {
            var descriptionManager =
                SystemManager.GetService<IDescriptionManager>();

            var description =
                descriptionManager.GetDescription(device);

            var encodedType = description.Identity.EncodedType;

            return encodedType.StartsWith(
                "IOFW50",
                System.StringComparison.Ordinal);
        }

        /// <summary>
        /// Determines whether [is i550] [the specified device].
        /// </summary>
        /// <param name="device">The device.</param>
        /// <returns>True or false</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1304")]
        public static bool Isi550(IDevice device)
        {
            var descriptionManager =
                SystemManager.GetService<IDescriptionManager>();

            var description =
                descriptionManager.GetDescription(device);

            var encodedType = description.Identity.EncodedType;

            return encodedType.StartsWith(
                "IOFW51",
                System.StringComparison.Ordinal);
        }

        /// <summary>
        /// Gets the major version.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <returns>The version number</returns>
        public static int MajorVersion(IDevice device)
        {
            var descriptionManager =
                SystemManager.GetService<IDescriptionManager>();

            var description =
                descriptionManager.GetDescription(device);

            var identity =
                description.Identity;

            // This returns only the major part of the identity version.
            var version =
                identity.Version;

            return version.Major;
        }

        /// <summary>
        /// Gets the type of the field bus.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <returns>The field bus type</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1304")]
        public static FieldbusTypes GetFieldBusType(IDevice device)
        {
            // The i410 check comes before any character of the encoded type is read, so i410
            // devices always map to None, whatever letter sits at index 7.
            if ( Isi410(
                device ) )
            {
                return FieldbusTypes.None;
            }

            var descriptionManager =
                SystemManager.GetService<IDescriptionManager>();

            var description =
                descriptionManager.GetDescription(device);

            var encodedType = description.Identity.EncodedType;

            // Reads exactly one character at index 7 of the encoded type, so the string must be at
            // least 8 characters long or Substring throws ArgumentOutOfRangeException. For example
            // "IOFW51xCxx" gives "C". Nothing here checks the length first.
            var bitSequenz =
                encodedType.Substring(
                    7,
                    1);

            if ( bitSequenz.Equals("C") )
            {
                return FieldbusTypes.CanOpen;
            }

            if ( bitSequenz.Equals("W") )
            {
                return FieldbusTypes.Modbus;
            }

            if ( bitSequenz.Equals("P") )
            {
                return FieldbusTypes.Profibus;
            }

            if ( bitSequenz.Equals("R") )
            {
                return FieldbusTypes.ProfiNet;
            }

            if ( bitSequenz.Equals("T") )
            {
                return FieldbusTypes.EtherCat;
            }

            if ( bitSequenz.Equals("G") )
            {
                return FieldbusTypes.EtherNetIp;
            }

            if ( bitSequenz.Equals("V") )
            {
                return FieldbusTypes.ModbusTcp;
            }

            if ( bitSequenz.Equals("N") )
            {
                return FieldbusTypes.PowerLink;
            }

            if ( bitSequenz.Equals("H") )
            {
                return FieldbusTypes.BacNet;
            }

            if ( bitSequenz.Equals("I") )
            {
                return FieldbusTypes.IoLink;
            }

            // Any letter not listed, lower case included (Equals is case-sensitive), falls through
            // to None. ActuatingSpeedOverview then adds no fieldbus dialog at all.
            return FieldbusTypes.None;
        }

        /// <summary>
        /// Determines whether the specified device is protec.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <returns>True or false</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1304")]
        public static bool IsProtec(IDevice device)
        {
            var descriptionManager =
                SystemManager.GetService<IDescriptionManager>();

            var description =
                descriptionManager.GetDescription(device);

            var encodedType = description.Identity.EncodedType;

            // Protec covers two type prefixes, and either one is enough.
            return encodedType.StartsWith(
                "IOFW54",
                System.StringComparison.Ordinal)
                   || encodedType.StartsWith(
                       "IOFW55",
                       System.StringComparison.Ordinal);
        }

        /// <summary>
        /// Determines whether the specified device has Sequencer.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <returns>True or false</returns>
        public static bool HasSequencer(IDevice device)
        {
            // The sequencer is detected only by whether this parameter exists.
            var indexId = new IndexId(
                16421,
                0);

            return ExistsParameter(
                device,
                indexId);
        }

        #region Parameter Dialog Attribute

        /// <summary>
        /// The parameter link list
        /// </summary>
        private static Dictionary<string, string> _parameterLinkList;

        /// <summary>
        /// Create the ParameterLinkList
        /// </summary>
        private static void CreateParameterLinkList()
        {
            // Keys must be unique, because the collection initializer calls Add and a duplicate
            // IndexId throws ArgumentException on first use. Several subindices may share one
            // dialog id. Subindices left out, such as 9777/11, 22 and 38, return null from
            // GetDialogId.
            _parameterLinkList = new Dictionary<string, string>
                                 {
                                     {
                                         new IndexId(
                                             9777,
                                             1).IdString,
                                         PdIdInhibitingStartingStoppingQuickStopRotationalDirectionSetup
                                         },
                                     {
                                         new IndexId(
                                             9777,
                                             2).IdString,
                                         PdIdInhibitingStartingStoppingQuickStopRotationalDirectionSetup
                                         },
                                     {
                                         new IndexId(
                                             9777,
                                             3).IdString,
                                         PdIdQuickStopSetup
                                         },
                                     {
                                         new IndexId(
                                             9777,
                                             4).IdString,
                                         PdIdFaultResetSetup
                                         },
                                     {
                                         new IndexId(
                                             9777,
                                             5).IdString,
                                         PdIdDcBrakeManualActivation
                                         },
                                     {
                                         new IndexId(
                                             9777,
                                             6).IdString,
                                         PdIdInhibitingStartingStoppingQuickStopRotationalDirectionSetup
                                         },
                                     {
                                         new IndexId(
                                             9777,
                                             7).IdString,
                                         PdIdInhibitingStartingStoppingQuickStopRotationalDirectionSetup
                                         },
                                     {
                                         new IndexId(
                                             9777,
                                             8).IdString,
                                         PdIdInhibitingStartingStoppingQuickStopRotationalDirectionSetup
                                         },
                                     {
                                         new IndexId(
                                             9777,
                                             9).IdString,
                                         PdIdInhibitingStartingStoppingQuickStopRotationalDirectionSetup
                                         },
                                     {
                                         new IndexId(
                                             9777,
                                             10).IdString,
                                         PdIdInhibitingStartingStoppingQuickStopRotationalDirectionSetup
                                         },
                                     {
                                         new IndexId(
                                             9777,
                                             12).IdString,
                                         PdIdBasicSetup
                                         },
                                     {
                                         new IndexId(
                                             9777,
                                             13).IdString,
                                         PdIdInhibitingStartingStoppingQuickStopRotationalDirectionSetup
                                         },
                                     {
                                         new IndexId(
                                             9777,
                                             14).IdString,
                                         PdIdSetpointSelection
                                         },
                                     {
                                         new IndexId(
                                             9777,
                                             15).IdString,
                                         PdIdSetpointSelection
                                         },
                                     {
                                         new IndexId(
                                             9777,
                                             16).IdString,
                                         PdIdSetpointSelection
                                         },
                                     {
                                         new IndexId(
                                             9777,
                                             17).IdString,
                                         PdIdSetpointSelection
                                         },
                                     {
                                         new IndexId(
                                             9777,
                                             18).IdString,
                                         PdIdSetpointSelection
                                         },
                                     {
                                         new IndexId(
                                             9777,
                                             19).IdString,
                                         PdIdSetpointSelection
                                         },
                                     {
                                         new IndexId(
                                             9777,
                                             20).IdString,
                                         PdIdSetpointSelection
                                         },
                                     {
                                         new IndexId(
                                             9777,
                                             21).IdString,
                                         PdIdSetpointSelection
                                         },
                                     {
                                         new IndexId(
                                             9777,
                                             23).IdString,
                                         PdIdSetpointSelection
                                         },
                                     {
                                         new IndexId(
                                             9777,
                                             24).IdString,
                                         PdIdSetpointSelection
                                         },
                                     {
                                         new IndexId(
                                             9777,
                                             25).IdString,
                                         PdIdSetpointSelection
                                         },
                                     {
                                         new IndexId(
                                             9777,
                                             26).IdString,
                                         PdIdSetpointSelection
                                         },
                                     {
                                         new IndexId(
                                             9777,
                                             27).IdString,
                                         PdIdSetpointSelection
                                         },
                                     {
                                         new IndexId(
                                             9777,
                                             28).IdString,
                                         PdIdSetpointSelection
                                         },
                                     {
                                         new IndexId(
                                             9777,
                                             29).IdString,
                                         PdIdSetpointSelection
                                         },
                                     {
                                         new IndexId(
                                             9777,
                                             30).IdString,
                                         PdIdSequencerBasicSetup
                                         },
                                     {
                                         new IndexId(
                                             9777,
                                             31).IdString,
                                         PdIdSequencerBasicSetup
                                         },
                                     {
                                         new IndexId(
                                             9777,
                                             32).IdString,
                                         PdIdSequencerBasicSetup
                                         },
                                     {
                                         new IndexId(
                                             9777,
                                             33).IdString,
                                         PdIdSequencerBasicSetup
                                         },
                                     {
                                         new IndexId(
                                             9777,
                                             34).IdString,
                                         PdIdSequencerBasicSetup
                                         },
                                     {
                                         new IndexId(
                                             9777,
                                             35).IdString,
                                         PdIdSequencerBasicSetup
                                         },
                                     {
                                         new IndexId(
                                             9777,
                                             36).IdString,
                                         PdIdSequencerBasicSetup
                                         },
                                     {
                                         new IndexId(
                                             9777,
                                             37).IdString,
                                         PdIdBasicSetup
                                         },
                                     {
                                         new IndexId(
                                             9777,
                                             39).IdString,
                                         PdIdAccelerationDecelerationNo2Selection
                                         },
                                     {
                                         new IndexId(
                                             9777,
                                             40).IdString,
                                         PdIdMultipleParameterSetSetup
                                         },
                                     {
                                         new IndexId(
                                             9777,
                                             41).IdString,
                                         PdIdMultipleParameterSetSetup
                                         },
                                     {
                                         new IndexId(
                                             9777,
                                             42).IdString,
                                         PdIdMultipleParameterSetSetup
                                         },
                                     {
                                         new IndexId(
                                             9777,
                                             43).IdString,
                                         PdIdUserInitiatedTripSelection
                                         },
                                     {
                                         new IndexId(
                                             9777,
                                             44).IdString,
                                         PdIdUserInitiatedTripSelection
                                         },
                                     {
                                         new IndexId(
                                             9777,
                                             45).IdString,
                                         PdIdProcessControllerSetup
                                         },
                                     {
                                         new IndexId(
                                             9777,
                                             46).IdString,
                                         PdIdProcessControllerSetup
                                         },
                                     {
                                         new IndexId(
                                             9777,
                                             47).IdString,
                                         PdIdProcessControllerSetup
                                         },
                                     {
                                         new IndexId(
                                             9777,
                                             48).IdString,
                                         PdIdProcessControllerSetup
                                         },
                                     {
                                         new IndexId(
                                             9777,
                                             49).IdString,
                                         PdIdMotorBrakeControl
                                         },
                                     {
                                         new IndexId(
                                             9777,
                                             50).IdString,
                                         PdIdSequencerBasicSetup
                                         },
                                     {
                                         new IndexId(
                                             9777,
                                             51).IdString,
                                         PdIdSequencerBasicSetup
                                         },
                                     {
                                         new IndexId(
                                             9777,
                                             52).IdString,
                                         PdIdSequencerBasicSetup
                                         },
                                     {
                                         new IndexId(
                                             9777,
                                             53).IdString,
                                         PdIdSequencerBasicSetup
                                         },
                                     {
                                         new IndexId(
                                             9777,
                                             54).IdString,
                                         PdIdPositionCounter
                                         },
                                     {
                                         new IndexId(
                                             10336,
                                             1).IdString,
                                         PdIdBasicSetup
                                         },
                                     {
                                         new IndexId(
                                             10336,
                                             2).IdString,
                                         PdIdBasicSetup
                                         },
                                     {
                                         new IndexId(
                                             10336,
                                             3).IdString,
                                         PdIdBasicSetup
                                         },
                                     {
                                         new IndexId(
                                             16416,
                                             2).IdString,
                                         PdIdProcessControllerSetup
                                         },
                                     {
                                         new IndexId(
                                             9780,
                                             1).IdString,
                                         PdIdDigitalOutputAndRelayOutputConfiguration
                                         },
                                     {
                                         new IndexId(
                                             9780,
                                             2).IdString,
                                         PdIdDigitalOutputAndRelayOutputConfiguration
                                         },
                                     {
                                         new IndexId(
                                             9780,
                                             3).IdString,
                                         PdIdDigitalOutputAndRelayOutputConfiguration
                                         },
                                     {
                                         new IndexId(
                                             9796,
                                             3).IdString,
                                         PdIdDigitalOutputAndRelayOutputConfiguration
                                         },
                                     {
                                         new IndexId(
                                             9785,
                                             2).IdString,
                                         PdIdAnalogOutputSetup
                                         },
                                     {
                                         new IndexId(
                                             9786,
                                             2).IdString,
                                         PdIdAnalogOutputSetup
                                         }
                                 };
        }

        #endregion Parameter Dialog Attribute

        /// <summary>
        /// Gets the dialog identifier.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        /// <returns>
        /// Returns the PdId or null
        /// </returns>
        public static string GetDialogId(
            IParameter parameter)
        {
            // The link table is built lazily on first use and kept in a static field. Nothing here
            // locks, so two threads arriving at once may each build a table, and the last
            // assignment wins. Both tables hold the same content.
            if ( _parameterLinkList == null )
            {
                CreateParameterLinkList();
            }

            // Only index-addressed parameters can be mapped. Any other IParameter, and null, gives
            // null and no dialog.
            var indexParameter =
                parameter as IIndexParameter;

            if ( indexParameter == null )
            {
                return null;
            }

            // This second null check only matters if CreateParameterLinkList leaves the field
            // unset. With the code as shown it always assigns it.
            if ( _parameterLinkList == null )
            {
                return null;
            }

            // doesn't exist yet
            if ( !_parameterLinkList.ContainsKey(
                     indexParameter.Id.
                                    IdString) )
            {
                return null;
            }

            // The key is the IdString of the parameter's IndexId. A parameter links to a dialog
            // only if its index and subindex match an entry exactly, for example (9777, 14) maps
            // to the setpoint selection dialog.
            return _parameterLinkList[
                indexParameter.Id.IdString];
        }
    }
}
