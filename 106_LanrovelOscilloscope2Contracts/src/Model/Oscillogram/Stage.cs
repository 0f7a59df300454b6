using System.ComponentModel;

namespace Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram
{
	/// <summary>
	/// Control stages; the Description attribute holds the text shown to the user.
	/// </summary>
	public enum Stage
	{
		[Description("FREE RECORDING")]
		FreeRecordingStage,
		[Description("POSITION CONTROL")]
		PositionControlStage,
		[Description("SPEED CONTROL")]
		SpeedControlStage,
		[Description("CURRENT CONTROL")]
		CurrentControlStage
	}
}
