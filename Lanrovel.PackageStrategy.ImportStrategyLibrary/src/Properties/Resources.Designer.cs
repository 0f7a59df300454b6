// Written for the build: the strongly typed resources of this part, which were missing.
namespace Lanrovel.PackageStrategy.ImportStrategyLibrary.Properties {
    internal class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources() {
        }

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Lanrovel.PackageStrategy.ImportStrategyLibrary.Properties.Resources", typeof(Resources).Assembly);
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

        internal static string ApplicationDescriptionImportText {
            get {
                return ResourceManager.GetString("ApplicationDescriptionImportText", resourceCulture);
            }
        }

        internal static string ApplicationDescriptionNotValid {
            get {
                return ResourceManager.GetString("ApplicationDescriptionNotValid", resourceCulture);
            }
        }

        internal static string ApplicationDescriptionSelectText {
            get {
                return ResourceManager.GetString("ApplicationDescriptionSelectText", resourceCulture);
            }
        }

        internal static string ApplicationTemplateImportText {
            get {
                return ResourceManager.GetString("ApplicationTemplateImportText", resourceCulture);
            }
        }

        internal static string ApplicationTemplateSelectText {
            get {
                return ResourceManager.GetString("ApplicationTemplateSelectText", resourceCulture);
            }
        }

        internal static string DeviceDescriptionImportText {
            get {
                return ResourceManager.GetString("DeviceDescriptionImportText", resourceCulture);
            }
        }

        internal static string DeviceDescriptionNotValid {
            get {
                return ResourceManager.GetString("DeviceDescriptionNotValid", resourceCulture);
            }
        }

        internal static string DeviceDescriptionSelectText {
            get {
                return ResourceManager.GetString("DeviceDescriptionSelectText", resourceCulture);
            }
        }

        internal static string EasyUiDesignerImportTemplatesSelectText {
            get {
                return ResourceManager.GetString("EasyUiDesignerImportTemplatesSelectText", resourceCulture);
            }
        }

        internal static string EasyUiDesignerImportTemplatesText {
            get {
                return ResourceManager.GetString("EasyUiDesignerImportTemplatesText", resourceCulture);
            }
        }

        internal static string EncoderDescriptionImportText {
            get {
                return ResourceManager.GetString("EncoderDescriptionImportText", resourceCulture);
            }
        }

        internal static string EncoderDescriptionNotValid {
            get {
                return ResourceManager.GetString("EncoderDescriptionNotValid", resourceCulture);
            }
        }

        internal static string EncoderDescriptionSelectText {
            get {
                return ResourceManager.GetString("EncoderDescriptionSelectText", resourceCulture);
            }
        }

        internal static string ErrorApplicationTemplateFormat {
            get {
                return ResourceManager.GetString("ErrorApplicationTemplateFormat", resourceCulture);
            }
        }

        internal static string ErrorHintsImportText {
            get {
                return ResourceManager.GetString("ErrorHintsImportText", resourceCulture);
            }
        }

        internal static string ErrorHintsSelectText {
            get {
                return ResourceManager.GetString("ErrorHintsSelectText", resourceCulture);
            }
        }

        internal static string ErrorPlcDesignerTemplateFileNotExists {
            get {
                return ResourceManager.GetString("ErrorPlcDesignerTemplateFileNotExists", resourceCulture);
            }
        }

        internal static string ErrorPlcDesignerTemplateFormat {
            get {
                return ResourceManager.GetString("ErrorPlcDesignerTemplateFormat", resourceCulture);
            }
        }

        internal static string ErrorWhileConvertingPDB2LXD {
            get {
                return ResourceManager.GetString("ErrorWhileConvertingPDB2LXD", resourceCulture);
            }
        }

        internal static string ErrorWhileCreatingTemporaryLDP {
            get {
                return ResourceManager.GetString("ErrorWhileCreatingTemporaryLDP", resourceCulture);
            }
        }

        internal static string ErrorWhileCreatingTemporaryLPK {
            get {
                return ResourceManager.GetString("ErrorWhileCreatingTemporaryLPK", resourceCulture);
            }
        }

        internal static string ErrorWhileSearchingBaseDeviceDescription {
            get {
                return ResourceManager.GetString("ErrorWhileSearchingBaseDeviceDescription", resourceCulture);
            }
        }

        internal static string ErrorsOccuredDuringMdxfImportCheckLogFile {
            get {
                return ResourceManager.GetString("ErrorsOccuredDuringMdxfImportCheckLogFile", resourceCulture);
            }
        }

        internal static string FileIsNotSupported {
            get {
                return ResourceManager.GetString("FileIsNotSupported", resourceCulture);
            }
        }

        internal static string FirmwareDescriptionMissing {
            get {
                return ResourceManager.GetString("FirmwareDescriptionMissing", resourceCulture);
            }
        }

        internal static string FirmwareImportText {
            get {
                return ResourceManager.GetString("FirmwareImportText", resourceCulture);
            }
        }

        internal static string FirmwareReadDescriptionFailed {
            get {
                return ResourceManager.GetString("FirmwareReadDescriptionFailed", resourceCulture);
            }
        }

        internal static string FirmwareSelectText {
            get {
                return ResourceManager.GetString("FirmwareSelectText", resourceCulture);
            }
        }

        internal static string LibrariesFileNotValid {
            get {
                return ResourceManager.GetString("LibrariesFileNotValid", resourceCulture);
            }
        }

        internal static string LibrariesImportText {
            get {
                return ResourceManager.GetString("LibrariesImportText", resourceCulture);
            }
        }

        internal static string LibrariesInfoFileNotExists {
            get {
                return ResourceManager.GetString("LibrariesInfoFileNotExists", resourceCulture);
            }
        }

        internal static string LibrariesInfoFileNotValid {
            get {
                return ResourceManager.GetString("LibrariesInfoFileNotValid", resourceCulture);
            }
        }

        internal static string LibrariesSelectText {
            get {
                return ResourceManager.GetString("LibrariesSelectText", resourceCulture);
            }
        }

        internal static string MissingBaseDeviceDescriptionText {
            get {
                return ResourceManager.GetString("MissingBaseDeviceDescriptionText", resourceCulture);
            }
        }

        internal static string MotorDataExchangeFilesImportText {
            get {
                return ResourceManager.GetString("MotorDataExchangeFilesImportText", resourceCulture);
            }
        }

        internal static string MotorDescriptionImportText {
            get {
                return ResourceManager.GetString("MotorDescriptionImportText", resourceCulture);
            }
        }

        internal static string MotorDescriptionNotValid {
            get {
                return ResourceManager.GetString("MotorDescriptionNotValid", resourceCulture);
            }
        }

        internal static string MotorDescriptionSelectText {
            get {
                return ResourceManager.GetString("MotorDescriptionSelectText", resourceCulture);
            }
        }

        internal static string OnlineHelpDirectoryStructureInvalid {
            get {
                return ResourceManager.GetString("OnlineHelpDirectoryStructureInvalid", resourceCulture);
            }
        }

        internal static string OnlineHelpImportText {
            get {
                return ResourceManager.GetString("OnlineHelpImportText", resourceCulture);
            }
        }

        internal static string OnlineHelpInvalidPackageId {
            get {
                return ResourceManager.GetString("OnlineHelpInvalidPackageId", resourceCulture);
            }
        }

        internal static string OnlineHelpRevisionFileNotValid {
            get {
                return ResourceManager.GetString("OnlineHelpRevisionFileNotValid", resourceCulture);
            }
        }

        internal static string OnlineHelpSelectText {
            get {
                return ResourceManager.GetString("OnlineHelpSelectText", resourceCulture);
            }
        }

        internal static string PDBImportText {
            get {
                return ResourceManager.GetString("PDBImportText", resourceCulture);
            }
        }

        internal static string PDBNotAcceptedText {
            get {
                return ResourceManager.GetString("PDBNotAcceptedText", resourceCulture);
            }
        }

        internal static string PDBSelectText {
            get {
                return ResourceManager.GetString("PDBSelectText", resourceCulture);
            }
        }

        internal static string PackageAttributesImportText {
            get {
                return ResourceManager.GetString("PackageAttributesImportText", resourceCulture);
            }
        }

        internal static string PackageAttributesSelectText {
            get {
                return ResourceManager.GetString("PackageAttributesSelectText", resourceCulture);
            }
        }

        internal static string ParameterHintsFileNotSupported {
            get {
                return ResourceManager.GetString("ParameterHintsFileNotSupported", resourceCulture);
            }
        }

        internal static string ParameterHintsImportText {
            get {
                return ResourceManager.GetString("ParameterHintsImportText", resourceCulture);
            }
        }

        internal static string ParameterHintsSelectText {
            get {
                return ResourceManager.GetString("ParameterHintsSelectText", resourceCulture);
            }
        }

        internal static string ParsingPDBFailed {
            get {
                return ResourceManager.GetString("ParsingPDBFailed", resourceCulture);
            }
        }

        internal static string PlcDesignerTemplateImportText {
            get {
                return ResourceManager.GetString("PlcDesignerTemplateImportText", resourceCulture);
            }
        }

        internal static string PlcDesignerTemplateSelectText {
            get {
                return ResourceManager.GetString("PlcDesignerTemplateSelectText", resourceCulture);
            }
        }
        internal static string PackageRestrictionNotInitialized {
            get {
                return ResourceManager.GetString("PackageRestrictionNotInitialized", resourceCulture);
            }
        }

        internal static string PackageRestrictionsFileNotValid {
            get {
                return ResourceManager.GetString("PackageRestrictionsFileNotValid", resourceCulture);
            }
        }
    }
}
