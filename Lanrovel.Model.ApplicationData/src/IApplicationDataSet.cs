namespace Lanrovel.Model.ApplicationData
{
    using System;
    using System.Collections.Generic;
    using Lanrovel.Engineering;

    /// <summary>
    /// Interface: IApplicationDataSet
    /// </summary>
    public interface IApplicationDataSet
    {
        /// <summary>
        /// Gets a value indicating whether this <see cref="IApplicationDataSet"/> is extendable.
        /// </summary>
        /// <value><c>true</c> if extendable; otherwise, <c>false</c>.</value>
        bool Extendable { get; }

        /// <summary>
        /// Adds the data file.
        /// </summary>
        /// <param name="applicationDataFile">The application data file.</param>
        /// <returns>true if the file ist added</returns>
        bool AddDataFile(IApplicationDataFile applicationDataFile);

        /// <summary>
        /// Removes the data file.
        /// </summary>
        /// <param name="applicationDataFile">The application data file.</param>
        /// <returns>true if the file is removed</returns>
        bool RemoveDataFile(IApplicationDataFile applicationDataFile);

        /// <summary>
        /// Removes the data file.
        /// </summary>
        /// <param name="applicationDataFileName">Name of the application data file.</param>
        /// <returns>true if the file is removed</returns>
        bool RemoveDataFile(string applicationDataFileName);

        /// <summary>
        /// Gets the data file.
        /// </summary>
        /// <param name="applicationDataFileName">The application data file.</param>
        /// <returns>the data file</returns>
        IApplicationDataFile GetDataFile(string applicationDataFileName);

        /// <summary>
        /// Gets the content.
        /// </summary>
        /// <value>The content.</value>
        Lanrovel.Engineering.IReadOnlyCollection<IApplicationDataFile> Content { get; }

        /// <summary>
        /// Check if this set contains a DataFile of Type <param name="index"/>
        /// </summary>
        /// <param name="index">type to look for</param>
        /// <returns>true if this set contains a DataFile of Type <param name="index"/></returns>
        bool ContainsApplicationType(ApplicationIndexes index);

        /// <summary>
        /// Get the Data file of Type <param name="index"/>
        /// </summary>
        /// <param name="index">type to look for</param>
        /// <returns>DataFile that has Type <param name="index"/> if any, else NULL</returns>
        IApplicationDataFile GetApplicationDataFile(ApplicationIndexes index);
    }
}
