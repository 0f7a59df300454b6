using Lanrovel.Datalogger.Contracts.Model.Application;

namespace Lanrovel.Datalogger.Implementation.Strategies.DomainModel
{
	/// <summary>
	/// A plain holder for the recording time values, with no validation or change events.
	/// </summary>
	public class RecordData : IRecordData
	{
		private double timeBaseMicroseconds;
		private double sampleRateMicroseconds;

		/// <summary>
		/// Gets or sets the time base (microseconds).
		/// </summary>
		public double TimeBaseMicroseconds
		{
			get { return timeBaseMicroseconds; }
			set { timeBaseMicroseconds = value; }
		}

		/// <summary>
		/// Gets or sets the sample rate (Microseconds).
		/// </summary>
		public double SampleRateMicroseconds
		{
			get { return sampleRateMicroseconds; }
			set { sampleRateMicroseconds = value; }
		}
	}
}
