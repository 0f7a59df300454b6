using System;
using System.Collections.Generic;
using Lanrovel.Engineering;

namespace Lanrovel.Model.ServiceDataUpload
{
	/// <summary>
	/// holds a list of all logbook items in the current logbook
	/// </summary>
	public abstract class LogbookBase : ILogbook
	{
		/// <summary>
		/// List of all logbook items in the current logbook
		/// </summary>
		public virtual ReadOnlyCollection<ILogbookItem> Items
		{
			get
			{
				// Sorts the stored list in place on every read, using each item's IComparable
				// order, so callers always see sorted items.
				items.Sort();
				return new ReadOnlyCollection<ILogbookItem>(this.items);
			}
		}

		/// <summary>
		/// CreationTime of the logbook
		/// </summary>
		public virtual DateTime CreationTime
		{
			get;
			set;
		}

		/// <summary>
		/// CreationTimeZone of the logbook
		/// </summary>
		public virtual string CreationTimeZoneName
		{
			get
			{
                // The zone name comes from the machine's current time zone, not from the device,
                // and depends on whether CreationTime falls in daylight saving time there.
                TimeZone timeZone = TimeZone.CurrentTimeZone;
                if (timeZone.IsDaylightSavingTime(CreationTime))
                {
                    return timeZone.DaylightName;
                }
                else
                {
                    return timeZone.StandardName;
                }
			}
		}

		/// <summary>
		/// Flag whether the device completed sending the logbook content or not
		/// Is delivered from the device
		/// </summary>
		public virtual bool IsComplete
		{
			get;
			set;
		}

		/// <summary>
		/// List of columns in the logbook.
		/// </summary>
		public abstract ReadOnlyCollection<LogbookColumn> Columns
		{
			get;
		}

		/// <summary>
		/// Internal so other classes in this assembly can fill the list directly, bypassing the
		/// duplicate check in AddItem.
		/// </summary>
		internal readonly List<ILogbookItem> items = new List<ILogbookItem>();

		/// <summary>
		/// Add an <see cref="ILogbookItem"/> to the current logbook
		/// </summary>
		public void AddItem(ILogbookItem item)
		{
			// Duplicates are skipped via Equals, so adding the same item twice keeps a single
			// entry.
			if (!this.items.Contains(item))
				this.items.Add(item);
		}
	}

	/// <summary>
	/// Column within the logbook
	/// </summary>
	public class LogbookColumn
	{
		/// <summary>
		/// Creates a new instance
		/// </summary>
		public LogbookColumn(string name, string displayName)
		{
			Name = name;
			DisplayName = displayName;
		}

		/// <summary>
		/// Name of the column
		/// </summary>
		public string Name { get; private set; }

		/// <summary>
		/// DisplayName of the column
		/// </summary>
		public string DisplayName { get; private set; }
	}
}
