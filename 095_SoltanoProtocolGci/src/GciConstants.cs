namespace Soltano.Protocol.Gci
{
	/// <summary>
	/// Constants used by the GCI protocol
	/// </summary>
	public enum GciConstants
	{
		None = 0,			// Just a invalid value

		CGciStructSize = 28,	// Size of the GCI Structure in bytes

		CGciHeaderSize = 8,		// Size of the the GCI header structure

		CMaxStringSize = 256,	// Maximum size of GCI String

		/// <summary>
		/// Segment size that can be used before the device has reported its own.
		/// </summary>
		CSafeDefaultSegmSize = 256,  // Minimum secure segment size

		CTidDoNotCare = -1,	// Tid, Calling party does not care what current tid is used

		// block
		// Read
		CGciIndex = 0x2189,	// used as index part of GCI Block Parameter
		/// <summary>
		/// A full block of 128 indexes therefore carries 128 * 8 = 1024 data bytes.
		/// </summary>
		CBytesPerIndexInBlock = 8, //  Number of data  bytes per block parameter index
		/// <summary>
		/// Block sizes must stay between the minimum and maximum index counts below.
		/// </summary>
		CMinIndixesPerBlock = 16,   // Minimum number of indixes per block supported by protocol
		CMaxIndixesPerBlock = 128,  // Maximum number of indixes per block supported by protocol

	}
}
