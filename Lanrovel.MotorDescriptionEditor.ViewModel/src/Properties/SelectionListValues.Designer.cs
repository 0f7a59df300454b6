namespace Lanrovel.MotorDescriptionEditor.Properties
{
    /// <summary>The entries of the editor's selection lists, as shown.</summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class SelectionListValues {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Lanrovel.MotorDescriptionEditor.Properties.SelectionListValues", typeof(SelectionListValues).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static string CommonData_MotorType1 {
            get { return ResourceManager.GetString("CommonData_MotorType1", resourceCulture); }
        }

        internal static string CommonData_MotorType2 {
            get { return ResourceManager.GetString("CommonData_MotorType2", resourceCulture); }
        }

        internal static string CommonData_MotorType3 {
            get { return ResourceManager.GetString("CommonData_MotorType3", resourceCulture); }
        }

        internal static string CommonData_InsulationClass1 {
            get { return ResourceManager.GetString("CommonData_InsulationClass1", resourceCulture); }
        }

        internal static string CommonData_InsulationClass2 {
            get { return ResourceManager.GetString("CommonData_InsulationClass2", resourceCulture); }
        }

        internal static string CommonData_InsulationClass3 {
            get { return ResourceManager.GetString("CommonData_InsulationClass3", resourceCulture); }
        }

        internal static string CommonData_InsulationClass4 {
            get { return ResourceManager.GetString("CommonData_InsulationClass4", resourceCulture); }
        }

        internal static string CommonData_InsulationClass5 {
            get { return ResourceManager.GetString("CommonData_InsulationClass5", resourceCulture); }
        }

        internal static string CommonData_InsulationClass6 {
            get { return ResourceManager.GetString("CommonData_InsulationClass6", resourceCulture); }
        }

        internal static string CommonData_InsulationClass7 {
            get { return ResourceManager.GetString("CommonData_InsulationClass7", resourceCulture); }
        }

        internal static string EquivalentCircuit_Circuit1 {
            get { return ResourceManager.GetString("EquivalentCircuit_Circuit1", resourceCulture); }
        }

        internal static string EquivalentCircuit_Circuit2 {
            get { return ResourceManager.GetString("EquivalentCircuit_Circuit2", resourceCulture); }
        }

        internal static string MotorTemperatureMonitoring_TemperatureSensorType1 {
            get { return ResourceManager.GetString("MotorTemperatureMonitoring_TemperatureSensorType1", resourceCulture); }
        }

        internal static string MotorTemperatureMonitoring_TemperatureSensorType2 {
            get { return ResourceManager.GetString("MotorTemperatureMonitoring_TemperatureSensorType2", resourceCulture); }
        }

        internal static string MotorTemperatureMonitoring_TemperatureSensorType3 {
            get { return ResourceManager.GetString("MotorTemperatureMonitoring_TemperatureSensorType3", resourceCulture); }
        }

        internal static string MotorTemperatureMonitoring_TemperatureSensorType4 {
            get { return ResourceManager.GetString("MotorTemperatureMonitoring_TemperatureSensorType4", resourceCulture); }
        }

        internal static string MotorTemperatureMonitoring_TemperatureSensorType5 {
            get { return ResourceManager.GetString("MotorTemperatureMonitoring_TemperatureSensorType5", resourceCulture); }
        }
    }
}
