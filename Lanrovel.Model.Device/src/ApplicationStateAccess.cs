namespace Lanrovel.Model.Device
{
    public enum ApplicationStateAccess
    {
        /// <summary>
        /// Zero is the default, so an uninitialised value means no access.
        /// </summary>
        None = 0,
        Read = 1,
        ReadOnly = Read,
        ReadWrite = 2,
        NotAvailable = None,
        // The commands' name for a state they may set.
        Yes = ReadWrite,
        NotImplemented = None,
        Implemented = ReadWrite,
        FullRangeOfFunction = ReadWrite,
    }
}
