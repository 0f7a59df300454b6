using System;
using Soltano.Driver.Contracts;

namespace Soltano.Protocol.Gci
{
	/// <summary>
	/// Result of a segment size evaluation
	/// </summary>
	public class EvaluateGetSegmSizeRespRes : DriverResult
	{
		public UInt32 SegmSize { get; }

		/// <summary>
		/// Error result; SegmSize stays zero, so check the error before using it.
		/// </summary>
		public EvaluateGetSegmSizeRespRes(DriverError err)
			: base(err)
		{
		}

		/// <summary>
		/// Success result carrying the segment size reported by the device.
		/// </summary>
		public EvaluateGetSegmSizeRespRes(UInt32 segmSize)
		{
			SegmSize = segmSize;
		}
	}
}
