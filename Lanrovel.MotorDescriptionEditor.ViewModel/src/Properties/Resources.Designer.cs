namespace Lanrovel.MotorDescriptionEditor.Properties
{
    /// <summary>The editor's texts.</summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Lanrovel.MotorDescriptionEditor.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static string Cancel {
            get { return ResourceManager.GetString("Cancel", resourceCulture); }
        }

        internal static string ContentError {
            get { return ResourceManager.GetString("ContentError", resourceCulture); }
        }

        internal static string CreatedAt {
            get { return ResourceManager.GetString("CreatedAt", resourceCulture); }
        }

        internal static string DescriptionVersion {
            get { return ResourceManager.GetString("DescriptionVersion", resourceCulture); }
        }

        internal static string ErrWhileCreatingPackage {
            get { return ResourceManager.GetString("ErrWhileCreatingPackage", resourceCulture); }
        }

        internal static string ErrWhileCreatingPackageMissingStrategy {
            get { return ResourceManager.GetString("ErrWhileCreatingPackageMissingStrategy", resourceCulture); }
        }

        internal static string LastModified {
            get { return ResourceManager.GetString("LastModified", resourceCulture); }
        }

        internal static string missing {
            get { return ResourceManager.GetString("missing", resourceCulture); }
        }

        internal static string NoLpkFileExistAtLocation {
            get { return ResourceManager.GetString("NoLpkFileExistAtLocation", resourceCulture); }
        }

        internal static string NoNumberError {
            get { return ResourceManager.GetString("NoNumberError", resourceCulture); }
        }

        internal static string OK {
            get { return ResourceManager.GetString("OK", resourceCulture); }
        }

        internal static string SaveIncomplete {
            get { return ResourceManager.GetString("SaveIncomplete", resourceCulture); }
        }

        internal static string SavedWithMotorDescEditor {
            get { return ResourceManager.GetString("SavedWithMotorDescEditor", resourceCulture); }
        }

        internal static string StringLengthError {
            get { return ResourceManager.GetString("StringLengthError", resourceCulture); }
        }

        internal static string WindowTitle {
            get { return ResourceManager.GetString("WindowTitle", resourceCulture); }
        }
    }
}
