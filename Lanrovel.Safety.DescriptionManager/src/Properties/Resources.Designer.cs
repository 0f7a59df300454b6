namespace Lanrovel.Safety.DescriptionManager.Properties {
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse, zum Nachschlagen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    // Diese Klasse wurde von der StronglyTypedResourceBuilder automatisch generiert
    // -Klasse über ein Tool wie ResGen oder Visual Studio automatisch generiert.
    // Um Änderungen hinzuzufügen oder zu entfernen, bearbeiten Sie die ResX-Datei und führen Sie dann ResGen
    // mit der /str-Option erneut aus, oder Sie erstellen Ihr VS-Projekt neu.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Lanrovel.Safety.DescriptionManager.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Ermittelt eine lokalisierte Zeichenfolge, die Description file could not be read or has been falsified ähnelt.
        /// </summary>
        internal static string DescriptionFalsified {
            get {
                return ResourceManager.GetString("DescriptionFalsified", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ermittelt eine lokalisierte Zeichenfolge, die Description file is incomplete ähnelt.
        /// </summary>
        internal static string DescriptionIncomplete {
            get {
                return ResourceManager.GetString("DescriptionIncomplete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ermittelt eine lokalisierte Zeichenfolge, die Image &apos;{0}&apos; could not be verified ähnelt.
        /// </summary>
        internal static string ImageFalsified {
            get {
                return ResourceManager.GetString("ImageFalsified", resourceCulture);
            }
        }
    }
}
