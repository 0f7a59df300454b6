/*
 * A presenter bound to an oscilloscope view that checks for an available oscillogram,
 * synchronously or asynchronously, starts an online oscillogram and stops the oscilloscope.
 */
using Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram;
using Lanrovel.Oscilloscope2.Contracts.View;

namespace Lanrovel.Oscilloscope2.Contracts.Presenter
{
	public interface IOscilloscopePresenter : IPresenter
	{
		IOscilloscopeView OscilloscopeView { get; }

		void CheckIfOscillogramIsAvailable();

		void CheckIfOscillogramIsAvailableAsync();

		void StartOscilloscope(IOnlineOscillogram onlineOscillogram);

		void StopOscilloscope();
	}
}
