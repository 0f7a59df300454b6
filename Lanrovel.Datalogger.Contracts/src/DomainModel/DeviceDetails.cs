/*
 * Settable description of a device: its name, prefix and system name plus a boolean connection
 * status. Each of these stays null or false until a caller assigns it.
 */
namespace Lanrovel.Datalogger.Contracts.Model.DomainModel
{
    public class DeviceDetails
    {
        #region Constructor

        public DeviceDetails()
        {
        }

        #endregion

        #region Properties

        public string DeviceName
        {
            get;
            set;
        }

        public string DevicePrefix
        {
            get;
            set;
        }

        public bool ConnectionStatus
        {
            get;
            set;
        }

        public string DeviceSystemName
        {
            get;
            set;
        }

        #endregion
    }
}
