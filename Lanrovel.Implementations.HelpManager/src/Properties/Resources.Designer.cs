namespace Lanrovel.Implementations.HelpManager.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        internal Resources() {
        }
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Lanrovel.Implementations.HelpManager.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        internal static global::System.Globalization.CultureInfo Culture { get; set; }
        
        internal static string NoHelpFilesInstalledCaption {
            get {
                return ResourceManager.GetString("NoHelpFilesInstalledCaption", Culture);
            }
        }
        
        internal static string NoHelpFilesInstalledText {
            get {
                return ResourceManager.GetString("NoHelpFilesInstalledText", Culture);
            }
        }
        
        internal static string RestartNavigatorAfterInstallingPackages {
            get {
                return ResourceManager.GetString("RestartNavigatorAfterInstallingPackages", Culture);
            }
        }
    }
}
