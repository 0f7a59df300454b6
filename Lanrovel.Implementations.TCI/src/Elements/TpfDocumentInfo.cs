namespace Lanrovel.Implementations.TCI.TPF.Elements
{
    #region Using Directives

    using System;

    using Lanrovel.Model.TCI.TPF;

    #endregion

    /// <summary>
    /// Defines the <see cref="TpfDocumentInfo" />.
    /// </summary>
    internal class TpfDocumentInfo : ITpfDocumentInfo
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TpfDocumentInfo"/> class.
        /// </summary>
        /// <param name="versionValue">The versionValue<see cref="string"/>.</param>
        public TpfDocumentInfo(string versionValue)
        {
            // A leading "v" or "V" is dropped, e.g. "v1.1" parses as 1.1.
            if (versionValue.StartsWith("v", StringComparison.OrdinalIgnoreCase))
            {
                versionValue = versionValue.Substring(1);
            }

            try
            {
                Version version = new Version(versionValue);
                this.Version = version;
            }
            catch (Exception e)
            {
                throw new TCIException("Invalid version at tpf document info", e);
            }
        }

        /// <summary>
        /// Gets the Version.
        /// </summary>
        public Version Version { get; private set; }

        /// <summary>
        /// Gets a value indicating whether IsVersion1Dot1.
        /// </summary>
        public bool IsVersion1Dot1 => this.Version == new Version(1, 1);
    }
}
