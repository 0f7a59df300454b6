using System;

namespace Lanrovel.GuiToolbox.EditControls.IPAddress
{
    /// <summary>
    /// Tells whether the address entered is valid now.
    /// </summary>
    public class IpAddressValidityChangedEventArgs : EventArgs
    {
        public IpAddressValidityChangedEventArgs(bool isValid)
        {
            IsValid = isValid;
        }

        public bool IsValid { get; }
    }
}
