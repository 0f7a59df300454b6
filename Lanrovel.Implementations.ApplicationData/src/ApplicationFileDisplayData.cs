namespace Lanrovel.Implementations.ApplicationData
{
    using Lanrovel.Model.ApplicationData;
    using System;

    /// <summary>
    /// Data of single item in Information fields
    /// </summary>
    internal class ApplicationFileDisplayData : IApplicationFileDisplayData
    {
        public string DataText { get; set; }
        /// <summary>
        /// Holds the numeric value of the ApplicationDataIndex the text came from.
        /// </summary>
        public Int32 DataIndex { get; set; }
    }
}
