namespace Lanrovel.Implementations.ApplicationData
{
    /// <summary>
    /// A safety file an archive names (its ProjectExportList's Safety element): the file and the
    /// name it is transferred to the device under (empty: its own).
    /// </summary>
    internal class LfLSafety
    {
        public LfLSafety(string fileName, string transferName)
        {
            FileName = fileName;
            TransferName = transferName;
        }

        public string FileName { get; }

        public string TransferName { get; }
    }
}
