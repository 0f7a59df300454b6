namespace Soltano.Protocol.Gci
{
	/// <summary>
	/// Constants used by the GCI protocol
	/// </summary>
	public static class GciConstants
	{
		public const int None = 0;			// Just a invalid value

		public const int CGciStructSize = 28;	// Size of the GCI Structure in bytes

		public const int CGciHeaderSize = 8;		// Size of the the GCI header structure

		public const int CMaxStringSize = 256;	// Maximum size of GCI String

		/// <summary>
		/// Segment size that can be used before the device has reported its own.
		/// </summary>
		public const int CSafeDefaultSegmSize = 256;  // Minimum secure segment size

		public const int CTidDoNotCare = -1;	// Tid, Calling party does not care what current tid is used

		// block
		// Read
		public const int CGciIndex = 0x2189;	// used as index part of GCI Block Parameter
		/// <summary>
		/// A full block of 128 indexes therefore carries 128 * 8 = 1024 data bytes.
		/// </summary>
		public const int CBytesPerIndexInBlock = 8; //  Number of data  bytes per block parameter index
		/// <summary>
		/// Block sizes must stay between the minimum and maximum index counts below.
		/// </summary>
		public const int CMinIndixesPerBlock = 16;   // Minimum number of indixes per block supported by protocol
		public const int CMaxIndixesPerBlock = 128;  // Maximum number of indixes per block supported by protocol

		// Positions of the header fields in a telegram (see GciFrame).
		public const int ByteOfGmt = 0;
		public const int ByteOfGsv = 1;
		public const int ByteOfGmq = 2;
		public const int ByteOfTid = 3;
		public const int ByteOfAlen = 4;

		/// <summary>
		/// A response frame holds at least the whole GCI structure.
		/// </summary>
		public const uint CGciOverHead = CGciStructSize;
		public const uint CGciIndexPlusSdiDataIdSize = CBytesPerIndexInBlock;
		public const uint CMaxIndicesPerBlock = CMaxIndixesPerBlock;

		/// <summary>
		/// A response to any transaction id is accepted.
		/// </summary>
		public const int CParNoTid = CTidDoNotCare;

		/// <summary>
		/// The index of the application GCI channel: a written value is sent as a raw request, and
		/// its response is read back; it is no device parameter index.
		/// </summary>
		public const ushort CParReadWriteIndAgci = 0xFFFF;

		/// <summary>
		/// The device's answer to a service it does not support.
		/// </summary>
		public const uint CRonlyUnsupportedSvc = GciErr.InvalidService;

		/// <summary>
		/// Message type: GciFrame sends requests as 1.
		/// </summary>
		public enum Gmt : byte
		{
			Request = 1,
			Response = 2,
		}

		/// <summary>
		/// Message qualifier bits of a response; bit 6 (0x40) flags an error (see CheckRespErr).
		/// </summary>
		[System.Flags]
		public enum Gmq : byte
		{
			ResponsePositive = 0x80,
		}
	}
}
