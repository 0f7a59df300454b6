namespace Lanrovel.Model.ApplicationData
{
    using System;

    /// <summary>
    /// Pairs an application kind with its file extension; two values are equal only when both the
    /// index and the extension match, with the extension compared by ordinal, case-sensitive string
    /// equality.
    /// </summary>
    public struct ApplicationExtension
    {
        public ApplicationIndexes Index { get; set; }

        public string Extension { get; set; }

        ///// <summary>
        ///// Returns a hash code for this instance.
        ///// </summary>
        ///// <returns>A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table. </returns>
        public override int GetHashCode()
        {
            // Every instance hashes to zero, so this stays consistent with Equals, but every value
            // lands in one hash bucket and dictionary or set lookups become linear scans.
            return 0;
        }

        ///// <summary>
        ///// Indicates whether this instance and a specified object are equal.
        ///// </summary>
        ///// <param name="obj">Another object to compare to.</param>
        ///// <returns>
        ///// true if obj and this instance are the same type and represent the same value; otherwise, false.
        ///// </returns>
        public override bool Equals(object obj)
        {
            // A boxed value of any other type, or null, is never equal.
            if (!(obj is ApplicationExtension))
            {
                return false;
            }

            ApplicationExtension other = (ApplicationExtension)obj;
            return this.Index == other.Index && this.Extension == other.Extension;
        }

        /// <summary>
        /// Implements the operator ==.
        /// </summary>
        /// <param name="appIndex1">The application index1.</param>
        /// <param name="appIndex2">The application index2.</param>
        /// <returns>The result of the operator</returns>
        public static bool operator ==(ApplicationExtension appIndex1, ApplicationExtension appIndex2)
        {
            // The operators forward to Equals, so they and Equals always give the same answer.
            return appIndex1.Equals(appIndex2);
        }

        /// <summary>
        /// Implements the operator !=.
        /// </summary>
        /// <param name="appIndex1">The application index1.</param>
        /// <param name="appIndex2">The application index2.</param>
        /// <returns>The result of the operator</returns>
        public static bool operator !=(ApplicationExtension appIndex1, ApplicationExtension appIndex2)
        {
            return !appIndex1.Equals(appIndex2);
        }
    }
}
