namespace Lanrovel.Setup.Frame.Gui.Content.Selection.Controls {
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    // Diese Klasse wurde von der StronglyTypedResourceBuilder automatisch generiert
    // -Klasse über ein Tool wie ResGen oder Visual Studio automatisch generiert.
    // Um Änderungen hinzuzufügen oder zu entfernen, bearbeiten Sie die .ResX-Datei und führen Sie dann ResGen
    // mit der /str-Option erneut aus, oder erstellen Sie Ihr VS-Projekt neu.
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
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Lanrovel.Setup.Frame.Gui.Content.Selection.Controls.TextData", typeof(TextData).Assembly);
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

        public static string FeatureStateTypeAbsent {
            get {
                return ResourceManager.GetString("FeatureStateTypeAbsent", resourceCulture);
            }
        }
        
        public static string FeatureStateTypeAdvertised {
            get {
                return ResourceManager.GetString("FeatureStateTypeAdvertised", resourceCulture);
            }
        }
        
        public static string FeatureStateTypeLocal {
            get {
                return ResourceManager.GetString("FeatureStateTypeLocal", resourceCulture);
            }
        }
        
        public static string FeatureStateTypeSource {
            get {
                return ResourceManager.GetString("FeatureStateTypeSource", resourceCulture);
            }
        }
        
        public static string FeatureStateTypeUnknown {
            get {
                return ResourceManager.GetString("FeatureStateTypeUnknown", resourceCulture);
            }
        }
        
        public static string HeaderAction {
            get {
                return ResourceManager.GetString("HeaderAction", resourceCulture);
            }
        }

        public static string LabelIsInstalled {
            get {
                return ResourceManager.GetString("LabelIsInstalled", resourceCulture);
            }
        }

        public static string LabelNotInstalled {
            get {
                return ResourceManager.GetString("LabelNotInstalled", resourceCulture);
            }
        }

        public static string LabelNotRemoveable {
            get {
                return ResourceManager.GetString("LabelNotRemoveable", resourceCulture);
            }
        }

        public static string LabelRepair {
            get {
                return ResourceManager.GetString("LabelRepair", resourceCulture);
            }
        }
        
        public static string PackageStateTypeCached {
            get {
                return ResourceManager.GetString("PackageStateTypeCached", resourceCulture);
            }
        }
        
        public static string PackageStateTypeInstalled {
            get {
                return ResourceManager.GetString("PackageStateTypeInstalled", resourceCulture);
            }
        }
        
        public static string PackageStateTypeNewerVersionInstalled {
            get {
                return ResourceManager.GetString("PackageStateTypeNewerVersionInstalled", resourceCulture);
            }
        }
        
        public static string PackageStateTypeNotInstalled {
            get {
                return ResourceManager.GetString("PackageStateTypeNotInstalled", resourceCulture);
            }
        }
        
        public static string PackageStateTypeOlderVersionInstalled {
            get {
                return ResourceManager.GetString("PackageStateTypeOlderVersionInstalled", resourceCulture);
            }
        }
        
        public static string PackageStateTypeSuperseeded {
            get {
                return ResourceManager.GetString("PackageStateTypeSuperseeded", resourceCulture);
            }
        }
        
        public static string PackageStateTypeUndefined {
            get {
                return ResourceManager.GetString("PackageStateTypeUndefined", resourceCulture);
            }
        }
        
        public static string RequestStateTypeAbsent {
            get {
                return ResourceManager.GetString("RequestStateTypeAbsent", resourceCulture);
            }
        }

        public static string RequestStateTypeCache {
            get {
                return ResourceManager.GetString("RequestStateTypeCache", resourceCulture);
            }
        }

        public static string RequestStateTypeForceAbsent {
            get {
                return ResourceManager.GetString("RequestStateTypeForceAbsent", resourceCulture);
            }
        }
        
        public static string RequestStateTypeNone {
            get {
                return ResourceManager.GetString("RequestStateTypeNone", resourceCulture);
            }
        }

        public static string RequestStateTypePresent {
            get {
                return ResourceManager.GetString("RequestStateTypePresent", resourceCulture);
            }
        }

        public static string RequestStateTypeRepair {
            get {
                return ResourceManager.GetString("RequestStateTypeRepair", resourceCulture);
            }
        }
        
        public static string Title {
            get {
                return ResourceManager.GetString("Title", resourceCulture);
            }
        }
        
        public static string TooltipFeatureState {
            get {
                return ResourceManager.GetString("TooltipFeatureState", resourceCulture);
            }
        }
        
        public static string TooltipPackageStateTypeCached {
            get {
                return ResourceManager.GetString("TooltipPackageStateTypeCached", resourceCulture);
            }
        }
        
        public static string TooltipPackageStateTypeInstalled {
            get {
                return ResourceManager.GetString("TooltipPackageStateTypeInstalled", resourceCulture);
            }
        }
        
        public static string TooltipPackageStateTypeNewerVersionInstalled {
            get {
                return ResourceManager.GetString("TooltipPackageStateTypeNewerVersionInstalled", resourceCulture);
            }
        }
        
        public static string TooltipPackageStateTypeNotInstalled {
            get {
                return ResourceManager.GetString("TooltipPackageStateTypeNotInstalled", resourceCulture);
            }
        }
        
        public static string TooltipPackageStateTypeOlderVersionInstalled {
            get {
                return ResourceManager.GetString("TooltipPackageStateTypeOlderVersionInstalled", resourceCulture);
            }
        }
        
        public static string TooltipPackageStateTypeSuperseeded {
            get {
                return ResourceManager.GetString("TooltipPackageStateTypeSuperseeded", resourceCulture);
            }
        }
        
        public static string TooltipPackageStateTypeUndefined {
            get {
                return ResourceManager.GetString("TooltipPackageStateTypeUndefined", resourceCulture);
            }
        }
    }
}
