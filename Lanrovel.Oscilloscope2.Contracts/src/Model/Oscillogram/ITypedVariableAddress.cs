namespace Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram
{
	/// <summary>
	/// Represents Iec1131 variable values which are used in order to uniquely identify a signal source.
	/// </summary>
	public interface ITypedVariableAddress : IVariableAddress
	{
		/// <summary>
		/// Add an Iec1131 debug interface compatible type representation.
		/// </summary>
		string DataType { get; }
	}
}
