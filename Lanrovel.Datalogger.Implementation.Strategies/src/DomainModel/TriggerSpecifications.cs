using System;
using System.Collections.Generic;
using System.Text;
using Lanrovel.Datalogger.Contracts.Model;
using Lanrovel.Datalogger.Contracts.Model.Application;
using Lanrovel.Datalogger.Contracts.Model.Specification;
using Lanrovel.Engineering;

namespace Lanrovel.Datalogger.Implementation.Strategies.DomainModel
{
	public class TriggerSpecifications : ITriggerSpecifications, IClipboardData
	{
		private int edge;
		private int triggerDelay;
		private int triggerType;
		private long triggerDelayPoint;
		private bool isTriggerChanged = false;
		/// <summary>
		/// Only key 1 is ever used, so the dictionary holds at most one source regardless of the
		/// number passed in.
		/// </summary>
		private Dictionary<byte, ITriggerSource> triggerSources = new Dictionary<byte, ITriggerSource>();
		private const byte TRIGGER_SOURCE_1 = 1;
		#region Event definitions

		/// <summary>
		/// Occurs when the trigger source has changed.
		/// </summary>
		public event EventHandler<PropertyChangedEventArgs> TriggerSourceChanged;

		/// <summary>
		/// Occurs when the trigger delay has changed.
		/// </summary>
		public event EventHandler<PropertyChangedEventArgs> TriggerDelayChanged;

		/// <summary>
		/// Occurs when the trigger properties has changed.
		/// </summary>
		public event EventHandler<PropertyChangedEventArgs> TriggerPropertiesChanged;

		#endregion

		#region Public and Internal Properties

		/// <summary>
		/// Gets or sets the edge associated with the trigger.
		/// </summary>
		public int Edge
		{
			get
			{
				return edge;
			}

			set
			{
				// Edge and TriggerType raise no events and do not mark the specification as
				// changed.
				edge = value;
			}
		}

		/// <summary>
		/// Gets or sets the trigger delay.
		/// </summary>
		public int TriggerDelay
		{
			get
			{
				return triggerDelay;
			}

			set
			{
				if (triggerDelay == value)
				{
					return;
				}

				// The delay is limited to -100..400, the range quoted in the TrigDelayLimits text;
				// an out-of-range value leaves the stored delay unchanged.
				if (value > 400 || value < -100)
				{
					throw new StrategyException(Strings.TrigDelayLimits);
				}

				triggerDelay = value;
				// The changed flag is set before listeners run, so a handler sees it already set.
				isTriggerChanged = true;

				if (TriggerDelayChanged != null)
				{
					TriggerDelayChanged(this, new PropertyChangedEventArgs(Property.TriggerDelay, value));
				}
			}
		}

		/// <summary>
		/// Gets or sets the trigger condition for release of recording process.
		/// </summary>
		public int TriggerType
		{
			get
			{
				return triggerType;
			}

			set
			{
				triggerType = value;
			}
		}

		/// <summary>
		/// Gets or sets time [ms] from the trigger to record the result.
		/// </summary>
		public long TriggerDelayPoint
		{
			get
			{
				return triggerDelayPoint;
			}

			set
			{
				triggerDelayPoint = value;
			}
		}

		/// <summary>
		/// Gets the trigger source for the trigger.
		/// </summary>
		public Dictionary<byte, ITriggerSource> TriggerSources
		{
			get { return triggerSources; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether trigger specification is changed.
		/// </summary>
		public bool IsTriggerSpecificationChanged
		{
			get
			{
				return isTriggerChanged;
			}
			set
			{
				isTriggerChanged = value;
			}
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Gets the trigger source for the given <paramref name="triggerSourceNumber" />.
		/// </summary>
		/// <param name="triggerSourceNumber">Channel the trigger source for which channel is requested.</param>
		/// <returns>Instance of <see cref="ITriggerSource" /> if such a channel exists; otherwise null.</returns>
		public ITriggerSource GetTriggerSource(byte triggerSourceNumber)
		{
			//Always returns the first trigger source
			if (triggerSources.ContainsKey(TRIGGER_SOURCE_1))
			{
				// The requested number is ignored; the result is always the source stored under
				// key 1.
				return triggerSources[TRIGGER_SOURCE_1];
			}

			return null;
		}

		/// <summary>
		/// Adds the trigger source.
		/// </summary>
		/// <param name="triggerSourceNumber">Signal type of the signal, i.e trigger number to be added.</param>
		/// <param name="triggerSource">The trigger source to add.</param>
		public void AddTriggerSource(byte triggerSourceNumber, ITriggerSource triggerSource)
		{
			ITriggerSource oldTriggerSrc = null;
			if (triggerSources.ContainsKey(TRIGGER_SOURCE_1))
			{
				oldTriggerSrc = triggerSources[TRIGGER_SOURCE_1];
				// The old source is detached before replacing it so it no longer forwards property
				// changes through this object.
				oldTriggerSrc.TriggerSourcePropertiesChanged -= TriggerPropertiesHaveChanged;
			}
			triggerSources[TRIGGER_SOURCE_1] = triggerSource;
			// The triggerSource parameter is not null-checked here, unlike UpdateTriggerSource; a
			// null throws after the dictionary entry has already been replaced.
			triggerSource.TriggerSourcePropertiesChanged += TriggerPropertiesHaveChanged;
			isTriggerChanged = true;

			if (TriggerSourceChanged != null)
			{
				// The event args carry both the old source (null on the first add) and the new
				// one.
				TriggerSourceChanged(this, new PropertyChangedEventArgs(Property.TriggerSource, new TriggerSpecificationsChangedEventArgs(oldTriggerSrc, triggerSource)));
			}
		}

		/// <summary>
		/// Updates the trigger source for the given channel number with the specified trigger.
		/// </summary>
		/// <param name="triggerSourceNumber">Trigger number to update corresponding channel.</param>
		/// <param name="triggerSource">The new trigger source to be set in <paramref name="triggerSourceNumber" />.</param>
		/// <exception cref="StrategyException"><paramref name="triggerSource" /> is null.</exception>
		public void UpdateTriggerSource(byte triggerSourceNumber, ITriggerSource triggerSource)
		{
			// Checked before touching the dictionary so a null leaves the current source and its
			// subscription intact.
			if (triggerSource == null)
			{
				throw new StrategyException(Strings.InvalidTriggerSource);
			}

			ITriggerSource oldTriggerSrc = null;
			if (triggerSources.ContainsKey(TRIGGER_SOURCE_1))
			{
				oldTriggerSrc = triggerSources[TRIGGER_SOURCE_1];
				oldTriggerSrc.TriggerSourcePropertiesChanged -= TriggerPropertiesHaveChanged;
			}
			triggerSources[TRIGGER_SOURCE_1] = triggerSource;
			triggerSource.TriggerSourcePropertiesChanged += TriggerPropertiesHaveChanged;
			isTriggerChanged = true;

			if (TriggerSourceChanged != null)
			{
				TriggerSourceChanged(this, new PropertyChangedEventArgs(Property.TriggerSource, new TriggerSpecificationsChangedEventArgs(oldTriggerSrc, triggerSource)));
			}
		}

		/// <summary>
		/// Converts trigger specfication to string.
		/// </summary>
		/// <returns>Trigger specification represented as string.</returns>
		public override string ToString()
		{
			// A NullReferenceException results if no source has been added; the strategy class
			// avoids this by adding a forced trigger first.
			return Strings.TrigDelay + " [ms]: " + Convert.ToString(TriggerDelay, CultureSettings.RegionalSettings) + Environment.NewLine + GetTriggerSource(TRIGGER_SOURCE_1).ToString();
		}

		#endregion

		/// <summary>
		/// Gets the controller data in proper format to copy to clipboard.
		/// </summary>
		public string GetClipboardData
		{
			get
			{
				StringBuilder clipboardStringBuilder = new StringBuilder("");

				clipboardStringBuilder.Append(Strings.TriggerProperties);
				clipboardStringBuilder.Append(Environment.NewLine);
				clipboardStringBuilder.Append(Strings.TrigDelay);
				clipboardStringBuilder.Append(" [ms]: ");
				clipboardStringBuilder.Append(Convert.ToString(TriggerDelay, CultureSettings.RegionalSettings));
				clipboardStringBuilder.Append(Environment.NewLine);
				// Appends the source's multi-line text, which already ends in a newline.
				clipboardStringBuilder.Append(GetTriggerSource(TRIGGER_SOURCE_1).ToString());

				return clipboardStringBuilder.ToString();
			}
		}

		private void TriggerPropertiesHaveChanged(object sender, EventArgs e)
		{
			ITriggerSource triggerSource = sender as ITriggerSource;
			foreach (KeyValuePair<byte, ITriggerSource> triggerSrc in triggerSources)
			{
				// Only a sender currently stored in the dictionary is forwarded, so events from a
				// replaced source that is still subscribed elsewhere are ignored.
				if (triggerSource == triggerSrc.Value)
				{
					if (TriggerPropertiesChanged != null)
					{
						TriggerPropertiesChanged(this, new PropertyChangedEventArgs(Property.TriggerProperties, triggerSrc));
						// The return sits inside the null check, so with no listeners the loop
						// keeps scanning, which is harmless.
						return;
					}
				}
			}
		}
	}
}
