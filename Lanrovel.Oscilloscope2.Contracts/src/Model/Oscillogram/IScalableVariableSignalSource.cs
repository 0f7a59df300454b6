namespace Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram
{
	/// <summary>
	/// A variable of the device (from its symbol list) that the user may scale; the model
	/// creates it as a scaled variable with the device's factor 1.
	/// </summary>
	public interface IScalableVariableSignalSource : IVariableSignalSource, IScalableSignalSource
	{
	}
}
