/*
 * Status view for an oscillogram: status text, messages tagged with an online flag, and a
 * recording time prediction that is started with a millisecond duration, shown and reset.
 */
using Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram;

namespace Lanrovel.Oscilloscope2.Contracts.View
{
	public interface IStatusView : IView
	{
		IOscillogram Oscillogram { get; set; }

		string OscilloscopeStatus { get; set; }

		string Message { get; set; }

		void SetMessage(string messageText, bool isOnline);
		void ShowRecordingTimePrediction();

		bool IsRecordingTimePredictionVisible { get; }

		void StartRecordingTimePrediction(int milliSeconds);
		void ResetRecordingTimePrediction();
	}
}
