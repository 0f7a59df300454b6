namespace Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram
{
	/// <summary>
	/// A signal source whose values are shown between user-adjustable limits in a unit.
	/// </summary>
	public interface IScalableSignalSource : ISignalSource, IUserScalable
	{
	}
}
