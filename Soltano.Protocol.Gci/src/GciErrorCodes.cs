namespace Soltano.Protocol.Gci
{
    /// <summary>
    /// The errors the GCI protocol reports while receiving responses and for its client channel.
    /// </summary>
    public static class GciErrorCodes
    {
        public const uint GcierrServFunFailed = GciErr.CommonErr;
        public const uint GcierrResUnknownGmt = GciErr.GmtWrong;
        public const uint GcierrResUnknownGsv = GciErr.GsvWrong;
        public const uint GcierrResNegative = GciErr.GmqWrong;
        public const uint GcierrResTid = GciErr.TidWrong;
        public const uint GcierrIllegalService = GciErr.InvalidService;
        public const uint GcierrValueOutOfRange = GciErr.SvrRqstUnknown;
        public const uint GcierrNoDt = GciErr.SvrRqstUnknown;
        public const uint GcierrNoApplGciConnection = GciErr.GciNonParamErrMask | 0x34;
    }
}
