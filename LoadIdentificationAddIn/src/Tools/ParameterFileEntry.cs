namespace LoadIdentificationAddIn.Tools
{
    /// <summary>
    /// The head of one parameter record of a parameter file, as ParameterFileManipulator reads it:
    /// the record's data length in bytes and its parameter index.
    /// </summary>
    internal class ParameterFileEntry
    {
        public int DataLength { get; set; }

        public int Index { get; set; }
    }
}
