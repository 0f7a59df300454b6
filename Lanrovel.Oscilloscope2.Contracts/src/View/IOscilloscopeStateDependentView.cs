/*
 * A view that receives the current oscilloscope state through a settable property.
 */
using Lanrovel.Oscilloscope2.Contracts.Model.Device;

namespace Lanrovel.Oscilloscope2.Contracts.View
{
	public interface IOscilloscopeStateDependentView : IView
	{
		OscilloscopeStates OscilloscopeState { get; set; }
	}
}
