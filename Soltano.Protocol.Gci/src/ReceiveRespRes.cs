/*
 * Carries received response bytes and their size, or an error, or the state of another
 * DriverResult passed to the base.
 */
using Soltano.Driver.Contracts;

namespace Soltano.Protocol.Gci
{
	/// <summary>
	/// Result of response receiving
	/// </summary>
	public class ReceiveRespRes : DriverResult
	{
		/// <summary>
		/// Only the first constructor sets this, so ReceivedData returns null after either error
		/// constructor.
		/// </summary>
		private readonly byte[] _data;

		public int Size { get; }

		public ReceiveRespRes(byte[] data, int size)
		{
			_data = data;
			Size = size;
		}

		public ReceiveRespRes(DriverError err)
			: base(err)
		{
		}

		public ReceiveRespRes(DriverResult res)
			: base(res)
		{
		}

		public byte[] ReceivedData()
		{
			return _data;
		}
	}
}
