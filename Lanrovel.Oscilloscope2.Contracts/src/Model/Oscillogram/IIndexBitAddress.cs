namespace Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram
{
	/// <summary>
	/// Represents index values within a process image on a Lanrovel device which are used
	/// in order to uniquely identify a binary signal source.
	/// </summary>
	public interface IIndexBitAddress : IIndexAddress
	{
		/// <summary>
		/// The bitIndex within the value identified by <see cref="IIndexAddress.Index"/> and
		/// <see cref="IIndexAddress.SubIndex"/>.
		/// </summary>
		int BitIndex { get; }
	}
}
