namespace Lanrovel.Implementations.TCI.TPF.Elements
{
    #region Using Directives

    using System.Collections.Generic;

    using Lanrovel.Engineering;
    using Lanrovel.Model.TCI.TPF;

    #endregion

    /// <summary>
    /// Defines the <see cref="TpfConformanceClass" />.
    /// </summary>
    internal class TpfConformanceClass : ITpfConformanceClass
    {
        #region Fields

        /// <summary>
        /// Defines the optionalFeatures.
        /// </summary>
        private readonly List<string> optionalFeatures = new List<string>();

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="TpfConformanceClass"/> class.
        /// </summary>
        /// <param name="conformanceClass">The conformanceClass<see cref="ConformanceClass"/>.</param>
        public TpfConformanceClass(ConformanceClass conformanceClass)
        {
            // Optional features are added after construction, through AddOptionalFeature only.
            ConformanceClass = conformanceClass;
        }

        /// <summary>
        /// Gets the ConformanceClass.
        /// </summary>
        public ConformanceClass ConformanceClass { get; private set; }

        /// <summary>
        /// Gets the OptionalFeatures.
        /// </summary>
        public ReadOnlyCollection<string> OptionalFeatures => new ReadOnlyCollection<string>(this.optionalFeatures);

        /// <summary>
        /// The AddOptionalFeature.
        /// </summary>
        /// <param name="name">The name<see cref="string"/>.</param>
        internal void AddOptionalFeature(string name)
        {
            this.optionalFeatures.Add(name);
        }
    }
}
