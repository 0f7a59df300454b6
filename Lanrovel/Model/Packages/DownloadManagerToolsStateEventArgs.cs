using System;

namespace Lanrovel.Model.Packages
{
    /// <summary>
    /// The new state of the tools offered on the server.
    /// </summary>
    public class DownloadManagerToolsStateEventArgs : EventArgs
    {
        public DownloadManagerToolsStateEventArgs(ToolsState toolsState)
        {
            this.ToolsState = toolsState;
        }

        public ToolsState ToolsState { get; }
    }
}
