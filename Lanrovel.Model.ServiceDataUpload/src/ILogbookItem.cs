using System;
using Lanrovel.Engineering;

namespace Lanrovel.Model.ServiceDataUpload
{
	/// <summary>
	/// <p> Represents a logbook item.</p>
	/// </summary>
	public interface ILogbookItem : IComparable
	{
		/// <summary>
		/// Text of the logbook item.
		/// </summary>
		string Text { get; }

		/// <summary>
		/// ErrorCode of the logbook item.
		/// </summary>
		Nullable<UInt32> ErrorCode { get; }

		/// <summary>
		/// Value for the specified column
		/// </summary>
		/// <param name="columnName">name of the column</param>
		/// <returns>string value or null</returns>
		string GetValue(string columnName);

		/// <summary>
		/// List of column values
		/// </summary>
		ReadOnlyCollection<string> Values { get; }
        
        /// <summary>
        /// String representation of this item.
        /// </summary>
        /// <returns>display string</returns>
        string ToString();

        /// <summary>
        /// Calculates complete Hashcode considering all values from every column of the logbook
        /// </summary>
        int GetHashCode();
    }
}
