/*
 * Finds compiled help files through one shared instance whose base class is built with the pattern
 * "*.chm". Each method passes a fixed category name and the caller's key to a base-class lookup:
 * FindByPrefix for encoded types and device libraries, FindByName for technology applications,
 * software products and common modules. It returns whatever string that lookup gives.
 */
namespace Lanrovel.Implementations.HelpManager.FileReading
{
    /// <summary>
    /// Finds the compiled help (.chm) files of devices, device libraries, technology applications,
    /// software products and common modules.
    /// </summary>
    internal sealed class ChmFileReader : HelpFileReader
    {
        private ChmFileReader() : base("*.chm")
        {
        }

        /// <summary>
        /// Built once when the type initialises; the constructor is private, so every caller shares
        /// this object.
        /// </summary>
        public static ChmFileReader Instance { get; } = new ChmFileReader();

        public string GetHelpFileByEncodedType(string encodedType)
        {
            return this.FindByPrefix("EncodedType", encodedType);
        }

        public string GetHelpFileByDeviceLib(string encodedType)
        {
            return this.FindByPrefix("DeviceLib", encodedType);
        }

        public string GetHelpFileByTechApplicationId(string techApplicationId)
        {
            return this.FindByName("TechApplication", techApplicationId);
        }

        public string GetHelpFileNameBySoftwareProduct(string productName)
        {
            return this.FindByName("SoftwareProduct", productName);
        }

        public string GetHelpFileNameByCommonModule(string moduleName)
        {
            return this.FindByName("CommonModule", moduleName);
        }
    }
}
