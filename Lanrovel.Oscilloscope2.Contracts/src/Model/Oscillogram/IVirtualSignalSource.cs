namespace Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram
{
	/// <summary>
	/// A signal source that is not recorded by the device but computed by the tool.
	/// </summary>
	public interface IVirtualSignalSource : ISignalSource
	{
	}
}
