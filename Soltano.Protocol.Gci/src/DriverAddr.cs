namespace Soltano.Protocol.Gci
{
    /// <summary>
    /// Device parameter codes the protocol reads itself.
    /// </summary>
    public static class DriverAddr
    {
        /// <summary>
        /// Code 200: the device's software version.
        /// </summary>
        public const ushort C200_SWVERS = 200;
    }
}
