namespace Soltano.Driver.Common
{
    using System.Collections.Generic;
    using Soltano.Driver.Contracts;
    using Soltano.Logger.Contracts;

    /// <summary>
    /// The base class of a SOLTANO protocol.
    /// </summary>
    public abstract class ProtocolCommon
    {
        /// <summary>
        /// Gets or sets the logger.
        /// </summary>
        protected ISoltanoLog Log { get; set; }

        /// <summary>
        /// Gets or sets the log mask.
        /// </summary>
        protected LogCat LogMask { get; set; }

        /// <summary>
        /// Gets or sets the transmit timeout.
        /// </summary>
        protected int TransmitTimeout { get; set; }

        /// <summary>
        /// Gets or sets the receive timeout.
        /// </summary>
        protected int ReceiveTimeout { get; set; }

        /// <summary>
        /// Gets or sets the configuration data.
        /// </summary>
        protected Dictionary<string, string> ConfigData { get; }

        /// <summary>
        /// Gets the link.
        /// </summary>
        protected LinkCommon LinkParent { get; }

        /// <summary>
        /// Gets or sets the link ID.
        /// </summary>
        protected string LinkId { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProtocolCommon"/> class.
        /// </summary>
        /// <param name="linkParent">The link parent.</param>
        /// <param name="configData">The configuration dictionary.</param>
        /// <param name="log">The logger.</param>
        /// <param name="logMask">The log mask.</param>
        protected ProtocolCommon(LinkCommon linkParent, Dictionary<string, string> configData
            , ISoltanoLog log, LogCat logMask)
        {
            // The parent link and the configuration dictionary are stored by reference, not
            // copied. Later changes made through the link's dictionary are therefore visible here.
            LinkParent = linkParent;
            ConfigData = configData;
            Log = log;
            // The caller's mask is adjusted so that Platform events are always removed and Soltano
            // events are always added. Because & binds tighter than |, the Soltano bit stays set even
            // if the caller passed it cleared.
            LogMask = logMask & ~LogCat.Platform | LogCat.Soltano;
        }

        /// <summary>
        /// Connect to an adapter.
        /// </summary>
        /// <param name="linkId">The adapter id.</param>
        /// <returns>Returns an error code.</returns>
        public abstract DriverResult Connect(string linkId);
    }
}
