/*
 * Builds a timestamped backup file path in a folder under the user's Personal folder, and
 * separately serializes a device content description into a small XML document that is returned as
 * bytes. The constructor only computes FileName and makes sure the folder exists; it never creates
 * or writes the file itself. GetContent is static and needs no instance, and nothing in this class
 * writes its bytes to FileName.
 */
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using Lanrovel.Engineering.StrategyLibrary.Common;
using Lanrovel.Model.ApplicationData;
using Lanrovel.Model.Device;
using Lanrovel.Services.Parameter;
using Unity;

namespace Lanrovel.Engineering.StrategyLibrary.Common
{
    [System.CLSCompliant(false)]
    public class BackupFile
    {
        /// <summary>
        /// Full path of the backup file, or an empty string when the constructor caught a
        /// FileNotFoundException.
        /// </summary>
        public string FileName { get; }

        public BackupFile()
        {
            try
            {
                // Create a folder for backups at user's "Personal" folder
                string pathBackupFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), @"Lanrovel\EasyStarter\ApplicationLoaderBackups");
                // The folder is created during construction, so it exists before any caller writes
                // to FileName.
                if (!Directory.Exists(pathBackupFolder))
                {
                    Directory.CreateDirectory(pathBackupFolder);
                }

                // Each component is zero-padded: hour 9, minute 5 and second 3 give the prefix
                // "090503", followed by an underscore and then the four-digit year with two-digit
                // month and day.
                string now = string.Format(CultureInfo.InvariantCulture, "{0:D2}{1:D2}{2:D2}_{3:D4}{4:D2}{5:D2}"
                    , DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second
                    , DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);

                //Create the filename with a formatted timestamp "HHmmss_yyyyMMdd" as part of the filename
                string myBackupFileName = string.Format(CultureSettings.RegionalSettings, "ApplicationLoaderBackup_{0}.lfl", now);

                // The resulting name has the form ApplicationLoaderBackup_HHmmss_yyyyMMdd.lfl and
                // is joined with the folder to make an absolute path.
                FileName = Path.Combine(pathBackupFolder, myBackupFileName);
            }
            catch (FileNotFoundException)
            {
                FileName = string.Empty;
            }
        }

        /// <summary>
        /// Writes an ExportFolderContent root carrying StorePath and FileVersion "1.0", a Version
        /// element with the firmware version, and an Ident element whose Firmware attribute holds
        /// the device type, next to the module slot, memory module and safety module types. Returns
        /// null if any step throws, for instance when dataContentDescription is null.
        /// </summary>
        public static ReadOnlyCollection<byte> GetContent(IDataContentDescription dataContentDescription, string storePath)
        {
            // CloseOutput is false, so closing the writer leaves the memory stream open; the
            // stream is closed only after its bytes have been copied out.
            var settings = new System.Xml.XmlWriterSettings
            {
                OmitXmlDeclaration = false,
                ConformanceLevel = System.Xml.ConformanceLevel.Document,
                CloseOutput = false
            };
            var ms = new MemoryStream();

            try
            {
                System.Xml.XmlWriter writer = System.Xml.XmlWriter.Create(ms, settings);
                writer.WriteStartDocument();
                writer.WriteStartElement("ExportFolderContent");
                writer.WriteAttributeString("StorePath", storePath);
                writer.WriteAttributeString("FileVersion", "1.0");

                writer.WriteStartElement("Version");
                writer.WriteAttributeString("Firmware", dataContentDescription.Version);
                writer.WriteEndElement();

                writer.WriteStartElement("Ident");
                writer.WriteAttributeString("Firmware", dataContentDescription.DeviceType);
                writer.WriteAttributeString("ModuleSlot1", dataContentDescription.ModuleSlot1Type);
                writer.WriteAttributeString("ModuleSlot2", dataContentDescription.ModuleSlot2Type);
                writer.WriteAttributeString("MemoryModule", dataContentDescription.MemoryModuleType);
                writer.WriteAttributeString("SafetyModule", dataContentDescription.SafetyModuleType);
                writer.WriteEndElement();

                writer.WriteEndElement();
                writer.WriteEndDocument();
                // Flush and Close have to come before ToArray, otherwise XML still buffered in the
                // writer could be missing from the result.
                writer.Flush();
                writer.Close();
            }
            catch (Exception)
            {
                return null;
            }

            var result = new ReadOnlyCollection<byte>(ms.ToArray());
            ms.Close();
            return result;
        }
    }
}
