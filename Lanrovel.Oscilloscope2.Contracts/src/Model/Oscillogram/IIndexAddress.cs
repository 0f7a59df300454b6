namespace Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram
{
	/// <summary>
	/// Represents index values within a process image on a Lanrovel device which are used
	/// in order to uniquely identify a numeric value signal source.
	/// </summary>
	public interface IIndexAddress : IAddress
	{
		/// <summary>
		/// The index used to uniquely identify a signal source within a process image.
		/// </summary>
		int Index { get; }
		/// <summary>
		/// The subindex used to uniquely identify a signal source within a process image.
		/// </summary>
		int SubIndex { get; }
	}
}
