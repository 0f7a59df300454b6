namespace Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram
{
	/// <summary>
	/// A signal source that records a variable of the device.
	/// </summary>
	public interface IVariableSignalSource : ISignalSource
	{
	}
}
