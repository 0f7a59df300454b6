namespace Lanrovel.Services.ParameterFileManager
{
    /// <summary>
    /// A file format offered when parameter sets are saved: the text shown to the user and, as its tag, the file
    /// extension (".gdc", ".csv", ...).
    /// </summary>
    public class FileFormat
    {
        public FileFormat(string displayText, object tag)
        {
            DisplayText = displayText;
            Tag = tag;
        }

        public string DisplayText { get; }

        public object Tag { get; }

        public override string ToString()
        {
            return DisplayText;
        }
    }
}
