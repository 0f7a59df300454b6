namespace Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram
{
	/// <summary>
	/// Represents code values within a process image on a Lanrovel device which are used
	/// in order to uniquely identify a signal source.
	/// </summary>
	public interface ICodeAddress : IAddress
	{
		/// <summary>
		/// The code used to uniquely identify a signal source within a process image.
		/// </summary>
		int Code { get; }
		/// <summary>
		/// The subcode used to uniquely identify a signal source within a process image.
		/// </summary>
		int SubCode { get; }
	}
}
