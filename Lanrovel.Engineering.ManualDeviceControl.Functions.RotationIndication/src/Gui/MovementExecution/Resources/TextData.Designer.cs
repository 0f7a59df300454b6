namespace Lanrovel.Engineering.ManualDeviceControl.Functions.RotationIndication.Gui.MovementExecution.Resources {
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    // Diese Klasse wurde von der StronglyTypedResourceBuilder automatisch generiert
    // -Klasse über ein Tool wie ResGen oder Visual Studio automatisch generiert.
    // Um Änderungen hinzuzufügen oder zu entfernen, bearbeiten Sie die .ResX-Datei und führen Sie dann ResGen
    // mit der /str-Option erneut aus, oder Sie erstellen Ihr VS-Projekt neu.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class TextData {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal TextData() {
        }
        
        /// <summary>
        ///   Gibt die zwischengespeicherte ResourceManager-Instanz zurück, die von dieser Klasse verwendet wird.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Lanrovel.Engineering.ManualDeviceControl.Functions.RotationIndication.Gui.MovementExecution.Resources.TextData", typeof(TextData).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Überschreibt die CurrentUICulture-Eigenschaft des aktuellen Threads für alle
        ///   Ressourcenzuordnungen, für die diese stark typisierte Ressourcenklasse verwendet wird.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string ButtonEnableInverter {
            get {
                return ResourceManager.GetString("ButtonEnableInverter", resourceCulture);
            }
        }

        public static string ButtonInhibitInverter {
            get {
                return ResourceManager.GetString("ButtonInhibitInverter", resourceCulture);
            }
        }
        
        public static string ButtonResetError {
            get {
                return ResourceManager.GetString("ButtonResetError", resourceCulture);
            }
        }

        public static string HeaderPrecondition {
            get {
                return ResourceManager.GetString("HeaderPrecondition", resourceCulture);
            }
        }

        public static string LabelCurrentEnd {
            get {
                return ResourceManager.GetString("LabelCurrentEnd", resourceCulture);
            }
        }

        public static string LabelCurrentStart {
            get {
                return ResourceManager.GetString("LabelCurrentStart", resourceCulture);
            }
        }

        public static string LabelExit {
            get {
                return ResourceManager.GetString("LabelExit", resourceCulture);
            }
        }

        public static string LabelHalt {
            get {
                return ResourceManager.GetString("LabelHalt", resourceCulture);
            }
        }

        public static string LabelLoadingCurrent {
            get {
                return ResourceManager.GetString("LabelLoadingCurrent", resourceCulture);
            }
        }

        public static string LabelOperationTime {
            get {
                return ResourceManager.GetString("LabelOperationTime", resourceCulture);
            }
        }

        public static string LabelRunning {
            get {
                return ResourceManager.GetString("LabelRunning", resourceCulture);
            }
        }

        public static string LabelSpeed {
            get {
                return ResourceManager.GetString("LabelSpeed", resourceCulture);
            }
        }

        public static string LabelStart {
            get {
                return ResourceManager.GetString("LabelStart", resourceCulture);
            }
        }

        public static string LabelUnitTime {
            get {
                return ResourceManager.GetString("LabelUnitTime", resourceCulture);
            }
        }

        public static string PreconditionTitle {
            get {
                return ResourceManager.GetString("PreconditionTitle", resourceCulture);
            }
        }

        public static string StatusNotReadyToRun {
            get {
                return ResourceManager.GetString("StatusNotReadyToRun", resourceCulture);
            }
        }

        public static string StatusReadyToRun {
            get {
                return ResourceManager.GetString("StatusReadyToRun", resourceCulture);
            }
        }

        public static string StatusRunning {
            get {
                return ResourceManager.GetString("StatusRunning", resourceCulture);
            }
        }
    }
}
