namespace Lanrovel.Implementations.ParameterFileManager
{
    using System.Collections.Generic;
    using Lanrovel.Model.Device;
    using Lanrovel.Engineering;
    using Lanrovel.Model.ParameterFileManager;

    /// <summary>
    /// Data Set That Holds Parameter Sets
    /// </summary>
    internal class ParameterFileDataSet : IParameterFileDataSet
    {
        /// <summary>
        /// List Of Parameter Sets
        /// </summary>
        private readonly List<IParameterSetValues> parameterSets = new List<IParameterSetValues>();

        /// <summary>
        /// Initializes a new instance of the <see cref="ParameterFileDataSet"/> class.
        /// </summary>
        /// <param name="parameterFileInfo">Parameter File Base Class</param>
        /// <param name="device">Device</param>
        public ParameterFileDataSet(IParameterFileInfo parameterFileInfo, IDevice device)
        {
            // Both references are stored as given; null is not checked.
            this.ParameterFileInfo = parameterFileInfo;
            this.Device = device;
        }

        /// <summary>
        /// Gets Parameter File Info
        /// </summary>
        public IParameterFileInfo ParameterFileInfo { get; private set; }

        /// <summary>
        /// Gets Device
        /// </summary>
        public IDevice Device { get; private set; }

        /// <summary>
        /// Gets ReadOnly Collection of ParameterSets
        /// </summary>
        public ReadOnlyCollection<IParameterSetValues> ParameterSets
        {
            get
            {
                // Each call returns a new read-only wrapper over the live list, so sets added
                // later are visible through it.
                return new ReadOnlyCollection<IParameterSetValues>(this.parameterSets);
            }
        }

        /// <summary>
        /// Add Parameter Set
        /// </summary>
        /// <param name="parameterSet">Parameter Set</param>
        public void Add(ParameterSet parameterSet)
        {
            // Sets keep the order in which they are added.
            this.parameterSets.Add(parameterSet);
        }
    }
}
