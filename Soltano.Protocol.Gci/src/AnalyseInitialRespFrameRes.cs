using Soltano.Driver.Contracts;

namespace Soltano.Protocol.Gci
{
	/// <summary>
	/// Contains the result after haeder analysis of a received response
	/// </summary>
	public class AnalyseInitialRespFrameRes : DriverResult
	{
		/// <summary>
		/// Only meaningful when the result carries no error; the error constructor leaves it at
		/// zero.
		/// </summary>
		public int Size { get; }

		public AnalyseInitialRespFrameRes(int size)
		{
			Size = size;
		}

		public AnalyseInitialRespFrameRes(DriverError err)
			: base(err)
		{
		}
	}
}
