namespace Lanrovel.Setup.Frame.Gui.Content.InstallDirectory {
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    // Diese Klasse wurde automatisch von der StronglyTypedResourceBuilder-Klasse
    // generiert. Um einen Member hinzuzufügen oder zu entfernen, bearbeiten Sie die .ResX-Datei und führen dann ResGen
    // mit der /str-Option erneut aus, oder Sie erstellen Ihr VS-Projekt neu.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Lanrovel.Setup.Frame.Gui.Content.InstallDirectory.TextData", typeof(TextData).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Überschreibt die CurrentUICulture-Eigenschaft des aktuellen Threads für alle
        ///   Ressourcenzuordnungen, die diese stark typisierte Ressourcenklasse verwenden.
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
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Find folder ähnelt.
        /// </summary>
        public static string ButtonFindFolder {
            get {
                return ResourceManager.GetString("ButtonFindFolder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Required diskspace for full installation ähnelt.
        /// </summary>
        public static string HeaderDiskSpace {
            get {
                return ResourceManager.GetString("HeaderDiskSpace", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Installation Path ähnelt.
        /// </summary>
        public static string HeaderInstallationPath {
            get {
                return ResourceManager.GetString("HeaderInstallationPath", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Required: {0} MB, Available: {1} MB ähnelt.
        /// </summary>
        public static string MessageDiskSpaceUsage {
            get {
                return ResourceManager.GetString("MessageDiskSpaceUsage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die This path string is not valid ähnelt.
        /// </summary>
        public static string ValidationErrorEmptyPath {
            get {
                return ResourceManager.GetString("ValidationErrorEmptyPath", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die The folder is not empty ähnelt.
        /// </summary>
        public static string ValidationErrorFolderNotEmpty {
            get {
                return ResourceManager.GetString("ValidationErrorFolderNotEmpty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die This path string contains invalid characters ähnelt.
        /// </summary>
        public static string ValidationErrorInvalidChars {
            get {
                return ResourceManager.GetString("ValidationErrorInvalidChars", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Path should be absolute ähnelt.
        /// </summary>
        public static string ValidationErrorNotRooted {
            get {
                return ResourceManager.GetString("ValidationErrorNotRooted", resourceCulture);
            }
        }
    }
}
