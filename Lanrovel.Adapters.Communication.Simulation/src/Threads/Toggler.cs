/*
 * Cycles one device parameter through a list of fixed values, holding each for a number of Execute
 * calls. Initialize reads the Entry elements in document order and writes the first one at once.
 * Each Execute counts down the active entry's duration. When the count reaches zero, it moves to
 * the next entry, wrapping from the last to the first.
 */
namespace Lanrovel.Adapters.Communication.Simulation.Threads
{
	using System;
	using System.Collections.Generic;
	using System.Globalization;
	using System.Xml;

	using Lanrovel.Model.Parameter;

	public class Toggler : DeviceThread
	{
		private readonly List<TogglerEntry> entries = new List<TogglerEntry>();

		public Toggler(SimulatedDevice device)
			: base(device)
		{
		}

		public ParameterId ParameterId { get; private set; }

		/// <summary>
		/// Number of Execute calls left for the active entry.
		/// </summary>
		private long Duration { get; set; }

		private int CurrentIndex { get; set; }

		private Type DataType { get; set; }

		public override void Initialize(XmlElement xmlElement)
		{
			base.Initialize(xmlElement);

			if (xmlElement.HasAttribute("Code"))
			{
				this.ParameterId = new CodeId(
					int.Parse(xmlElement.GetAttribute("Code"), CultureInfo.InvariantCulture),
					int.Parse(xmlElement.GetAttribute("SubCode"), CultureInfo.InvariantCulture));
			}
			else if (xmlElement.HasAttribute("Index"))
			{
				this.ParameterId = new IndexId(
					int.Parse(xmlElement.GetAttribute("Index"), CultureInfo.InvariantCulture),
					int.Parse(xmlElement.GetAttribute("SubIndex"), CultureInfo.InvariantCulture));
			}

			this.DataType = this.Device.GetParameterValue(this.ParameterId).GetType();

			foreach (XmlElement entryElement in xmlElement.GetElementsByTagName("Entry"))
			{
				TogglerEntry entry = new TogglerEntry(entryElement);
				this.entries.Add(entry);
			}

			this.CurrentIndex = 0;

			if (this.entries.Count > 0)
			{
				this.Activate(this.entries[0]);
			}
		}

		protected override void Execute()
		{
			// Decrementing first means an entry with Duration 3 holds through two calls: 3→2 and
			// 2→1 return early, and 1→0 switches. A Duration of 0 or less switches on every call.
			this.Duration--;

			if (this.Duration > 0)
			{
				return;
			}

			// With no entries, Duration keeps decreasing and the parameter is never written.
			if (this.entries.Count == 0)
			{
				return;
			}

			this.CurrentIndex++;

			if (this.CurrentIndex >= this.entries.Count)
			{
				this.CurrentIndex = 0;
			}

			this.Activate(this.entries[this.CurrentIndex]);
		}

		private void Activate(TogglerEntry entry)
		{
			this.Duration = entry.Duration;

			// The long value is converted to the parameter's type; a value too large for that type
			// throws OverflowException.
			this.Device.SetParameterValue(this.ParameterId, Convert.ChangeType(entry.Value, this.DataType, CultureInfo.InvariantCulture));
		}

		private class TogglerEntry
		{
			public TogglerEntry(XmlElement xmlElement)
			{
				// Both attributes are required. A missing one reads as an empty string, which
				// long.Parse rejects with FormatException.
				this.Value = long.Parse(xmlElement.GetAttribute("Value"), CultureInfo.InvariantCulture);
				this.Duration = long.Parse(xmlElement.GetAttribute("Duration"), CultureInfo.InvariantCulture);
			}

			public long Value { get; private set; }

			public long Duration { get; private set; }
		}
	}
}
