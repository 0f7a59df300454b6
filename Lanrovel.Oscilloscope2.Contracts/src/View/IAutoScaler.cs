/*
 * Autoscaling and zero-level operations applied to an oscillogram passed in, plus a CleanUp call.
 */
using Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram;

namespace Lanrovel.Oscilloscope2.Contracts.View
{
	public interface IAutoScaler
	{
		void SetAllToZero(IOscillogram oscillogram);

		void AutoScale(IOscillogram oscillogram);

		void CleanUp();
	}
}
