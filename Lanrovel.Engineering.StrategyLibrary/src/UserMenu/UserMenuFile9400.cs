/*
 * Loads a device's user menu by copying a menu file from the device's application directory into
 * the local temporary directory through the GciManager connection, then parsing it into code and
 * subcode ids. Device and GciManager must be set before ReadUserMenu runs. A listing match for the
 * XML name takes precedence and is read by attribute; otherwise a keypad file named menuuser with
 * a three-character extension is decoded as binary. Null means that no file was found, the copy
 * failed, or the keypad header was rejected, while an empty collection means a file with no usable
 * entries.
 */
namespace Lanrovel.Engineering.StrategyLibrary.UserMenu
{
    using System;
    using System.IO;
    using System.Text.RegularExpressions;
    using System.Xml;
    
    using Lanrovel.Model.Device;
    using Lanrovel.Model.GciManager;
    using Lanrovel.Model.Parameter;
    using Lanrovel.Services.GciManager;
    using Lanrovel.Strategies.UserMenu;
    using Unity;

    [StrategyComponent]
    public class UserMenuFile9400 : IUserMenu
    {
        private const string ApplicationDirectory = @"Device:\NVM\Projects\AP00001";
        private readonly ITracing tracing;

        public UserMenuFile9400()
        {
            this.tracing = SystemManager.GetTracing(this);
        }

        [Dependency]
        public IGciManager GciManager { get; set; }

        public ReadOnlyCollection<ParameterId> ReadUserMenu()
        {
            var connection = this.GciManager.GetGciConnection(this.Device);
            // Neither ChangeDir nor ReadDir is checked, and the whole listing text from ReadDir is
            // then searched as one string.
            this.GciManager.ChangeDir(connection, ApplicationDirectory);
            var readDirResult = this.GciManager.ReadDir(connection);

            bool isUserMenuXml = true;

            // search for UserMenu XML file
            var regex = new Regex("UserMenu.xml");
            // The pattern is unanchored, case-sensitive and has an unescaped dot, so any listing
            // text with "UserMenu", one character, then "xml" matches. That matched text becomes
            // the file name both on the device and locally.
            var match = regex.Match(readDirResult.DirText);

            // if no UserMenu file is found, search for usermenu keypad file
            if (!match.Success)
            {
                // Needs "menuuser." followed by exactly three word characters, such as
                // "menuuser.kpd"; this runs only when no XML name matched.
                var regexKeypad = new Regex(@"menuuser\.\w{3}");
                match = regexKeypad.Match(readDirResult.DirText);
                isUserMenuXml = false;
            }

            // if a file was found, download it to PC
            if (match.Success)
            {
                // FileInfo.Create overwrites an earlier copy with the same name in the temporary
                // directory.
                var userMenuFile = new FileInfo(Path.Combine(SystemManager.TemporaryDirectory.FullName, match.ToString()));
                var fileStreamDest = userMenuFile.Create();
                var sw = new BinaryWriter(fileStreamDest);
                bool success = this.GciManager.ReadFile(connection, Path.Combine(ApplicationDirectory, match.ToString()), sw);
                // The stream must be closed before parsing because both parsers reopen the file by
                // its path. The BinaryWriter itself is never closed, only its stream.
                fileStreamDest.Close();

                // now parse the XML file and get codes
                if (success)
                {
                    if (isUserMenuXml)
                    {
                        return this.ReadUserMenuFromXml(userMenuFile);
                    }

                    return ReadUserMenuFromKeypadFile(userMenuFile);
                }
            }

            // Null when neither name appears in the listing or when ReadFile reports failure.
            return null;
        }

        /// <summary>
        /// Returns false, unlike UserMenuParameterizedC517.
        /// </summary>
        public bool RefreshUserMenuOnShow
        {
            get
            {
                return false;
            }
        }

        public IDevice Device { get; set; }

        /// <summary>
        /// Expects a root element UserMenu with Parameter children that carry integer Code and
        /// Subcode attributes; for example, Code="12" Subcode="1" adds CodeId(12, 1). Elements
        /// missing either attribute or holding non-integers are skipped. A load failure is traced
        /// and yields an empty collection, never null.
        /// </summary>
        private ReadOnlyCollection<ParameterId> ReadUserMenuFromXml(FileInfo userMenuFile)
        {
            var xmlDocument = new XmlDocument();
            // With no resolver, DTDs and external entities referenced by the file are not fetched
            // while loading.
            xmlDocument.XmlResolver = null;
            System.Collections.ObjectModel.Collection<ParameterId> userMenu = new System.Collections.ObjectModel.Collection<ParameterId>();

            try
            {
                xmlDocument.Load(userMenuFile.FullName);
                // The path is relative to the document, so the root element itself must be named
                // UserMenu.
                XmlNodeList parameterList = xmlDocument.SelectNodes("UserMenu/Parameter");
                if (parameterList != null)
                {
                    foreach (object parameterNode in parameterList)
                    {
                        var parameterElement = parameterNode as XmlElement;
                        if (parameterElement != null)
                        {
                            string code = parameterElement.GetAttribute("Code");
                            string subcode = parameterElement.GetAttribute("Subcode");
                            int codeInt;
                            int subcodeInt;

                            if ((!string.IsNullOrEmpty(code)) && (!string.IsNullOrEmpty(subcode)) && int.TryParse(code, out codeInt) && int.TryParse(subcode, out subcodeInt))
                            {
                                userMenu.Add(new CodeId(codeInt, subcodeInt));
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                this.tracing.Exception(exception);
            }

            return new ReadOnlyCollection<ParameterId>(userMenu);
        }
        
        /// <summary>
        /// Decodes a little-endian binary file with a 64-byte header, whose format word must be at
        /// least 3 and whose data-type word must be 2. Then come parameterCount entries of 10
        /// bytes, starting at a byte offset stored in the header. An empty file gives an empty
        /// collection. A rejected header or any exception, such as EndOfStreamException on a
        /// truncated file, gives null rather than a partial list.
        /// </summary>
        private static ReadOnlyCollection<ParameterId> ReadUserMenuFromKeypadFile(FileInfo userMenuFile)
        {
            System.Collections.ObjectModel.Collection<ParameterId> userMenu = new System.Collections.ObjectModel.Collection<ParameterId>();
            FileStream fileStream = null;

            try
            {
                fileStream = userMenuFile.OpenRead();

                // empty usermenu.kpd files must be treated as it is ok, but with no entries
                if (fileStream.Length == 0)
                {
                    return new ReadOnlyCollection<ParameterId>(userMenu);
                }

                using (BinaryReader br = new BinaryReader(fileStream))
                {
                    br.ReadUInt32(); // file id, not used here

                    //读取类型,为文件格式类型
                    if (br.ReadUInt16() < 0x03)
                    {
                        // The format word sits at byte 4, and values 0 to 2 are rejected.
                        return null;
                    }

                    // 跳过保留区
                    br.ReadUInt16();
                    br.ReadBytes(16);

                    // 读取数据类型
                    br.ReadUInt32();
                    // The data-type word at byte 28 must equal 2.
                    if (br.ReadUInt16() != 0x02)
                    {
                        return null;
                    }

                    // 读取数据信息中的各项值
                    br.ReadUInt32();
                    br.ReadUInt16();
                    br.ReadUInt32();
                    br.ReadUInt16();
                    br.ReadUInt32();
                    br.ReadUInt16();
                    br.ReadUInt32();
                    br.ReadUInt16();
                    br.ReadUInt32();
                    // After nine skipped fields, the entry count sits at byte 58 and the data
                    // start offset at byte 60.
                    ushort parameterCount = br.ReadUInt16();
                    uint start = br.ReadUInt32();

                    // 定位到具体的数据区域
                    br.BaseStream.Position = start;
                    // Each entry holds box, code, subcode and two unused words; with count 3 and
                    // start 64, the loop reads bytes 64 to 93.
                    for (int i = 0; i < parameterCount; i++)
                    {
                        ushort edpBox = br.ReadUInt16();
                        ushort code = br.ReadUInt16();
                        ushort subcode = br.ReadUInt16();
                        br.ReadUInt16();
                        br.ReadUInt16();
                        // Entries with any other box value are still consumed, which keeps the
                        // 10-byte stride, but they are not added.
                        if ((edpBox == 2) || (edpBox == 3))
                        {
                            userMenu.Add(new CodeId(code, subcode));
                        }
                    }
                }
            }
            catch
            {
                return null;
            }
            finally
            {
                if (fileStream != null)
                {
                    // Also runs on the empty-file and null returns. Closing after the BinaryReader
                    // has already disposed the stream has no further effect.
                    fileStream.Close();
                }
            }

            return new ReadOnlyCollection<ParameterId>(userMenu);
        }
    }
}
