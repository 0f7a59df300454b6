/*
 * Command name constants whose values match their identifiers exactly; because they are const,
 * their values are compiled into every assembly that uses them, so changing one requires
 * rebuilding each user.
 */
namespace Lanrovel.Oscilloscope2.Contracts.View
{
	public static class CommandNames
	{
		/// <summary>
		/// Recording commands: a plain start, a configured start, a charging start, and a stop.
		/// </summary>
		public const string StartRecording = "StartRecording";

		public const string StartConfiguredRecording = "StartConfiguredRecording";
		public const string StartCharging = "StartCharging";
		public const string StopRecording = "StopRecording";

		/// <summary>
		/// Option commands, which IToolBarView can track through its enabled and checked states per
		/// name.
		/// </summary>
		public const string ActivateTriggerOption = "ActivateTriggerOption";
		public const string WriteSettingsToDeviceOption = "WriteSettingsToDeviceOption";

		/// <summary>
		/// File commands, followed by clipboard and printing commands.
		/// </summary>
		public const string Load = "Load";
		public const string Save = "Save";
		public const string Close = "Close";

		public const string CopyAsText = "CopyAsText";
		public const string CopyAsTable = "CopyAsTable";
		public const string CopyAsImage = "CopyAsImage";
		public const string CopyAsRawValues = "CopyAsRawValues";
		public const string PrinterSetup = "PrinterSetup";
		public const string PrintPreview = "PrintPreview";
		public const string Print = "Print";

		public const string Zoom = "Zoom";

		/// <summary>
		/// Cursor display and centering, matching IGraphView.CenterCursor1 and CenterCursor2.
		/// </summary>
		public const string ShowCursor = "ShowCursor";
		public const string CenterCursor1 = "CenterCursor1";
		public const string CenterCursor2 = "CenterCursor2";

		public const string LoadOscillogram = "LoadOscillogram";

		public const string Autoscale = "Autoscale";
		public const string SetAllToZeroLevel = "SetAllToZeroLevel";

		public const string ResetRecordingSetup = "ResetRecordingSetup";

		public const string ToolSettings = "ToolSettings";
	}
}
