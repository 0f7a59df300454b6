using System.Collections.Generic;
using Lanrovel.Engineering;

namespace Lanrovel.Services.Packages
{
    /// <summary>
    /// Tells from the server's tool hint file which engineering tools are new or newer than the installed ones.
    /// </summary>
    [Service]
    public interface IToolsHintManager
    {
        bool IsToolsUpdateAvailable();

        IList<LanrovelToolHintsTool> RetrieveNewToolsList();

        void SaveServerChecksum();

        bool ToolsTabPageVisited { get; set; }

        bool PackagesTabPageVisited { get; set; }
    }
}
