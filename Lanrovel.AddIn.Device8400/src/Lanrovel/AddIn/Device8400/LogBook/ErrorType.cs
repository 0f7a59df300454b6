namespace Lanrovel.AddIn.Device8400.LogBook
{
    /// <summary>
    /// The response of an 8400 logbook entry, bits 26 to 29 of its error number.
    /// </summary>
    public enum ErrorType
    {
        NoReaction,
        PulseLock,
        Trouble,
        FastStop,
        ArretWarning,
        Warning,
        Information,
        PlcRestart,
        PlcColdstart,
        PlcStop,
        Unknown,
        Unknown1,
        Unknown2,
        Unknown3,
        Unknown4,
        Unknown5,
    }
}
