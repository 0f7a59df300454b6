#region Using Directives

using System.Collections.Generic;
using Lanrovel.Engineering;
using Opc.Ua;
using Lanrovel.Services.Configuration;

#endregion

namespace Lanrovel.DriveServer
{
    /// <summary>
    /// This class provides some properties to share between CertificateHandling and ClientCallPopUp.
    /// </summary>
    internal class CertificateHandlingBase
    {
        /// <summary>
        /// Returns the endpoint url.
        /// </summary>
        public static string EndpointUrl { get; set; }

        /// <summary>
        /// Returns if the certificate handling dialog is active.
        /// </summary>
        public static bool CertHandlingFormStarted { get; set; }

        /// <summary>
        /// Creates a new instance of the CertificateHandlingBase class.
        /// </summary>
        /// <param name="serverEndpoints">Reference to server enpoints.</param>
        public CertificateHandlingBase(IEnumerable<EndpointDescription> serverEndpoints)
        {
            // A null endpoint list leaves EndpointUrl as it was.
            if (serverEndpoints != null)
            {
                foreach (EndpointDescription endp in serverEndpoints)
                {
                    // Of the endpoints that require binary encoding the last one wins, and with
                    // none EndpointUrl is left unchanged.
                    if (endp.EncodingSupport == BinaryEncodingSupport.Required)
                    {
                        EndpointUrl = endp.EndpointUrl;
                    }
                }
            }

            // The configuration service is only asked once SystemManager is initialized; otherwise
            // the defaults below are used.
            IConfiguration config = null;

            if (SystemManager.IsInitialized)
            {
                config = SystemManager.GetService<IConfiguration>();
            }

            if (config != null)
            {
                UseAutoPopUp = config.GetValue("OpcUaServer.AutoPopUp", true);
                // Tooltip display time in milliseconds; the default 15000 is 15 seconds.
                ToolTipTime = config.GetValue("OpcUaServer.ToolTipTime", 15000);
            }
            else
            {
                // These defaults match the fallbacks given to GetValue, so a missing service or
                // missing keys behave the same.
                UseAutoPopUp = true;
                ToolTipTime = 15000;
            }
        }

        /// <summary>
        /// Gets or sets, if the client popup should automatically opened.
        /// </summary>
        public static bool UseAutoPopUp { get; internal set; }

        /// <summary>
        /// Returns the value of the ml secs tool tip stay.
        /// </summary>
        public static int ToolTipTime { get; internal set; }
    }
}
