using System;
using System.Collections.Generic;
using Lanrovel.Engineering;
using Lanrovel.Model.JalreRioInstallation;

namespace Lanrovel.Services.JalreRioInstallation
{
    /// <summary>
    /// The installed sister tools of the product: lists them and starts them.
    /// </summary>
    [Service]
    public interface IJalreRioInstallation
    {
        ReadOnlyCollection<IProgram> Programs { get; }

        event EventHandler InstallationChanged;

        void Execute(IProgram program, IExecutableInfo executableInfo);

        IList<IProgram> GetInstalledToolsList();
    }
}
