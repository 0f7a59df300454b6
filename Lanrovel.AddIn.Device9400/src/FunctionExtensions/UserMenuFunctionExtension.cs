/*
 * Reads the parameters of a device's user menu from a file in its device application. ReadUserMenu
 * needs Device set and both services present; it picks a file through GetUserMenuFile, opens it
 * with the application builder and parses it either as XML or as a binary keypad file, returning
 * CodeIds in file order. A missing device, application or file, or a parse failure, yields null
 * rather than an empty collection.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml;
using Lanrovel.Engineering;
using Engineering.ComponentModel.FunctionStrategies;
using Lanrovel.FunctionExtensions.UserMenu;
using Lanrovel.Model.Device;
using Lanrovel.Model.DeviceApplication;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.DeviceApplication;

#pragma warning disable 1591

namespace Lanrovel.AddIn.Device9400.FunctionExtensions
{
    internal class UserMenuFunctionExtension : IUserMenuFunctionExtension
    {
        /// <summary>
        /// Services are injected only when the SystemManager is initialized; otherwise both
        /// dependency properties stay null until assigned, and ReadUserMenu uses both.
        /// </summary>
        public UserMenuFunctionExtension()
        {
            if (SystemManager.IsInitialized)
            {
                SystemManager.InjectServices(this);
            }
        }

        [Unity.Dependency]
        public IDeviceApplicationManager DeviceApplicationManager { get; set; }
        
        [Unity.Dependency]
        public IDeviceApplicationBuilder DeviceApplicationBuilder { get; set; }

        #region Implementation of IFunctionStrategy

        public object Context { get; set; }

        #endregion

        #region Implementation of IUserMenuFunctionExtension

        /// <summary>
        /// Must be set before ReadUserMenu; while it is null that method returns null.
        /// </summary>
        public IDevice Device { get; set; }

        public Lanrovel.Engineering.ReadOnlyCollection<ParameterId> ReadUserMenu()
        {
            if (Device == null)
            {
                return null;
            }

            var deviceApplication = DeviceApplicationManager.GetDeviceApplication(Device);
            if (deviceApplication == null)
            {
                return null;
            }

            var userMenuFile = GetUserMenuFile(deviceApplication);

            Lanrovel.Engineering.ReadOnlyCollection<ParameterId> userMenu;
            if (userMenuFile != null)
            {
                // The stream is disposed right after parsing; the keypad parser first copies it
                // whole into memory.
                using (var stream = DeviceApplicationBuilder.OpenFile(deviceApplication, userMenuFile.FileInformation))
                {
                    userMenu = userMenuFile.IsKeypadFile ? ReadUserMenuFromKeypadFile(stream) : ReadUserMenuFromXml(stream);
                }
            }
            else
            {
                return null;
            }

            return userMenu;
        }

        /// <summary>
        /// XML files win: keypad files are searched only when no name matches the XML pattern. Both
        /// patterns are unanchored and case-sensitive, so any name containing e.g. "menuuser.abc"
        /// matches the second, and the first match in enumeration order is taken.
        /// </summary>
        private UserMenuFile GetUserMenuFile(IDeviceApplication deviceApplication)
        {
            var files = DeviceApplicationBuilder.GetFiles(deviceApplication, FileType.User);
            // Reuses the sequence when it is already a list so that it can be walked twice without
            // fetching it again.
            var fileInformations = files as IList<IFileInformation> ?? files.ToList();

            UserMenuFile result = null;

            foreach (var fileInformation in fileInformations)
            {
                var regEx = new Regex("UserMenu.xml");
                if (regEx.Match(fileInformation.FileName).Success)
                {
                    result = new UserMenuFile(fileInformation, false);
                    break;
                }
            }

            if (result == null)
            {
                foreach (var fileInformation in fileInformations)
                {
                    var regEx = new Regex(@"menuuser\.\w{3}");
                    if (regEx.Match(fileInformation.FileName).Success)
                    {
                        result = new UserMenuFile(fileInformation, true);
                        break;
                    }
                }
            }

            return result;
        }

        #endregion

        #region Private methods

        private Lanrovel.Engineering.ReadOnlyCollection<ParameterId> ReadUserMenuFromXml(Stream stream)
        {
            var document = new XmlDocument();
            // Without a resolver the document loads without fetching external resources it refers
            // to.
            document.XmlResolver = null;
            var parameters = new Collection<ParameterId>();
            try
            {
                document.Load(stream);

                // The path is relative to the document node, so only Parameter children of a root
                // element named UserMenu are read; e.g. <Parameter Code="12" Subcode="1"/> yields
                // CodeId(12, 1).
                var nodes = document.SelectNodes("UserMenu/Parameter");
                if (nodes != null)
                {
                    foreach (var node in nodes)
                    {
                        var element = node as XmlElement;
                        if (element != null)
                        {
                            var codeAttribute = element.GetAttribute("Code");
                            var subcodeAttribute = element.GetAttribute("Subcode");

                            int code, subCode;
                            // Elements lacking either attribute, or with non-integer text in one,
                            // are skipped; a load error instead discards everything and returns
                            // null.
                            if (!string.IsNullOrEmpty(codeAttribute) &&
                                !string.IsNullOrEmpty(subcodeAttribute) &&
                                int.TryParse(codeAttribute, out code) &&
                                int.TryParse(subcodeAttribute, out subCode))
                            {
                                parameters.Add(new CodeId(code, subCode));
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                return null;
            }

            return new Lanrovel.Engineering.ReadOnlyCollection<ParameterId>(parameters);
        }

        private static Lanrovel.Engineering.ReadOnlyCollection<ParameterId> ReadUserMenuFromKeypadFile(Stream stream)
        {
            var parameters = new Collection<ParameterId>();
            try
            {
                // Copying into memory lets the reader jump to the entry offset whether or not the
                // source stream can seek.
                var memoryStream = new MemoryStream();
                stream.CopyTo(memoryStream);
                memoryStream.Position = 0;

                // BinaryReader reads little-endian values. The header is a uint32 length, a uint16
                // version (below 3 is rejected), a uint16 family, 16 reserved bytes, a uint32
                // checksum and a uint16 block count that must be 2.
                var reader = new BinaryReader(memoryStream);

                reader.ReadUInt32(); /* Length */

                if (reader.ReadUInt16() < 3) /* file version */
                    return null;

                reader.ReadUInt16(); /* device family */
      
                reader.ReadBytes(16); /* reserved */

                reader.ReadUInt32(); /* parameter set checksum */

                if (reader.ReadUInt16() != 2) /* Count of blocks */
                    return null;

                // Four uint32/uint16 pairs and one uint32 are skipped, so the entry count sits at
                // byte 58 and its uint32 offset at byte 60.
                reader.ReadUInt32(); 
                reader.ReadUInt16(); 

                reader.ReadUInt32();
                reader.ReadUInt16();

                reader.ReadUInt32();
                reader.ReadUInt16();

                reader.ReadUInt32();
                reader.ReadUInt16();

                reader.ReadUInt32();
        
                var blockCount = reader.ReadUInt16();
                var blockOffset = reader.ReadUInt32();

                // The offset counts from the start of the file.
                reader.BaseStream.Position = blockOffset;

                // Each entry is five uint16 values, 10 bytes: bank, code, subcode, min, max. Only
                // banks 2 and 3 are kept, e.g. bank 2, code 5, subcode 1 adds CodeId(5, 1).
                for (var i = 0; i < blockCount; i++)
                {
                    ushort bank = reader.ReadUInt16();
                    ushort code = reader.ReadUInt16();
                    ushort subcode = reader.ReadUInt16();
                    reader.ReadUInt16(); /* minValue */
                    reader.ReadUInt16(); /* maxValue */

                    if (bank == 2 || bank == 3)
                    {
                        parameters.Add(new CodeId(code, subcode));
                    }
                }
            }
            catch
            {
                // A truncated or malformed file makes a read throw, so a partly read list is never
                // returned.
                return null;
            }

            return new Lanrovel.Engineering.ReadOnlyCollection<ParameterId>(parameters);
        }

        #endregion

        #region Private class

        /// <summary>
        /// Pairs the chosen file with the parser to use: true selects the binary keypad reader,
        /// false the XML reader.
        /// </summary>
        private class UserMenuFile
        {
            public UserMenuFile(IFileInformation fileInformation, bool isKeypadFile)
            {
                FileInformation = fileInformation;
                IsKeypadFile = isKeypadFile;
            }

            public IFileInformation FileInformation { get; private set; }

            public bool IsKeypadFile { get; private set; }
        }

        #endregion
    }
}
