/*
 * An oscilloscope presenter that can also charge with an online oscillogram, either alone or
 * followed by a start.
 */
using Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram;

namespace Lanrovel.Oscilloscope2.Contracts.Presenter
{
	public interface IChargeableOscilloscopePresenter : IOscilloscopePresenter
	{
		void ChargeOscilloscope(IOnlineOscillogram onlineOscillogram);

		void ChargeAndStartOscilloscope(IOnlineOscillogram onlineOscillogram);
	}
}
