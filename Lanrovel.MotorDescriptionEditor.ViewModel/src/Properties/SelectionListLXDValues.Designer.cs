namespace Lanrovel.MotorDescriptionEditor.Properties
{
    /// <summary>
    /// The values the selection lists write to the motor description. No file of the program gives
    /// them: they are the values the motor descriptions use (the MDXF import in SelleVik, the motor
    /// commissioning strategies for the sensors); the fifth sensor stands for "no sensor".
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.8.1.0")]
    internal sealed partial class SelectionListLXDValues : global::System.Configuration.ApplicationSettingsBase {

        private static SelectionListLXDValues defaultInstance = ((SelectionListLXDValues)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new SelectionListLXDValues())));

        public static SelectionListLXDValues Default {
            get { return defaultInstance; }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Servo-SM")]
        public string CommonData_MotorType1 {
            get { return ((string)(this["CommonData_MotorType1"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Servo-ASM")]
        public string CommonData_MotorType2 {
            get { return ((string)(this["CommonData_MotorType2"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("ASM")]
        public string CommonData_MotorType3 {
            get { return ((string)(this["CommonData_MotorType3"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Y")]
        public string CommonData_InsulationClass1 {
            get { return ((string)(this["CommonData_InsulationClass1"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("A")]
        public string CommonData_InsulationClass2 {
            get { return ((string)(this["CommonData_InsulationClass2"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("E")]
        public string CommonData_InsulationClass3 {
            get { return ((string)(this["CommonData_InsulationClass3"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("B")]
        public string CommonData_InsulationClass4 {
            get { return ((string)(this["CommonData_InsulationClass4"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("F")]
        public string CommonData_InsulationClass5 {
            get { return ((string)(this["CommonData_InsulationClass5"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("H")]
        public string CommonData_InsulationClass6 {
            get { return ((string)(this["CommonData_InsulationClass6"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("C")]
        public string CommonData_InsulationClass7 {
            get { return ((string)(this["CommonData_InsulationClass7"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Stern")]
        public string EquivalentCircuit_Circuit1 {
            get { return ((string)(this["EquivalentCircuit_Circuit1"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Dreieck")]
        public string EquivalentCircuit_Circuit2 {
            get { return ((string)(this["EquivalentCircuit_Circuit2"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("KTY83-110")]
        public string MotorTemperatureMonitoring_TemperatureSensorType1 {
            get { return ((string)(this["MotorTemperatureMonitoring_TemperatureSensorType1"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("KTY83+2xPTC")]
        public string MotorTemperatureMonitoring_TemperatureSensorType2 {
            get { return ((string)(this["MotorTemperatureMonitoring_TemperatureSensorType2"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("PT1000")]
        public string MotorTemperatureMonitoring_TemperatureSensorType3 {
            get { return ((string)(this["MotorTemperatureMonitoring_TemperatureSensorType3"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("PT1000+2xPTC")]
        public string MotorTemperatureMonitoring_TemperatureSensorType4 {
            get { return ((string)(this["MotorTemperatureMonitoring_TemperatureSensorType4"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Ohne Sensor")]
        public string MotorTemperatureMonitoring_TemperatureSensorType5 {
            get { return ((string)(this["MotorTemperatureMonitoring_TemperatureSensorType5"])); }
        }
    }
}
