/*
 * Carries either an error or a built request telegram, together with its size, Tid and Gsv taken
 * from the GciFrame.
 */
using Soltano.Driver.Contracts;

namespace Soltano.Protocol.Gci
{
	/// <summary>
	/// Result of request generation
	/// </summary>
	public class GenerateRqstRes : DriverResult
	{
		private readonly byte[] _rqst;

		public uint Size { get; }

		public byte Tid { get; }

		public byte Gsv { get; }

		public GenerateRqstRes(DriverError code)
			: base(code)
		{
		}

		public GenerateRqstRes(GciFrame msg)
		{
			_rqst = msg.GetTelegram();
			// Adds 8, the value of CGciHeaderSize, to the frame size.
			Size = msg.Size + 8u;
			Tid = msg.Gti;
			Gsv = msg.Gsv;
		}

		public byte[] Rqst()
		{
			return _rqst;
		}
	}
}
