using System;
using System.Net;
using System.Windows.Forms;
using Lanrovel.GuiToolbox.EditControls.IPAddress;

namespace Lanrovel.Gui.DeviceInsertionControls.Online.ChannelDetailControls
{
    /// <summary>
    /// The settings of an Ethernet connection: the device's IP address, or browsing the network from
    /// prefix.first to prefix.last for devices. An address that is no IP address is reported invalid.
    /// </summary>
    public class OpcEthernetChannelDetailControl : ChannelDetailControl
    {
        private readonly RadioButton addressChoice = new RadioButton { Text = "Address", Left = 5, Top = 35, Checked = true };
        private readonly RadioButton browseChoice = new RadioButton { Text = "Browse", Left = 110, Top = 35 };

        public OpcEthernetChannelDetailControl(string id, bool restrictSingleConnection, string ipAddress, string ipPrefix, string firstAddress, string lastAddress)
            : base(id)
        {
            Address = ipAddress;
            BrowseRange = ipPrefix + "." + firstAddress + "-" + lastAddress;
            browseChoice.Enabled = !restrictSingleConnection;
            Controls.Add(addressChoice);
            Controls.Add(browseChoice);
            browseChoice.CheckedChanged += (sender, e) =>
                BrowseRadioButtonCheckChanged?.Invoke(this, new BrowseRadioButtonCheckChangedEventArgs(browseChoice.Checked));
            AddressBox.TextChanged += (sender, e) => RaiseIpAddressValidityChanged(IPAddress.TryParse(Address, out _));
        }

        public event EventHandler<BrowseRadioButtonCheckChangedEventArgs> BrowseRadioButtonCheckChanged;

        /// <summary>
        /// The addresses browsed: prefix.first-last.
        /// </summary>
        public string BrowseRange { get; }

        public bool IsBrowseRadioButtonChecked => browseChoice.Checked;
    }
}
