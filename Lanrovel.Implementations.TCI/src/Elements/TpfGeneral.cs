namespace Lanrovel.Implementations.TCI.TPF.Elements
{
    #region Using Directives

    using Lanrovel.Model.TCI.TPF;

    #endregion

    /// <summary>
    /// Defines the <see cref="TpfGeneral" />.
    /// </summary>
    internal class TpfGeneral : ITpfGeneral
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TpfGeneral"/> class.
        /// </summary>
        /// <param name="currentLanguage">The currentLanguage<see cref="string"/>.</param>
        /// <param name="projectRelatedPath">The projectRelatedPath<see cref="string"/>.</param>
        /// <param name="plcId">The plcId<see cref="string"/>.</param>
        /// <param name="plcName">The plcName<see cref="string"/>.</param>
        /// <param name="schemaPath">The schemaPath<see cref="string"/>.</param>
        public TpfGeneral(string currentLanguage, string projectRelatedPath, string plcId, string plcName, string schemaPath)
        {
            // These five values come from mandatory attributes; the settable properties below
            // depend on the version or are optional and may stay null.
            this.CurrentLanguage = currentLanguage;
            this.ProjectRelatedPath = projectRelatedPath;
            this.PlcId = plcId;
            this.PlcName = plcName;
            this.SchemaPath = schemaPath;
        }

        /// <summary>
        /// Gets the CurrentLanguage.
        /// </summary>
        public string CurrentLanguage { get; private set; }

        /// <summary>
        /// Gets or sets the SelectedEntryPoint.
        /// </summary>
        public string SelectedEntryPoint { get; internal set; }

        /// <summary>
        /// Gets or sets the BusCategory.
        /// </summary>
        public string BusCategory { get; internal set; }

        /// <summary>
        /// Gets or sets the DisplayNameEngineeringSystem.
        /// </summary>
        public string DisplayNameEngineeringSystem { get; internal set; }

        /// <summary>
        /// Gets or sets the CommServerProgId.
        /// </summary>
        public string CommServerProgId { get; internal set; }

        /// <summary>
        /// Gets the ProjectRelatedPath.
        /// </summary>
        public string ProjectRelatedPath { get; private set; }

        /// <summary>
        /// Gets the PlcId.
        /// </summary>
        public string PlcId { get; private set; }

        /// <summary>
        /// Gets the PlcName.
        /// </summary>
        public string PlcName { get; private set; }

        /// <summary>
        /// Gets the SchemaPath.
        /// </summary>
        public string SchemaPath { get; private set; }
    }
}
