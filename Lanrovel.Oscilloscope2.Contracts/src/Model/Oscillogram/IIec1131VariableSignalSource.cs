namespace Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram
{
	/// <summary>
	/// An <see cref="IIec1131VariableSignalSource"/> is an variable to record.
	/// </summary>
	public interface IIec1131VariableSignalSource : IScalableSignalSource
	{
		/// <summary>
		/// Gets the project id of the IEC-1131 project this signal source is located in.
		/// </summary>
		uint ProjectId { get; }
	}
}
