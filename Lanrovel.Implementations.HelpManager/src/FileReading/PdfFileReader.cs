namespace Lanrovel.Implementations.HelpManager.FileReading
{
    /// <summary>
    /// Finds the manuals (.pdf) of devices, device libraries, technology applications, software
    /// products and common modules, where the help is given as PDF.
    /// </summary>
    internal sealed class PdfFileReader : HelpFileReader
    {
        private PdfFileReader() : base("*.pdf")
        {
        }

        public static PdfFileReader Instance { get; } = new PdfFileReader();

        public string GetPDFFileByEncodedType(string encodedType)
        {
            return this.FindByPrefix("EncodedType", encodedType);
        }

        public string GetPDFFileByDeviceLib(string encodedType)
        {
            return this.FindByPrefix("DeviceLib", encodedType);
        }

        public string GetPDFFileByTechApplicationId(string techApplicationId)
        {
            return this.FindByName("TechApplication", techApplicationId);
        }

        public string GetPDFFileBySoftwareProduct(string productName)
        {
            return this.FindByName("SoftwareProduct", productName);
        }

        public string GetPDFFileByCommonModule(string moduleName)
        {
            return this.FindByName("CommonModule", moduleName);
        }
    }
}
