namespace Soltano.Protocol.Gci
{
    /// <summary>
    /// Sizes of the GCI frame and of the block service slots, and the state of a good response.
    /// </summary>
    public static class Constants
    {
        public const uint NoError = 0;

        /// <summary>
        /// The fixed part of a frame: header and the five parameter words (see GciFrame).
        /// </summary>
        public const int SizeTheoreticalGciFrame = GciConstants.CGciStructSize;

        /// <summary>
        /// Index (2), subindex, size and error flag, 4 data bytes (see GciParReadBlockRespDataSlot).
        /// </summary>
        public const int ParReadBlkRespSlotSize = 8;

        /// <summary>
        /// Index (2), subindex, size, up to 4 data bytes (see GciParWriteBlockRequDataSlot).
        /// </summary>
        public const int ParWriteBlkReqSlotSize = 8;

        /// <summary>
        /// Index (2), subindex, size and error flag (see GciParWriteBlockRespDataSlot).
        /// </summary>
        public const int ParWriteBlkRespSlotSize = 4;

        public const byte ParReadBlkRespIsErrorFlagMask = 0x80;
        public const byte ParWriteBlkRespIsErrorFlagMask = 0x80;
    }
}
