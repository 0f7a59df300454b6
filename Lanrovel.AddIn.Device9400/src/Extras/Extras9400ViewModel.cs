namespace Lanrovel.AddIn.Device9400.Extras
{
    using System.ComponentModel;
    using Lanrovel.Engineering;
    using Lanrovel.Model.ProjectManager;
    using Lanrovel.Model.Device;
    using Lanrovel.Services.ConnectionManager;

    /// <summary>The extras page's data: the device and the communication path it is reached by.</summary>
    public class Extras9400ViewModel : INotifyPropertyChanged
    {
        public Extras9400ViewModel(IDevice device)
        {
            Device = device;
            UpdateCommunicationPath();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public IDevice Device { get; }

        /// <summary>The address path of the device's stored connection; empty without one.</summary>
        public string CommunicationPath { get; private set; }

        public void UpdateCommunicationPath()
        {
            var connectionManager = SystemManager.GetService<IConnectionManager>();
            var connection = connectionManager.GetConnection(Device);
            CommunicationPath = connection == null ? string.Empty : connectionManager.GetDisplayAddressPath(connection);
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(CommunicationPath)));
        }
    }
}
