namespace Lanrovel.Oscilloscope2.Contracts.View
{
	public interface IToolSettingsView : ILoadOscillogramRequestView
	{
		/// <summary>
		/// Determines the setting for always starting the recording after stop is pressed.
		/// </summary>
		bool StartRecordingAlwaysAfterStop { get; set; }

		/// <summary>
		/// Stores the information about the various Summarize methods from sampling down the oscillogram.
		/// </summary>
		int SummarizationMethod { get; set; }
	}
}
