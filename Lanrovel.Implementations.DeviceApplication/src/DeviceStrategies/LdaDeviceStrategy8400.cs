namespace Lanrovel.Implementations.DeviceApplication.DeviceStrategies
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Xml;

    using Lanrovel.Engineering;
    using Lanrovel.Engineering.AddOns;
    using Lanrovel.Model.Device;
    using Lanrovel.Model.DeviceApplication;
    using Lanrovel.Services.ApplicationLogic;
    using Lanrovel.Services.DeviceApplication;

    /// <summary>Device application strategy for the 8400 device family.</summary>
    internal class LdaDeviceStrategy8400 : LdaDeviceStrategyBase
    {
        /// <summary>The device password file name.</summary>
        private const string DevicePasswordFileName = "UserPar.xml";

        /// <summary>The device application builder.</summary>
        private IDeviceApplicationBuilder deviceApplicationBuilder;

        /// <summary>
        /// Resolved lazily through the OfflineDeviceFacade property; read the property, not this
        /// field, so the service is fetched on first use.
        /// </summary>
        private IOfflineDeviceFacade offlineDeviceFacade;

        /// <summary>
        /// Gets or sets the context.
        /// </summary>
        /// <value>The context.</value>
        public object Context { get; set; }

        /// <summary>
        /// Determines whether this instance [can insert device] the specified device application.
        /// </summary>
        /// <param name="deviceApplicationPreview">The device application preview.</param>
        /// <returns><c>IResult{bool}</c> where the boolean indicates the result.</returns>
        public override IResult<bool> CanInsertDevice(DeviceApplicationPreview deviceApplicationPreview)
        {
            // 8400 devices are only insertable when the Automotive add-on is present; without it
            // the base checks are never reached.
            if (!AddOnManager.IsInstalled(AddOns.Automotive))
            {
                return new Result<bool>(false, Properties.Resources.DeviceTypeNotSupported);
            }

            // The base always allows insertion, so with the add-on installed this currently
            // returns true with no message.
            return base.CanInsertDevice(deviceApplicationPreview);
        }

        /// <summary>
        /// Called after a device is added to the system by a device application.
        /// <para>
        /// NOTE: The device exists only within the memory and is not not yet commited to disk.
        /// </para>
        /// </summary>
        /// <param name="device">The added device.</param>
        /// <param name="deviceApplication">The device application widthin the inserted devcie is contained.</param>
        public override void DeviceInserted(IDevice device, IDeviceApplication deviceApplication)
        {
            // A device application without the password file yields a null stream, and the device
            // password is then left untouched.
            var devicePasswordStream = this.DeviceApplicationBuilder.OpenFile(
                deviceApplication, DevicePasswordFileName, FileType.ParameterFile);
            if (devicePasswordStream != null)
            {
                // The static overload also closes the stream, so the Close below runs on an
                // already closed stream.
                var devicePassword = ReadDevicePassword(devicePasswordStream);
                devicePasswordStream.Close();

                // The device exists only in memory here, so the password is set on the in-memory
                // device before it is committed.
                this.OfflineDeviceFacade.SetDevicePassword(device, devicePassword);
            }
        }

        /// <summary>
        /// Called by the device strategy before a device application is saved by the save operation pipeline.
        /// </summary>
        /// <param name="device">The device that should get saved within the device application.</param>
        /// <param name="deviceApplicationFile">The device application preview file wherein the device should get saved.</param>
        public override void SavingDeviceApplication(IDevice device, IDeviceApplication deviceApplicationFile)
        {
            // An empty or null password writes no password file, so a later insert of this
            // application leaves the device password unchanged.
            var devicePassword = this.OfflineDeviceFacade.GetDevicePassword(device);

            if (!string.IsNullOrEmpty(devicePassword))
            {
                var stream = new MemoryStream();
                CreateDevicePasswordFile(stream, devicePassword);
                // ToArray copies the whole buffer regardless of position, so resetting the
                // position only matters for readers of the stream itself.
                stream.Position = 0;

                this.DeviceApplicationBuilder.AddFile(
                    deviceApplicationFile, stream.ToArray(), FileType.ParameterFile, DevicePasswordFileName);
                stream.Close();
            }
        }

        /// <summary>
        /// Verifies the device passwords.
        /// </summary>
        /// <param name="deviceApplicationPreview">The device application preview.</param>
        /// <returns>Always true.</returns>
        public override bool VerifyPasswords(DeviceApplicationPreview deviceApplicationPreview)
        {
            // The password read here is not compared with anything, so this method returns true
            // even when the file is missing or unreadable.
            string devicePwInUserPar = null;
            // Throws ArgumentNullException for a null preview, and a missing file gives a null
            // stream.
            var stream = this.OpenRead(
                deviceApplicationPreview, DevicePasswordFileName, FileType.ParameterFile);
            if (stream != null)
            {
                devicePwInUserPar = ReadDevicePassword(stream);
                stream.Close();
            }

            return true;
        }

        /// <summary>
        /// Reads the device password.
        /// </summary>
        /// <param name="deviceApplicationPreview">The device application preview.</param>
        /// <returns>Possibly null.</returns>
        public override string ReadDevicePassword(DeviceApplicationPreview deviceApplicationPreview)
        {
            // Null is returned both when the file is absent and when it has no Security/Password
            // element.
            string devicePasswordInUserPar = null;
            var stream = this.OpenRead(
                deviceApplicationPreview, DevicePasswordFileName, FileType.ParameterFile);
            if (stream != null)
            {
                devicePasswordInUserPar = ReadDevicePassword(stream);
                stream.Close();
            }

            return devicePasswordInUserPar;
        }

        /// <summary>
        /// Maps the slot type strings of the 8400 family to module slots; any other type gives
        /// ModuleSlot.None.
        /// </summary>
        public override ModuleSlot GetModuleSlot(ISlot slot)
        {
            var moduleSlot = ModuleSlot.None;
            switch (slot.Type)
            {
                case "MCI8400":
                    moduleSlot = ModuleSlot.MCI;
                    break;
                case "MSI8400":
                    moduleSlot = ModuleSlot.MSI;
                    break;
                default:
                    break;
            }

            return moduleSlot;
        }

        /// <summary>
        /// Reads the device password from the stream.
        /// </summary>
        /// <param name="stream">The stream.</param>
        /// <returns>The password or null.</returns>
        private static string ReadDevicePassword(Stream stream)
        {
            var doc = new XmlDocument();
            // Without a resolver, external DTDs and entities in the loaded file are not fetched.
            doc.XmlResolver = null;
            doc.Load(stream);
            // The stream is closed here, so callers must not read from it afterwards.
            stream.Close();

            // The path is relative to the document, so it matches only when Security is the root
            // element, as CreateDevicePasswordFile writes it.
            var passwordElementNode = doc.SelectSingleNode("Security/Password");
            return passwordElementNode == null ? null : passwordElementNode.InnerText;
        }

        /// <summary>
        /// Creates the device password file.
        /// </summary>
        /// <param name="stream">The stream.</param>
        /// <param name="password">The password.</param>
        private static void CreateDevicePasswordFile(Stream stream, string password)
        {
            // A null password leaves the stream empty; SavingDeviceApplication already skips null
            // and empty passwords.
            if (password != null)
            {
                var document = new XmlDocument();
                var securityElement = document.CreateElement("Security");
                document.AppendChild(securityElement);

                // The reader does not check FileVersion.
                securityElement.SetAttribute("FileVersion", "1");

                var passwordElement = document.CreateElement("Password");
                securityElement.AppendChild(passwordElement).InnerText = password;

                document.Save(stream);
            }
        }


        /// <summary>
        /// Gets the device application builder.
        /// </summary>
        /// <value>The device application builder.</value>
        private IDeviceApplicationBuilder DeviceApplicationBuilder
        {
            get
            {
                // Fetched once per strategy instance; the factory creates a new instance on every
                // call, so each strategy resolves its own service.
                return this.deviceApplicationBuilder ?? (this.deviceApplicationBuilder = SystemManager.GetService<IDeviceApplicationBuilder>());
            }
        }

        private IOfflineDeviceFacade OfflineDeviceFacade
        {
            get
            {
                return this.offlineDeviceFacade ?? (this.offlineDeviceFacade = SystemManager.GetService<IOfflineDeviceFacade>());
            }
        }
    }
}
