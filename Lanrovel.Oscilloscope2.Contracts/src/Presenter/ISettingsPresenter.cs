namespace Lanrovel.Oscilloscope2.Contracts.Presenter
{
	/// <summary>
	/// The presenter of the recording settings view; a tool that has one creates it through its
	/// presenter factory.
	/// </summary>
	public interface ISettingsPresenter : IPresenter
	{
	}
}
