namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs
{
    /// <summary>
    /// The dialogs' texts and pictures (written for the build: the part's resources are missing; the pictures are blank placeholders).
    /// </summary>
    internal class Resource
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager("Lanrovel.Gui.Deviceixxx.ParameterDialogs.Resource", typeof(Resource).Assembly);
                }

                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture
        {
            get => resourceCulture;
            set => resourceCulture = value;
        }

        internal static string PdIdInhibitingStartingStoppingQuickStopRotationalDirectionSetup => ResourceManager.GetString("PdIdInhibitingStartingStoppingQuickStopRotationalDirectionSetup", resourceCulture);

        internal static string PdIdAccelerationDecelerationNo2Selection => ResourceManager.GetString("PdIdAccelerationDecelerationNo2Selection", resourceCulture);

        internal static string PdIdSignalFlowCiAVelocityModeSensorLessControl => ResourceManager.GetString("PdIdSignalFlowCiAVelocityModeSensorLessControl", resourceCulture);

        internal static string PdIdSignalFlowCiAVelocityModeSensorLessVector => ResourceManager.GetString("PdIdSignalFlowCiAVelocityModeSensorLessVector", resourceCulture);

        internal static string PdIdSignalFlowCiAVelocityModeVfControlOpenLoopImaxController => ResourceManager.GetString("PdIdSignalFlowCiAVelocityModeVfControlOpenLoopImaxController", resourceCulture);

        internal static string PdIdSignalFlowCiAVelocityModeVfControlOpenLoop => ResourceManager.GetString("PdIdSignalFlowCiAVelocityModeVfControlOpenLoop", resourceCulture);

        internal static string PdIdSignalFlowCiAVelocityModeVfControlClosedLoop => ResourceManager.GetString("PdIdSignalFlowCiAVelocityModeVfControlClosedLoop", resourceCulture);

        internal static string AIx => ResourceManager.GetString("AIx", resourceCulture);

        internal static global::System.Drawing.Bitmap ASM_circuit_diagram_550x175 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("ASM_circuit_diagram_550x175", resourceCulture);

        internal static global::System.Drawing.Bitmap Acc_Dec_Setup_Button_70x40 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Acc_Dec_Setup_Button_70x40", resourceCulture);

        internal static global::System.Drawing.Bitmap Acceleration__Deceleration__2_Selection_700x450 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Acceleration__Deceleration__2_Selection_700x450", resourceCulture);

        internal static global::System.Drawing.Bitmap Access_point_mode_275x125 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Access_point_mode_275x125", resourceCulture);

        internal static string ActiveValue => ResourceManager.GetString("ActiveValue", resourceCulture);

        internal static string Address => ResourceManager.GetString("Address", resourceCulture);

        internal static global::System.Drawing.Bitmap Analog_Output_1_Setup_500x50 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Analog_Output_1_Setup_500x50", resourceCulture);

        internal static global::System.Drawing.Bitmap Analog_Output_2_Setup_500x50 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Analog_Output_2_Setup_500x50", resourceCulture);

        internal static global::System.Drawing.Bitmap CANopenMappingBackgroung_600x600 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("CANopenMappingBackgroung_600x600", resourceCulture);

        internal static string CanOnlyChangeOnline => ResourceManager.GetString("CanOnlyChangeOnline", resourceCulture);

        internal static global::System.Drawing.Bitmap Client_mode_275x125 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Client_mode_275x125", resourceCulture);

        internal static global::System.Drawing.Bitmap Configuration_1_AOx_0__10V_200x200 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Configuration_1_AOx_0__10V_200x200", resourceCulture);

        internal static global::System.Drawing.Bitmap Configuration_2_AOx_0__5V_200x200 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Configuration_2_AOx_0__5V_200x200", resourceCulture);

        internal static global::System.Drawing.Bitmap Configuration_3_AOx_2__10V_200x200 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Configuration_3_AOx_2__10V_200x200", resourceCulture);

        internal static global::System.Drawing.Bitmap Configuration_4_AOx_4__20mA_200x200 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Configuration_4_AOx_4__20mA_200x200", resourceCulture);

        internal static global::System.Drawing.Bitmap Configuration_5_AOx_0__20mA_200x200 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Configuration_5_AOx_0__20mA_200x200", resourceCulture);

        internal static global::System.Drawing.Bitmap Convert_A_to_pro_75x50 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Convert_A_to_pro_75x50", resourceCulture);

        internal static global::System.Drawing.Bitmap Convert_V_to_pro_75x50 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Convert_V_to_pro_75x50", resourceCulture);

        internal static global::System.Drawing.Bitmap Convert_to_V_75x50 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Convert_to_V_75x50", resourceCulture);

        internal static global::System.Drawing.Bitmap Convert_to_mA_75x50 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Convert_to_mA_75x50", resourceCulture);

        internal static global::System.Drawing.Bitmap Current_limit_500x375 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Current_limit_500x375", resourceCulture);

        internal static global::System.Drawing.Bitmap Current_monitoring_for_overload_475x275 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Current_monitoring_for_overload_475x275", resourceCulture);

        internal static global::System.Drawing.Bitmap DC_Brake_Manual_Activation_700x400 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("DC_Brake_Manual_Activation_700x400", resourceCulture);

        internal static global::System.Drawing.Bitmap Default_Control_Source_Selection_2824_0__375x150 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Default_Control_Source_Selection_2824_0__375x150", resourceCulture);

        internal static global::System.Drawing.Bitmap Default_Control_Source_Selection_2824_1__375x150 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Default_Control_Source_Selection_2824_1__375x150", resourceCulture);

        internal static global::System.Drawing.Bitmap Delay_850x425 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Delay_850x425", resourceCulture);

        internal static global::System.Drawing.Bitmap Delay_button_42x13 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Delay_button_42x13", resourceCulture);

        internal static string Description => ResourceManager.GetString("Description", resourceCulture);

        internal static string DisplayCode => ResourceManager.GetString("DisplayCode", resourceCulture);

        internal static global::System.Drawing.Bitmap Dual_Rating_Setup_Button_70x40 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Dual_Rating_Setup_Button_70x40", resourceCulture);

        internal static string EndSegment => ResourceManager.GetString("EndSegment", resourceCulture);

        internal static string Error => ResourceManager.GetString("Error", resourceCulture);

        internal static global::System.Drawing.Bitmap Ethernet_switch_Background_100x100 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Ethernet_switch_Background_100x100", resourceCulture);

        internal static global::System.Drawing.Bitmap Example_1_Enable_Enable_running_600_575 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Example_1_Enable_Enable_running_600_575", resourceCulture);

        internal static global::System.Drawing.Bitmap Example_2_Enable_running_Invert_rotation_600_575 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Example_2_Enable_running_Invert_rotation_600_575", resourceCulture);

        internal static global::System.Drawing.Bitmap Example_3_Enable_running_Run_forward_Run_reverse_600_575 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Example_3_Enable_running_Run_forward_Run_reverse_600_575", resourceCulture);

        internal static global::System.Drawing.Bitmap Example_4_Enable_running_Start_forward_Start_reverse_600_575 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Example_4_Enable_running_Start_forward_Start_reverse_600_575", resourceCulture);

        internal static global::System.Drawing.Bitmap Example_6b_Enable_running_Run_forward_Quick_stop_600_575 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Example_6b_Enable_running_Run_forward_Quick_stop_600_575", resourceCulture);

        internal static global::System.Drawing.Bitmap Example_6b_Quick_stop_ramp_to_stop_600x4251 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Example_6b_Quick_stop_ramp_to_stop_600x4251", resourceCulture);

        internal static global::System.Drawing.Bitmap Example_7_Enable_running_Run_forward_JOG_forward_JOG_reverse_600_575 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Example_7_Enable_running_Run_forward_JOG_forward_JOG_reverse_600_575", resourceCulture);

        internal static string ExternalSettings => ResourceManager.GetString("ExternalSettings", resourceCulture);

        internal static string Fieldbus => ResourceManager.GetString("Fieldbus", resourceCulture);

        internal static string FieldbusModbus => ResourceManager.GetString("FieldbusModbus", resourceCulture);

        internal static global::System.Drawing.Bitmap Frequency_Threshold_600x350 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Frequency_Threshold_600x350", resourceCulture);

        internal static global::System.Drawing.Bitmap Frequency_input_1275x615 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Frequency_input_1275x615", resourceCulture);

        internal static global::System.Drawing.Bitmap Frequency_input_selection_background_400x150 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Frequency_input_selection_background_400x150", resourceCulture);

        internal static string HeartbeatTimeX => ResourceManager.GetString("HeartbeatTimeX", resourceCulture);

        internal static global::System.Drawing.Bitmap Horizontal___Closing_level_and_holding_load_active_900x650 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Horizontal___Closing_level_and_holding_load_active_900x650", resourceCulture);

        internal static string Hysteresis => ResourceManager.GetString("Hysteresis", resourceCulture);

        internal static global::System.Drawing.Bitmap Imax_controller_875x400 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Imax_controller_875x400", resourceCulture);

        internal static global::System.Drawing.Bitmap InteractionPanelBackground => (global::System.Drawing.Bitmap)ResourceManager.GetObject("InteractionPanelBackground", resourceCulture);

        internal static global::System.Drawing.Bitmap Line_Voltage_Setup_Button_70x40 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Line_Voltage_Setup_Button_70x40", resourceCulture);

        internal static global::System.Drawing.Bitmap Linear_boost_300x225 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Linear_boost_300x225", resourceCulture);

        internal static string LocalSetting => ResourceManager.GetString("LocalSetting", resourceCulture);

        internal static global::System.Drawing.Bitmap Login_logout_32x32 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Login_logout_32x32", resourceCulture);

        internal static global::System.Drawing.Bitmap Long_main_voltage_dip_575x575 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Long_main_voltage_dip_575x575", resourceCulture);

        internal static string MaximumSignal => ResourceManager.GetString("MaximumSignal", resourceCulture);

        internal static string MinimumSignal => ResourceManager.GetString("MinimumSignal", resourceCulture);

        internal static string MotorBrakeControlOperationModeWarning => ResourceManager.GetString("MotorBrakeControlOperationModeWarning", resourceCulture);

        internal static string MotorProtectionUL => ResourceManager.GetString("MotorProtectionUL", resourceCulture);

        internal static global::System.Drawing.Bitmap Motor_potentiometer_start_with_init_value_700x375 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Motor_potentiometer_start_with_init_value_700x375", resourceCulture);

        internal static global::System.Drawing.Bitmap Motor_potentiometer_start_with_min_value_700x375 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Motor_potentiometer_start_with_min_value_700x375", resourceCulture);

        internal static global::System.Drawing.Bitmap Motor_potentiometer_start_with_retained_value_700x375 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Motor_potentiometer_start_with_retained_value_700x375", resourceCulture);

        internal static global::System.Drawing.Bitmap Motor_potentiometer_start_with_zero_700x375 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Motor_potentiometer_start_with_zero_700x375", resourceCulture);

        internal static global::System.Drawing.Bitmap Multi_point_boost_300x225 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Multi_point_boost_300x225", resourceCulture);

        internal static string Name => ResourceManager.GetString("Name", resourceCulture);

        internal static string NodeAddressX => ResourceManager.GetString("NodeAddressX", resourceCulture);

        internal static string NotConnectedFunctionsHidden => ResourceManager.GetString("NotConnectedFunctionsHidden", resourceCulture);

        internal static string NumberOfCycles => ResourceManager.GetString("NumberOfCycles", resourceCulture);

        internal static string Or => ResourceManager.GetString("Or", resourceCulture);

        internal static global::System.Drawing.Bitmap Overspeed_monitoring_725x100 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Overspeed_monitoring_725x100", resourceCulture);

        internal static string ParameterError => ResourceManager.GetString("ParameterError", resourceCulture);

        internal static string PdIdAccelerationDecelerationAndFrequencyLimits => ResourceManager.GetString("PdIdAccelerationDecelerationAndFrequencyLimits", resourceCulture);

        internal static string PdIdAccessProtection => ResourceManager.GetString("PdIdAccessProtection", resourceCulture);

        internal static string PdIdAdvanced => ResourceManager.GetString("PdIdAdvanced", resourceCulture);

        internal static string PdIdAdvancedMotorSetup => ResourceManager.GetString("PdIdAdvancedMotorSetup", resourceCulture);

        internal static string PdIdAnalogInputSetup => ResourceManager.GetString("PdIdAnalogInputSetup", resourceCulture);

        internal static string PdIdAnalogOutputSetup => ResourceManager.GetString("PdIdAnalogOutputSetup", resourceCulture);

        internal static string PdIdBacNet => ResourceManager.GetString("PdIdBacNet", resourceCulture);

        internal static string PdIdBasicSetup => ResourceManager.GetString("PdIdBasicSetup", resourceCulture);

        internal static string PdIdBoosts => ResourceManager.GetString("PdIdBoosts", resourceCulture);

        internal static string PdIdCanOpen => ResourceManager.GetString("PdIdCanOpen", resourceCulture);

        internal static string PdIdCurrentMonitoringForOverload => ResourceManager.GetString("PdIdCurrentMonitoringForOverload", resourceCulture);

        internal static string PdIdDcBrakeManualActivation => ResourceManager.GetString("PdIdDcBrakeManualActivation", resourceCulture);

        internal static string PdIdDcBrakingSetup => ResourceManager.GetString("PdIdDcBrakingSetup", resourceCulture);

        internal static string PdIdDigitalInputConfiguration => ResourceManager.GetString("PdIdDigitalInputConfiguration", resourceCulture);

        internal static string PdIdDigitalOutputAndRelayOutputConfiguration => ResourceManager.GetString("PdIdDigitalOutputAndRelayOutputConfiguration", resourceCulture);

        internal static string PdIdDualRating => ResourceManager.GetString("PdIdDualRating", resourceCulture);

        internal static string PdIdDynamicBrakeSetup => ResourceManager.GetString("PdIdDynamicBrakeSetup", resourceCulture);

        internal static string PdIdEmergencyMode => ResourceManager.GetString("PdIdEmergencyMode", resourceCulture);

        internal static string PdIdEncoderSetup => ResourceManager.GetString("PdIdEncoderSetup", resourceCulture);

        internal static string PdIdEtherCat => ResourceManager.GetString("PdIdEtherCat", resourceCulture);

        internal static string PdIdEtherNetIp => ResourceManager.GetString("PdIdEtherNetIp", resourceCulture);

        internal static string PdIdFaultReactionConfiguration => ResourceManager.GetString("PdIdFaultReactionConfiguration", resourceCulture);

        internal static string PdIdFaultResetSetup => ResourceManager.GetString("PdIdFaultResetSetup", resourceCulture);

        internal static string PdIdFlyingStartConfiguration => ResourceManager.GetString("PdIdFlyingStartConfiguration", resourceCulture);

        internal static string PdIdFrequencyThresholdSetup => ResourceManager.GetString("PdIdFrequencyThresholdSetup", resourceCulture);

        internal static string PdIdFunctionAndIoSetup => ResourceManager.GetString("PdIdFunctionAndIoSetup", resourceCulture);

        internal static string PdIdIoLink => ResourceManager.GetString("PdIdIoLink", resourceCulture);

        internal static string PdIdKeypadSetup => ResourceManager.GetString("PdIdKeypadSetup", resourceCulture);

        internal static string PdIdLineVoltageSetup => ResourceManager.GetString("PdIdLineVoltageSetup", resourceCulture);

        internal static string PdIdLossOfLoadDetection => ResourceManager.GetString("PdIdLossOfLoadDetection", resourceCulture);

        internal static string PdIdMainsFailureControl => ResourceManager.GetString("PdIdMainsFailureControl", resourceCulture);

        internal static string PdIdModbus => ResourceManager.GetString("PdIdModbus", resourceCulture);

        internal static string PdIdModbusTcp => ResourceManager.GetString("PdIdModbusTcp", resourceCulture);

        internal static string PdIdMotorBrakeControl => ResourceManager.GetString("PdIdMotorBrakeControl", resourceCulture);

        internal static string PdIdMotorControl => ResourceManager.GetString("PdIdMotorControl", resourceCulture);

        internal static string PdIdMotorControlOptimization => ResourceManager.GetString("PdIdMotorControlOptimization", resourceCulture);

        internal static string PdIdMotorProtection => ResourceManager.GetString("PdIdMotorProtection", resourceCulture);

        internal static string PdIdMultipleParameterSetSetup => ResourceManager.GetString("PdIdMultipleParameterSetSetup", resourceCulture);

        internal static string PdIdOpFixedFreqVarVoltage => ResourceManager.GetString("PdIdOpFixedFreqVarVoltage", resourceCulture);

        internal static string PdIdOptimizing => ResourceManager.GetString("PdIdOptimizing", resourceCulture);

        internal static string PdIdOscillationDamping => ResourceManager.GetString("PdIdOscillationDamping", resourceCulture);

        internal static string PdIdOverridePointOfFieldWeakening => ResourceManager.GetString("PdIdOverridePointOfFieldWeakening", resourceCulture);

        internal static string PdIdOverview => ResourceManager.GetString("PdIdOverview", resourceCulture);

        internal static string PdIdPositionCounter => ResourceManager.GetString("PdIdPositionCounter", resourceCulture);

        internal static string PdIdPowerLink => ResourceManager.GetString("PdIdPowerLink", resourceCulture);

        internal static string PdIdProcessControllerSetup => ResourceManager.GetString("PdIdProcessControllerSetup", resourceCulture);

        internal static string PdIdProfiNet => ResourceManager.GetString("PdIdProfiNet", resourceCulture);

        internal static string PdIdProfibus => ResourceManager.GetString("PdIdProfibus", resourceCulture);

        internal static string PdIdQuickStopSetup => ResourceManager.GetString("PdIdQuickStopSetup", resourceCulture);

        internal static string PdIdSShapedRamps => ResourceManager.GetString("PdIdSShapedRamps", resourceCulture);

        internal static string PdIdSequencer => ResourceManager.GetString("PdIdSequencer", resourceCulture);

        internal static string PdIdSequencerBasicSetup => ResourceManager.GetString("PdIdSequencerBasicSetup", resourceCulture);

        internal static string PdIdSequencerSegmentsSetup => ResourceManager.GetString("PdIdSequencerSegmentsSetup", resourceCulture);

        internal static string PdIdSequencerSequencesSetup => ResourceManager.GetString("PdIdSequencerSequencesSetup", resourceCulture);

        internal static string PdIdSetpointSelection => ResourceManager.GetString("PdIdSetpointSelection", resourceCulture);

        internal static string PdIdSignalFlowCiAVelocityMode => ResourceManager.GetString("PdIdSignalFlowCiAVelocityMode", resourceCulture);

        internal static string PdIdSignalFlowCiAVelocityModeSLSMPSM => ResourceManager.GetString("PdIdSignalFlowCiAVelocityModeSLSMPSM", resourceCulture);

        internal static string PdIdSignalFlowCiAVelocityModeServoControl => ResourceManager.GetString("PdIdSignalFlowCiAVelocityModeServoControl", resourceCulture);

        internal static string PdIdSignalFlowCiAVelocityModeServoControlScAsmFieldOrientedControl => ResourceManager.GetString("PdIdSignalFlowCiAVelocityModeServoControlScAsmFieldOrientedControl", resourceCulture);

        internal static string PdIdSignalFlowCiAVelocityModeVfControlOpenLoopRampFunction => ResourceManager.GetString("PdIdSignalFlowCiAVelocityModeVfControlOpenLoopRampFunction", resourceCulture);

        internal static string PdIdSkipFrequencies => ResourceManager.GetString("PdIdSkipFrequencies", resourceCulture);

        internal static string PdIdSleepAndRinseSetup => ResourceManager.GetString("PdIdSleepAndRinseSetup", resourceCulture);

        internal static string PdIdSlipCompensation => ResourceManager.GetString("PdIdSlipCompensation", resourceCulture);

        internal static string PdIdStartingStoppingBehaviorSetup => ResourceManager.GetString("PdIdStartingStoppingBehaviorSetup", resourceCulture);

        internal static string PdIdSwitchingFrequencySetup => ResourceManager.GetString("PdIdSwitchingFrequencySetup", resourceCulture);

        internal static string PdIdTorqueCtrlFreqLim => ResourceManager.GetString("PdIdTorqueCtrlFreqLim", resourceCulture);

        internal static string PdIdUserInitiatedTripSelection => ResourceManager.GetString("PdIdUserInitiatedTripSelection", resourceCulture);

        internal static string PdIdWLanSetup => ResourceManager.GetString("PdIdWLanSetup", resourceCulture);

        internal static global::System.Drawing.Bitmap Preset_Setpoint_Selection_900x700 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Preset_Setpoint_Selection_900x700", resourceCulture);

        internal static global::System.Drawing.Bitmap Preset_table_175x550 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Preset_table_175x550", resourceCulture);

        internal static global::System.Drawing.Bitmap Qick_Stop_Setup_Button_70x40 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Qick_Stop_Setup_Button_70x40", resourceCulture);

        internal static global::System.Drawing.Bitmap Quadratic_Boost_300x225 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Quadratic_Boost_300x225", resourceCulture);

        internal static string ReadOperationErrorMessage => ResourceManager.GetString("ReadOperationErrorMessage", resourceCulture);

        internal static string Register => ResourceManager.GetString("Register", resourceCulture);

        internal static string ReloadData => ResourceManager.GetString("ReloadData", resourceCulture);

        internal static global::System.Drawing.Bitmap Rinse_675x175 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Rinse_675x175", resourceCulture);

        internal static global::System.Drawing.Bitmap Rotary_switch_0_100x100 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Rotary_switch_0_100x100", resourceCulture);

        internal static global::System.Drawing.Bitmap Rotary_switch_1_100x100 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Rotary_switch_1_100x100", resourceCulture);

        internal static global::System.Drawing.Bitmap Rotary_switch_2_100x100 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Rotary_switch_2_100x100", resourceCulture);

        internal static global::System.Drawing.Bitmap Rotary_switch_3_100x100 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Rotary_switch_3_100x100", resourceCulture);

        internal static global::System.Drawing.Bitmap Rotary_switch_4_100x100 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Rotary_switch_4_100x100", resourceCulture);

        internal static global::System.Drawing.Bitmap Rotary_switch_5_100x100 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Rotary_switch_5_100x100", resourceCulture);

        internal static global::System.Drawing.Bitmap Rotary_switch_6_100x100 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Rotary_switch_6_100x100", resourceCulture);

        internal static global::System.Drawing.Bitmap Rotary_switch_7_100x100 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Rotary_switch_7_100x100", resourceCulture);

        internal static global::System.Drawing.Bitmap Rotary_switch_8_100x100 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Rotary_switch_8_100x100", resourceCulture);

        internal static global::System.Drawing.Bitmap Rotary_switch_9_100x100 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Rotary_switch_9_100x100", resourceCulture);

        internal static global::System.Drawing.Bitmap Rotary_switch_A_100x100 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Rotary_switch_A_100x100", resourceCulture);

        internal static global::System.Drawing.Bitmap Rotary_switch_B_100x100 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Rotary_switch_B_100x100", resourceCulture);

        internal static global::System.Drawing.Bitmap Rotary_switch_C_100x100 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Rotary_switch_C_100x100", resourceCulture);

        internal static global::System.Drawing.Bitmap Rotary_switch_D_100x100 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Rotary_switch_D_100x100", resourceCulture);

        internal static global::System.Drawing.Bitmap Rotary_switch_E_100x100 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Rotary_switch_E_100x100", resourceCulture);

        internal static global::System.Drawing.Bitmap Rotary_switch_F_100x100 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Rotary_switch_F_100x100", resourceCulture);

        internal static global::System.Drawing.Bitmap SM_circuit_diagram_350x175 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("SM_circuit_diagram_350x175", resourceCulture);

        internal static global::System.Drawing.Bitmap S_Ramp_Setup_Button_70x40 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("S_Ramp_Setup_Button_70x40", resourceCulture);

        internal static string SegmentNumber => ResourceManager.GetString("SegmentNumber", resourceCulture);

        internal static string SequenceNumber => ResourceManager.GetString("SequenceNumber", resourceCulture);

        internal static global::System.Drawing.Bitmap Short_main_voltage_dip_575x575 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Short_main_voltage_dip_575x575", resourceCulture);

        internal static global::System.Drawing.Bitmap SlipCompensation_300x225 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("SlipCompensation_300x225", resourceCulture);

        internal static global::System.Drawing.Bitmap Start_Stop_Setup_Button_70x40 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Start_Stop_Setup_Button_70x40", resourceCulture);

        internal static string Step => ResourceManager.GetString("Step", resourceCulture);

        internal static global::System.Drawing.Bitmap Switch_2_off_50x75 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Switch_2_off_50x75", resourceCulture);

        internal static global::System.Drawing.Bitmap Switch_2_on_50x75 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Switch_2_on_50x75", resourceCulture);

        internal static global::System.Drawing.Bitmap Switch_2_unknown_50x75_160301 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Switch_2_unknown_50x75_160301", resourceCulture);

        internal static global::System.Drawing.Bitmap Table_150x575 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Table_150x575", resourceCulture);

        internal static global::System.Drawing.Bitmap Torque_limitation_1200x450 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Torque_limitation_1200x450", resourceCulture);

        internal static string TransferModeEventDrivenManufacturer => ResourceManager.GetString("TransferModeEventDrivenManufacturer", resourceCulture);

        internal static string TransferModeEventDrivenProfile => ResourceManager.GetString("TransferModeEventDrivenProfile", resourceCulture);

        internal static string TransferModeRtrOnlyEventDriven => ResourceManager.GetString("TransferModeRtrOnlyEventDriven", resourceCulture);

        internal static string TransferModeRtrOnlySynchronous => ResourceManager.GetString("TransferModeRtrOnlySynchronous", resourceCulture);

        internal static string TransferModeSynchonousACyclic => ResourceManager.GetString("TransferModeSynchonousACyclic", resourceCulture);

        internal static string TransferModeSynchronous => ResourceManager.GetString("TransferModeSynchronous", resourceCulture);

        internal static string TransferModeSynchronousCyclic => ResourceManager.GetString("TransferModeSynchronousCyclic", resourceCulture);

        internal static string Unit => ResourceManager.GetString("Unit", resourceCulture);

        internal static string UnknownFault => ResourceManager.GetString("UnknownFault", resourceCulture);

        internal static global::System.Drawing.Bitmap Vertical___Holding_load_active_900x650 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Vertical___Holding_load_active_900x650", resourceCulture);

        internal static string WriteOperationErrorMessage => ResourceManager.GetString("WriteOperationErrorMessage", resourceCulture);

        internal static global::System.Drawing.Bitmap eco_mode_boost_300x225 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("eco_mode_boost_300x225", resourceCulture);

        internal static global::System.Drawing.Bitmap frequency_input_DI3_175x50 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("frequency_input_DI3_175x50", resourceCulture);

        internal static global::System.Drawing.Bitmap frequency_limits_700x600 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("frequency_limits_700x600", resourceCulture);

        internal static global::System.Drawing.Bitmap i2t_500x275 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("i2t_500x275", resourceCulture);

        internal static global::System.Drawing.Bitmap ic_refresh_32x32 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("ic_refresh_32x32", resourceCulture);

        internal static global::System.Drawing.Bitmap integrator_signal_flow_600x250 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("integrator_signal_flow_600x250", resourceCulture);

        internal static global::System.Drawing.Bitmap message_info_40x40 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("message_info_40x40", resourceCulture);

        internal static global::System.Drawing.Bitmap message_warning_20x20 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("message_warning_20x20", resourceCulture);

        internal static global::System.Drawing.Bitmap message_warning_40x40 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("message_warning_40x40", resourceCulture);

        internal static global::System.Drawing.Bitmap right_16x16 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("right_16x16", resourceCulture);

        internal static global::System.Drawing.Bitmap s_factor_700x550 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("s_factor_700x550", resourceCulture);
    }
}
