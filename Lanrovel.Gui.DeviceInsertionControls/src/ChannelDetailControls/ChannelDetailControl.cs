using System;
using System.Linq;
using System.Windows.Forms;
using Lanrovel.Engineering;
using Lanrovel.GuiToolbox.EditControls.IPAddress;
using Lanrovel.Model.Communication;
using Lanrovel.Model.Configuration;
using Lanrovel.Model.ConnectionManager;
using Lanrovel.Services.Communication;
using Lanrovel.Services.Configuration;

namespace Lanrovel.Gui.DeviceInsertionControls.Online.ChannelDetailControls
{
    /// <summary>
    /// The settings of one way of going online (its id names them in the configuration): the address of the
    /// device on the channel. With an address the connection to it is created; without one the channel is
    /// searched and every device it finds is a connection.
    /// </summary>
    public class ChannelDetailControl : UserControl
    {
        private readonly TextBox address = new TextBox { Left = 80, Top = 5, Width = 200 };

        public ChannelDetailControl(string id)
        {
            Id = id;
            Controls.Add(new Label { Text = "Address", Left = 5, Top = 8, Width = 70 });
            Controls.Add(address);
        }

        public event EventHandler<IpAddressValidityChangedEventArgs> IpAddressValidityChangedEvent;

        public string Id { get; }

        /// <summary>
        /// The device's address on the channel; empty searches the channel.
        /// </summary>
        public string Address
        {
            get => address.Text.Trim();
            set => address.Text = value;
        }

        protected TextBox AddressBox => address;

        protected void RaiseIpAddressValidityChanged(bool isValid)
        {
            IpAddressValidityChangedEvent?.Invoke(this, new IpAddressValidityChangedEventArgs(isValid));
        }

        public virtual ReadOnlyCollection<IConnection> CreateConnections(IChannel channel)
        {
            var communication = SystemManager.GetService<ICommunication>();
            if (!channel.IsOpen)
            {
                communication.Open(channel);
            }

            if (Address.Length == 0)
            {
                return communication.GetAvailableConnections(channel);
            }

            var result = communication.CreateConnection(channel, Address);
            return new ReadOnlyCollection<IConnection>(result.HasError ? new IConnection[0] : new[] { result.ResultObject });
        }

        public ConnectionInformation GetConnectionInformation(IChannel channel)
        {
            return new ConnectionInformation(Address, channel.Id);
        }

        public virtual void SaveSettings(IConfiguration configuration)
        {
            configuration.SetValue(StorageOption.User, Id + ".Address", Address);
        }

        public virtual void RestoreSettings(IConfiguration configuration)
        {
            Address = configuration.GetValue(Id + ".Address", Address);
        }
    }
}
