/*
 * Holds which block read and write services a device supports, and whether it is an IDX or 64-bit
 * device. The flags are either set directly or decoded from a list of 32-bit words. Equals
 * compares all six flags, and ToString lists the flags that are set as short tags.
 */
using System;
using System.Collections.Generic;

namespace Soltano.Protocol.Gci
{
	/// <summary>
	/// Contains the supported services
	/// </summary>
	public class SupportedServices
	{
		public bool Is64BitDevice { get; }

		public bool IsIdxDevice { get; }

		public bool ParReadBlkSupported { get; set; }

		public bool ParWriteBlkSupported { get; set; }

		public bool ParReadBlkVarSupported { get; set; }

		public bool ParWriteBlkVarSupported { get; set; }

		public SupportedServices(bool parReadBlkSupported = false, bool parWriteBlkSupported = false, bool isIdxDevice = false,
			bool is64BitDevice = false, bool parReadBlkVarSupported = false, bool parWriteBlkVarSupported = false)
		{
			Is64BitDevice = is64BitDevice;
			IsIdxDevice = isIdxDevice;

			ParReadBlkSupported = parReadBlkSupported;
			ParWriteBlkSupported = parWriteBlkSupported;
			ParReadBlkVarSupported = parReadBlkVarSupported;
			ParWriteBlkVarSupported = parWriteBlkVarSupported;
		}

		/// <summary>
		/// The list needs at least four entries, or indexing throws. Word 1 holds the block service
		/// bits and word 3 the device bits. For example, word 1 = 0x00140000 sets
		/// ParReadBlkSupported and ParWriteBlkSupported.
		/// </summary>
		internal SupportedServices(IList<UInt32> suppSvc)
		{
			ParReadBlkSupported = 0 != (suppSvc[1] & 0x00040000);
			ParWriteBlkSupported = 0 != (suppSvc[1] & 0x00100000);
			ParReadBlkVarSupported = 0 != (suppSvc[1] & 0x00400000);
			ParWriteBlkVarSupported = 0 != (suppSvc[1] & 0x00800000);
			IsIdxDevice = 0 != (suppSvc[3] & 0x00000001);
			Is64BitDevice = 0 != (suppSvc[3] & 0x00000002);
		}

		/// <summary>
		/// other must not be null, because its properties are read directly.
		/// </summary>
		public bool Equals(SupportedServices other)
		{
			return Is64BitDevice.Equals(other.Is64BitDevice)
				   && IsIdxDevice.Equals(other.IsIdxDevice)
				   && ParReadBlkSupported.Equals(other.ParReadBlkSupported)
				   && ParWriteBlkSupported.Equals(other.ParWriteBlkSupported)
				   && ParReadBlkVarSupported.Equals(other.ParReadBlkVarSupported)
				   && ParWriteBlkVarSupported.Equals(other.ParWriteBlkVarSupported);
		}

		public override string ToString()
		{
			var retVal = "";
			if (ParReadBlkSupported)
			{
				retVal += "RB ";
			}
			if (ParWriteBlkSupported)
			{
				retVal += "WB ";
			}
			if (ParReadBlkVarSupported)
			{
				retVal += "RBV ";
			}
			if (ParWriteBlkVarSupported)
			{
				retVal += "WBV ";
			}
			if (IsIdxDevice)
			{
				retVal += "IDX ";
			}
			if (Is64BitDevice)
			{
				retVal += "64B ";
			}
			// Drops the trailing space, so RB and 64B alone give "RB 64B". With no flag set the
			// result is "none".
			retVal = retVal.Length == 0 ? "none" : retVal.TrimEnd(' ');

			return retVal;
		}
	}
}
