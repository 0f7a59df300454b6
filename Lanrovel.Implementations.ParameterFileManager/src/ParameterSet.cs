namespace Lanrovel.Implementations.ParameterFileManager
{
    using System.Collections.Generic;
    using Lanrovel.Engineering;
    using Lanrovel.Model.Parameter;
    using Lanrovel.Model.ParameterFileManager;

    /// <summary>
    ///  Parameter Set
    /// </summary>
    internal class ParameterSet : IParameterSetValues
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ParameterSet"/> class.
        /// </summary>
        /// <param name="number">The parameter set number</param>
        public ParameterSet(int number)
        {
            // The number identifies the set within a data set; nothing here checks it is unique.
            this.Number = number;
        }

        /// <summary>
        /// Gets Parameter Set Number
        /// </summary>
        public int Number { get; private set; }

        /// <summary>
        /// Gets or sets Parameter Values
        /// </summary>
        public ReadOnlyCollection<IParameterValue> ParameterValues { get; internal set; }

        /// <summary>
        /// Gets or sets Valid Parameter Values
        /// </summary>
        public ReadOnlyCollection<IParameterValue> ValidParameterValues { get; internal set; }

        /// <summary>
        /// Gets or sets Invalid Parameter Values
        /// </summary>
        public ReadOnlyCollection<IParameterValue> InvalidParameterValues { get; internal set; }

        /// <summary>
        /// Gets or sets Unknown Parameter Values
        /// </summary>
        public IDictionary<ParameterId, object> UnknownParameterValues { get; internal set; }

        /// <summary>
        /// Gets or sets All Imported Parameters
        ///  to remember the imported parameters pdo mapping, also the parameters that are not valid
        /// </summary>
        public ReadOnlyCollection<object> AllImportedParameters { get; internal set; }
    }
}
