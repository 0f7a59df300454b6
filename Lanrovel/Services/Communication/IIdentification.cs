using Lanrovel.Engineering;
using System;
using Lanrovel.Engineering.Infrastructure.ProgressNotification;
using Lanrovel.Model.Communication;

namespace Lanrovel.Services.Communication
{
    /// <summary>
    /// Identifies the device and modules behind an online connection.
    /// </summary>
    [Service]
    public interface IIdentification
    {
        /// <summary>The application loader's call: without a process handler.</summary>
        IIdentificationResult Identify(IConnection connection);

        IIdentificationResult Identify(IConnection connection, IIdentificationProcessHandler processHandler);
        IIdentificationResult Identify(IConnection connection, IIdentificationProcessHandler processHandler, IProgress<Percentage> progress);
    }
}
