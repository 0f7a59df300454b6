using System;

namespace Lanrovel.GuiToolbox.EditControls.IPAddress
{
    /// <summary>
    /// Tells whether browsing for the devices of a network is chosen now.
    /// </summary>
    public class BrowseRadioButtonCheckChangedEventArgs : EventArgs
    {
        public BrowseRadioButtonCheckChangedEventArgs(bool browseRadioButtonChecked)
        {
            BrowseRadioButtonChecked = browseRadioButtonChecked;
        }

        public bool BrowseRadioButtonChecked { get; }
    }
}
