/*
 * Defines the GCI error codes as uint constants. The constructor wraps any such code in a
 * DriverError with the LanrovelExtErrDrv class and an empty ErrorInfo.
 */
using Soltano.Driver.Contracts;
using Soltano.LanrovelExtErrClass;

namespace Soltano.Protocol.Gci
{
	public class GciErr : DriverError
	{
		public const uint UnknownParameter = 0x0000840E;
		public const uint InvalidService = 0x00008423;
		public const uint SvrRqstUnknown = 0x0000900A;

		/// <summary>
		/// Hides the base class None and keeps the value zero.
		/// </summary>
		public new const uint None = 0x00000000;

		public const uint CommonErr = 0x0001ffff;

		public const uint ParInvalidType = 0x0001840B;
		public const uint ParInvalidSize = 0x00018414;
		public const uint ParInvalidIndex = 0x00018424;
		public const uint ParInvalidSubIndex = 0x00018425;
		public const uint ParInvalidLength = 0x00018438;

		public const uint TidWrong = 0x00019003;
		public const uint GmtWrong = 0x00019009;
		public const uint SrvTimeout = 0x0001900E;
		public const uint DataSize = 0x00019031;
		public const uint GsvWrong = 0x00019032;
		public const uint GmqWrong = 0x00019033;

		/// <summary>
		/// Every code from TidWrong to GmqWrong has all of these bits set. The ParInvalid codes do
		/// not have them all set.
		/// </summary>
		public const uint GciNonParamErrMask = 0x00019000;

		public GciErr(uint errorCode)
			: base(errorCode, LanrovelExtErrorClass.LanrovelExtErrDrv)
		{
			ErrorInfo = "";
		}
	}
}
