namespace Soltano.Protocol.Gci
{
    /// <summary>
    /// The errors the GCI service reports while building requests and checking responses.
    /// </summary>
    public static class GciError
    {
        public const uint RqstRespLength = GciErr.DataSize;
        public const uint RespMismatchIndex = GciErr.ParInvalidIndex;
        public const uint RespMismatchSubIndex = GciErr.ParInvalidSubIndex;
        public const uint ParReadInvalidSize = GciErr.ParInvalidSize;
        public const uint ParReadVaruUnsupported = GciErr.ParInvalidType;

        /// <summary>
        /// The device's state word for a service it does not support.
        /// </summary>
        public const uint RqstSvcUnsupported = GciErr.InvalidService;
    }
}
