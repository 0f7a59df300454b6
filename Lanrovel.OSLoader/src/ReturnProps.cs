namespace Lanrovel.OSLoader
{
    /// <summary>
    /// Properties returned for a device.
    /// </summary>
    internal enum ReturnProps
    {
        /// <summary>
        /// Names carry a C prefix; CNoProp is the zero value.
        /// </summary>
        CNoProp = 0,
        CInUse = 1,
        CNotSuppliedFromDevice = 2,
        CNonLanrovelDevice = 3,
        CEePromNotReadable = 4,
    }
}
