/*
 * Recording stages; each member carries a Description attribute text.
 */
using System.ComponentModel;

namespace Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram
{
	public enum Stage
	{
		/// <summary>
		/// Values are implicit, counting up from zero in declaration order, so reordering members
		/// changes their numeric values.
		/// </summary>
		[Description("FREE RECORDING")]
		FreeRecordingStage,
		[Description("POSITION CONTROL")]
		PositionControlStage,
		[Description("SPEED CONTROL")]
		SpeedControlStage,
		[Description("CURRENT CONTROL")]
		CurrentControlStage,
		// The recording stages of the i900 tool.
		[Description("DSP")]
		DSP,
		[Description("IO BUFFER")]
		IOBuffer,
		[Description("INPUT BUFFER")]
		InputBuffer,
		[Description("OUTPUT BUFFER")]
		OutputBuffer
	}
}
