namespace Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram
{
	/// <summary>
	/// A trigger that fires at once, without waiting for a value or an event.
	/// </summary>
	public interface IForcedTrigger : ITrigger
	{
	}
}
