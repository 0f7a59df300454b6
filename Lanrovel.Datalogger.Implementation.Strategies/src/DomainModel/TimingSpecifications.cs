using System;
using System.Text;
using Lanrovel.Datalogger.Contracts.Model;
using Lanrovel.Datalogger.Contracts.Model.Application;
using Lanrovel.Datalogger.Contracts.Model.Specification;
using Lanrovel.Engineering;

namespace Lanrovel.Datalogger.Implementation.Strategies.DomainModel
{
	public class TimingSpecifications : ITimingSpecifications, IClipboardData
	{
		private double timeBaseMicroseconds;
		private double sampleRateMicroseconds;
		/// <summary>
		/// Never replaced, and TimeBaseMicroseconds and SampleRateMicroseconds above do not update
		/// it.
		/// </summary>
		private IRecordData currentRecordData = new RecordData();

		/// <summary>
		/// Occurs when sample rate upon which recording should be performed is changed.
		/// </summary>
		public event EventHandler<PropertyChangedEventArgs> SampleRateChanged;

		/// <summary>
		/// Occurs when time base till when recorded data to be shown in display is changed.
		/// </summary>
		public event EventHandler<PropertyChangedEventArgs> TimeBaseChanged;

		/// <summary>
		/// Gets or sets the time base (microseconds).
		/// </summary>
		public double TimeBaseMicroseconds
		{
			get { return timeBaseMicroseconds; }

			set
			{
				// Equal values raise no event, so setting the same value twice notifies listeners
				// only once.
				if (timeBaseMicroseconds == value)
				{
					return;
				}

				timeBaseMicroseconds = value;

				if (TimeBaseChanged != null)
				{
					TimeBaseChanged(this, new PropertyChangedEventArgs(Property.TimeBaseMicroseconds, timeBaseMicroseconds));
				}
			}
		}

		/// <summary>
		/// Gets or sets the sample rate (Microseconds).
		/// </summary>
		public double SampleRateMicroseconds
		{
			get { return sampleRateMicroseconds; }

			set
			{
				if (sampleRateMicroseconds == value)
				{
					return;
				}

				sampleRateMicroseconds = value;

				if (SampleRateChanged != null)
				{
					SampleRateChanged(this, new PropertyChangedEventArgs(Property.SampleRateMicroseconds, sampleRateMicroseconds));
				}
			}
		}

		/// <summary>
		/// Gets the current setting as of now from the controller/drive.
		/// </summary>
		/// <value>The current time parameters.</value>
		public IRecordData CurrentRecordData
		{
			get { return currentRecordData; }
		}

		/// <summary>
		/// Gets the valid timebase entries between the given minimum and maximum timebase.
		/// </summary>
		/// <param name="timeBaseMinMicroseconds">Minimum timebase value.</param>
		/// <param name="timeBaseMaxMicroseconds">Maximum timebase value.</param>
		public double[] GetTimeBaseValidEntries(double timeBaseMinMicroseconds, double timeBaseMaxMicroseconds)
		{
			int i = 0;
			double timeBaseItem = 0;
			int count = 0;
			// The minimum is always the first entry, even when it is not part of the 1-2-5 series.
			double[] validTimeBaseEntries = new double[1];
			bool isEndOfLoop = false;

			count = 0;
			validTimeBaseEntries[count] = timeBaseMinMicroseconds;
			count++;
			i = 0;

			// Entries follow the 1-2-5 series: 1, 2, 5, 10, 20, 50, ... up to the maximum timebase.
			while (!isEndOfLoop)
			{
				timeBaseItem = 1 * Math.Pow(10, i);

				// Both bounds are exclusive, so series values equal to the minimum or maximum are
				// never added twice.
				if (timeBaseItem > timeBaseMinMicroseconds && timeBaseItem < timeBaseMaxMicroseconds)
				{
					Array.Resize(ref validTimeBaseEntries, count + 1);
					validTimeBaseEntries[count] = timeBaseItem;
					count++;
				}

				timeBaseItem = 2 * Math.Pow(10, i);

				if (timeBaseItem > timeBaseMinMicroseconds && timeBaseItem < timeBaseMaxMicroseconds)
				{
					Array.Resize(ref validTimeBaseEntries, count + 1);
					validTimeBaseEntries[count] = timeBaseItem;
					count++;
				}

				timeBaseItem = 5 * Math.Pow(10, i);

				if (timeBaseItem > timeBaseMinMicroseconds && timeBaseItem < timeBaseMaxMicroseconds)
				{
					Array.Resize(ref validTimeBaseEntries, count + 1);
					validTimeBaseEntries[count] = timeBaseItem;
					count++;
				}

				i++;

				// The test uses the decade's 5 value, so the loop ends only after a whole decade
				// passes the maximum. A maximum of 0 or below still ends after the first decade.
				if (timeBaseItem > timeBaseMaxMicroseconds)
				{
					int length = validTimeBaseEntries.Length;

					// the last valid value must be that of the maximum timebase
					if ((length > 0) && (validTimeBaseEntries[length - 1] < timeBaseMaxMicroseconds))
					{
						Array.Resize(ref validTimeBaseEntries, length + 1);

						// Finding the nearest multiple of 1000
						long timebaseTemp = Convert.ToInt64(timeBaseMaxMicroseconds / 1000);

						if (timebaseTemp > (timeBaseMaxMicroseconds / 1000))
						{
							timebaseTemp--;
						}

						// The last entry holds the maximum itself, whether or not it is a
						// multiple of 1000.
						validTimeBaseEntries[length] = timeBaseMaxMicroseconds;
					}

					isEndOfLoop = true;
				}
			}

			return validTimeBaseEntries;
		}

		/// <summary>
		/// Gets the timing data formatted for the clipboard.
		/// </summary>
		public string GetClipboardData
		{
			get
			{
				StringBuilder clipboardStringBuilder = new StringBuilder("");

				// Copy to clipboard
				clipboardStringBuilder.Append(Strings.TimeProperties);
				clipboardStringBuilder.Append(Environment.NewLine);
				// The value shown comes from CurrentRecordData, not the sample rate set on this
				// object. It is microseconds divided by 1000, so 500 µs prints as 0.5 ms.
				clipboardStringBuilder.Append(string.Format(CultureSettings.RegionalSettings, "{0} [ms]: {1}{2}", Strings.Abtastrate, Convert.ToString(CurrentRecordData.SampleRateMicroseconds / 1000, CultureSettings.RegionalSettings), Environment.NewLine));

				return clipboardStringBuilder.ToString();
			}
		}
	}
}
