namespace Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram
{
	/// <summary>
	/// Represents variable values which are used in order to uniquely identify a signal source.
	/// </summary>
	public interface IVariableAddress : IAddress
	{
		/// <summary>
		/// Offset of the variable used in addressing.
		/// </summary>
		int Offset { get; }
	}
}
