using System;
using Lanrovel.Engineering;

namespace Lanrovel.Model.ServiceDataUpload
{
	/// <summary>
	/// <p> Represents a logbook object .</p>
	/// 
	/// <p> A logbook is part of a device, which is a unit with a certain functionality, 
    /// such as a drive controller, a motor or an adapter.</p>
	/// </summary>
	public interface ILogbook
	{
		/// <summary>
		/// List of all logbook items in the current logbook
		/// </summary>
		ReadOnlyCollection<ILogbookItem> Items { get; }

		/// <summary> List of columns in the logbook.</summary>
		ReadOnlyCollection<LogbookColumn> Columns { get; }

		/// <summary>
		/// CreationTime of the logbook
		/// </summary>
		DateTime CreationTime { get; }

		/// <summary>
		/// Name of the creation timezone
		/// </summary>
		string CreationTimeZoneName { get; }

		/// <summary>
		/// Flag whether the device completed sending the logbook content or not
		/// Is delivered from the device
		/// </summary>
		bool IsComplete { get; }
	}
}
