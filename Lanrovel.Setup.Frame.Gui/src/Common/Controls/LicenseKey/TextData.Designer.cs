namespace Lanrovel.Setup.Frame.Gui.Common.Controls.LicenseKey {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class TextData {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal TextData() {
        }
        
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Lanrovel.Setup.Frame.Gui.Common.Controls.LicenseKey.TextData", typeof(TextData).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        public static string HeaderInvalidLicense {
            get {
                return ResourceManager.GetString("HeaderInvalidLicense", resourceCulture);
            }
        }

        public static string HeaderIsHidden {
            get {
                return ResourceManager.GetString("HeaderIsHidden", resourceCulture);
            }
        }

        public static string HeaderNoLic {
            get {
                return ResourceManager.GetString("HeaderNoLic", resourceCulture);
            }
        }
    }
}
