using System;
using System.IO;
using System.Linq;
using System.Xml;
using Lanrovel.Engineering;
using Lanrovel.Model.ApplicationData;
using Lanrovel.Model.DeviceApplication;
using Lanrovel.Services.DeviceApplication;

namespace Lanrovel.Implementations.ApplicationData
{
    /// <summary>
    /// Reads the device password an archive carries: its UserPar.xml, a Security root whose
    /// Password element holds it, as the device application upload writes it (in a device
    /// application's passive area, at a loader archive's root). HandlerState tells a password was
    /// read; without a UserPar.xml the error index stays 0, where the file cannot be read it is 1.
    /// </summary>
    internal class PasswordFileHandler
    {
        public PasswordFileHandler(string fileName, ApplicationArchiveSubType subType)
        {
            try
            {
                using (var stream = subType == ApplicationArchiveSubType.Lda ? OpenDeviceApplicationFile(fileName) : OpenLoaderArchiveFile(fileName))
                {
                    if (stream == null)
                    {
                        return;
                    }

                    var document = new XmlDocument();
                    document.Load(stream);
                    Password = document.DocumentElement?["Password"]?.InnerText;
                    HandlerState = Password != null;
                }
            }
            catch (Exception)
            {
                HandlerErrorIndex = ApplicationArchiveHandler.ErrorArchiveNotReadable;
            }
        }

        public bool HandlerState { get; }

        public int HandlerErrorIndex { get; }

        public string Password { get; }

        private static Stream OpenDeviceApplicationFile(string fileName)
        {
            var builder = SystemManager.GetService<IDeviceApplicationBuilder>();
            var deviceApplication = builder.Open(new FileInfo(fileName));
            return deviceApplication == null ? null : builder.OpenFile(deviceApplication, ApplicationArchiveHandler.UserParameterFileName, FileType.PasswordFile);
        }

        private static Stream OpenLoaderArchiveFile(string fileName)
        {
            var archive = ApplicationArchiveHandler.OpenLoaderArchive(fileName);
            if (archive == null)
            {
                throw new IOException("The archive cannot be read: " + fileName);
            }

            var file = archive.GetFile(ApplicationArchiveHandler.UserParameterFileName);
            return file.Exists ? file.OpenRead() : null;
        }
    }
}
