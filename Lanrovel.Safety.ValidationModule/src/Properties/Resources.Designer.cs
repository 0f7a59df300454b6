namespace Lanrovel.Safety.ValidationModule.Properties {
    using System;
    
    /// <summary>
    ///   The strongly typed resources of this part (Resources.resx).
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Lanrovel.Safety.ValidationModule.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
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
        
        /// <summary>
        ///   Looks up a localized string similar to "The installation of the safety parameter editor is invalid.".
        /// </summary>
        internal static string InstallationInvalid {
            get {
                return ResourceManager.GetString("InstallationInvalid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to "The safety parameters cannot be shown.".
        /// </summary>
        internal static string ParametersCannotBeShown {
            get {
                return ResourceManager.GetString("ParametersCannotBeShown", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to "Please install the safety parameter editor again.".
        /// </summary>
        internal static string Reinstall {
            get {
                return ResourceManager.GetString("Reinstall", resourceCulture);
            }
        }
    }
}
