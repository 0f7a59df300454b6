/*
 * Builds a driver error whose ErrorInfo text is chosen from its error code.
 */
using System.Globalization;
using Soltano.Driver.Common;

namespace Soltano.Protocol.Gci
{
	public class SoltanoErrorDrvGci : SoltanoErrDrv
	{
		public const uint NoApplGciRespAvailable = 0xDDE11201;

		public SoltanoErrorDrvGci(uint errorCode) : base(errorCode)
		{
			ErrorInfo = ErrorDescription(errorCode);
		}

		/// <summary>
		/// Only NoApplGciRespAvailable has its own text. Any other code is shown in hex, for
		/// example 0x1F gives "unknown error: 0x1F".
		/// </summary>
		private static string ErrorDescription(uint errorCode)
		{
			if (errorCode == NoApplGciRespAvailable)
			{
				return "no GCI response received";
			}
			return "unknown error: 0x" + errorCode.ToString("X", CultureInfo.InvariantCulture);
		}
	}
}
