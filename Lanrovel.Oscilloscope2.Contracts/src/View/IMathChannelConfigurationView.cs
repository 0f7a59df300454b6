/*
 * Dialog view for configuring a math signal source; the chosen channels, operator and window
 * function are exposed read-only.
 */
using Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram;

namespace Lanrovel.Oscilloscope2.Contracts.View
{
	public interface IMathChannelConfigurationView : IPopupDialogView
	{
		IMathSignalSource MathSignalSource { get; set; }

		IChannel ChannelA { get; }
		IChannel ChannelB { get; }
		MathOperator Operator { get; }
		WindowFunction WindowFunction { get; }
	}
}
