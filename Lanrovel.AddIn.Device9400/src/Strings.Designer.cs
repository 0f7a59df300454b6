namespace Lanrovel.AddIn.Device9400 {
    /// <summary>
    ///   A strongly-typed resource class for the add-in's page titles and logbook module names.
    /// </summary>
    internal class Strings {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Lanrovel.AddIn.Device9400.Strings", typeof(Strings).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static string Module {
            get {
                return ResourceManager.GetString("Module", resourceCulture);
            }
        }

        internal static string PdIdOverview {
            get {
                return ResourceManager.GetString("PdIdOverview", resourceCulture);
            }
        }

        internal static string PdIdBasicSetup {
            get {
                return ResourceManager.GetString("PdIdBasicSetup", resourceCulture);
            }
        }

        internal static string PdIdFieldbusSetup {
            get {
                return ResourceManager.GetString("PdIdFieldbusSetup", resourceCulture);
            }
        }

        internal static string PdIdProcessData1To16 {
            get {
                return ResourceManager.GetString("PdIdProcessData1To16", resourceCulture);
            }
        }

        internal static string PdIdProcessData17To32 {
            get {
                return ResourceManager.GetString("PdIdProcessData17To32", resourceCulture);
            }
        }

        internal static string PdIdMotorControl {
            get {
                return ResourceManager.GetString("PdIdMotorControl", resourceCulture);
            }
        }

        internal static string PdIdMotorParameters {
            get {
                return ResourceManager.GetString("PdIdMotorParameters", resourceCulture);
            }
        }

        internal static string PdIdBrakeControl {
            get {
                return ResourceManager.GetString("PdIdBrakeControl", resourceCulture);
            }
        }

        internal static string PdIdMechanics {
            get {
                return ResourceManager.GetString("PdIdMechanics", resourceCulture);
            }
        }

        internal static string PdIdSpeedFollower {
            get {
                return ResourceManager.GetString("PdIdSpeedFollower", resourceCulture);
            }
        }

        internal static string PdIdTorqueFollower {
            get {
                return ResourceManager.GetString("PdIdTorqueFollower", resourceCulture);
            }
        }

        internal static string PdIdPositionFollower {
            get {
                return ResourceManager.GetString("PdIdPositionFollower", resourceCulture);
            }
        }

        internal static string PdIdPositioning {
            get {
                return ResourceManager.GetString("PdIdPositioning", resourceCulture);
            }
        }

        internal static string PdIdHoming {
            get {
                return ResourceManager.GetString("PdIdHoming", resourceCulture);
            }
        }

        internal static string PdIdManualLog {
            get {
                return ResourceManager.GetString("PdIdManualLog", resourceCulture);
            }
        }

        internal static string PdIdLimiter {
            get {
                return ResourceManager.GetString("PdIdLimiter", resourceCulture);
            }
        }
    }
}
