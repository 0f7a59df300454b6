namespace Lanrovel.ApplicationLoader
{
    /// <summary>
    /// The command line as the batch handler reads it: whether it holds a run, else the code to end with, and the
    /// option (BATCH or ETHERNET) with its arguments.
    /// </summary>
    internal class BatchLineParserResult
    {
        public bool Result { get; set; }

        public int ResultValue { get; set; }

        public string Tag { get; set; }

        public string CmdFile { get; set; }

        public string LogFile { get; set; }

        public string Connection { get; set; }

        public string DataFile { get; set; }

        public string LoaderPassword { get; set; }
    }
}
