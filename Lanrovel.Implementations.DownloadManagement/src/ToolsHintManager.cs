/*
 * Decides whether a newer tool hint file has arrived and which of the tools it lists are missing
 * or outdated locally. The hint file kept in the module repository's global installation folder is
 * compared with the copy in the download manager's temp folder by their root Checksum attribute,
 * read through a schema loaded from an .xsd beside this assembly. ReadServerHintFile deserializes
 * the temp copy into tool entries, which RetrieveNewToolsList matches against installed programs
 * by name and version. SaveServerChecksum copies the temp file over the installed one, so later
 * checks see equal checksums until a different file is downloaded. Both file writes switch off the
 * download manager's hint file watcher while they run and switch it back on afterwards.
 */
namespace Lanrovel.Implementations.DownloadManagement
{
    using Lanrovel.Engineering;
    using Lanrovel.Model.JalreRioInstallation;
    using Lanrovel.Services.JalreRioInstallation;
    using Lanrovel.Services.Packages;
    using Lanrovel.SystemManagement.Utilities;
    using Unity;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Reflection;
    using System.Text.RegularExpressions;
    using System.Threading;
    using System.Xml;
    using System.Xml.Schema;
    using System.Xml.Serialization;

    [ComponentAttribute]
    internal class ToolsHintManager : IToolsHintManager, IComponent
    {
        /// <summary>
        /// Static so the static helpers below can trace; each constructed instance overwrites it,
        /// and it stays null until the first instance exists.
        /// </summary>
        private static ITracing tracing;
        private const string ToolHintFile = "ToolHintFile.xml";
        private const string ToolsHintParentNode = "LanrovelToolHints";
        /// <summary>
        /// Static, and returned even when the check throws, so after a traced failure
        /// IsToolsUpdateAvailable repeats the previous call's answer (false before any successful
        /// call).
        /// </summary>
        private static Boolean isUpdateAvailable;

        public ToolsHintManager()
        {
            tracing = SystemManager.GetTracing(this);
        }

        /// <summary>Gets or sets the ModuleRepository</summary> 
        [DependencyAttribute]
        public IModuleRepository ModuleRepository { get; set; }

        /// <summary>Gets or sets the DownloadManager</summary> 
        [DependencyAttribute]
        public IDownloadManager DownloadManager { get; set; }

        /// <summary>Gets or sets the JalreRioInstallation</summary>
        [DependencyAttribute]
        public IJalreRioInstallation JalreRioInstallation { get; set; }

        /// <summary>Startup</summary>
        public void StartUp()
        {
            try
            {
                // A failure here is only traced, so the dependency properties keep whatever values
                // they already had.
                SystemManager.InjectServices(this);
            }
            catch (Exception exception)
            {
                tracing.Exception(exception);
            }
        }

        /// <summary>
        /// Example: installed checksum "abc" and downloaded "abc " are equal after trimming, giving
        /// false. If the installed file was missing, a default file with an empty checksum is
        /// created first, so "" against "abc" gives true.
        /// </summary>
        public Boolean IsToolsUpdateAvailable()
        {
            FileInfo lastInstalledHintFileInfo = null, latestHintFileInfo = null;
            String lastInstalledHintFileName = null;

            try
            {
                //Paths of the hint files in the download repository directory and in the static repository
                lastInstalledHintFileInfo = ModuleRepository.GlobalInstallationFolder.AddFileName(ToolHintFile);
                latestHintFileInfo = DownloadManager.TempFolder.AddFileName(ToolHintFile);

                //Create a default/empty hint file if it does not exist already in static repository
                if (lastInstalledHintFileInfo != null)
                {
                    // The default file gives the comparison below an empty checksum, which differs
                    // from any non-empty downloaded checksum.
                    if (!lastInstalledHintFileInfo.Exists)
                    {
                        CreateDefaultClientHintFile(lastInstalledHintFileInfo);
                    }

                    //Read the checksum from the hint file in static repository
                    lastInstalledHintFileName = ReadChecksumFromHintFile(lastInstalledHintFileInfo.FullName);
                }

                String currentHintFileName;
                //Read the checksum from the hint file in download repository
                if (latestHintFileInfo != null && File.Exists(latestHintFileInfo.FullName))
                {
                    // A null result here while the installed checksum is non-null makes Trim throw
                    // below; the catch then leaves the previous static value in place.
                    currentHintFileName = ReadChecksumFromHintFile(latestHintFileInfo.FullName);
                }
                else
                {
                    // Nothing has been downloaded, so this returns false directly without changing
                    // the static flag.
                    return false;
                }

                //compare the checksum's on both hint files and see if they are different
                if (lastInstalledHintFileName != null && (lastInstalledHintFileName.Trim() == currentHintFileName.Trim()))
                    isUpdateAvailable = false;
                else
                    isUpdateAvailable = true;
            }
            catch (Exception exception)
            {
                tracing.Exception(exception);
            }
            finally
            {
                lastInstalledHintFileInfo = null;
                latestHintFileInfo = null;
            }
            return isUpdateAvailable;
        }

        /// <summary>
        /// Deserializes the whole temp hint file without schema validation. Returns null when the
        /// file is absent, when deserialization throws (traced), or when the result is not a
        /// LanrovelToolHints; otherwise returns its Tools array as given.
        /// </summary>
        public LanrovelToolHintsTool[] ReadServerHintFile()
        {
            LanrovelToolHintsTool[] jalreRioHints = null;
            FileInfo latesthintFileInfo;
            try
            {
                latesthintFileInfo = DownloadManager.TempFolder.AddFileName(ToolHintFile);
                if (File.Exists(latesthintFileInfo.FullName))
                {
                    // FileShare.ReadWrite allows other handles to keep the file open for reading
                    // or writing while it is read here.
                    using (FileStream fileStream = File.Open(latesthintFileInfo.FullName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    {
                        XmlReader xreader = XmlReader.Create(fileStream);
                        XmlSerializer serializer = new XmlSerializer(typeof(LanrovelToolHints));
                        LanrovelToolHints hints = serializer.Deserialize(xreader) as LanrovelToolHints;
                        if (hints != null)
                        {
                            jalreRioHints = hints.Tools;
                        }
                    }
                }

            }
            catch (Exception exception)
            {
                tracing.Exception(exception);
            }
            finally
            {
                latesthintFileInfo = null;
            }
            return jalreRioHints;
        }

        /// <summary>
        /// A server tool is added when no installed program matches its name, when the matching
        /// program has no executables, or when every executable checked is older than the server
        /// version. Returns null when the server list is null; after a traced exception, whatever
        /// was added so far is returned.
        /// </summary>
        public IList<LanrovelToolHintsTool> RetrieveNewToolsList()
        {
            IList<LanrovelToolHintsTool> newToolList = new List<LanrovelToolHintsTool>();
            
            try
            {
                IList<IProgram> installedToolsList = JalreRioInstallation.GetInstalledToolsList();
                LanrovelToolHintsTool[] serverToolsList = ReadServerHintFile();
                
                if (serverToolsList == null)
                    return null;

                Boolean isInstalled = true, updateAvailable = false;

                foreach (LanrovelToolHintsTool latestHintTool in serverToolsList)
                {
                    // Reset per server tool; a matching installed program sets it again below.
                    isInstalled = false;
                    foreach (IProgram localTool in installedToolsList)
                    {
                        // Whitespace is removed from both names and case is ignored, so "Tool X"
                        // matches "toolx".
                        String currentVersionOfServerTool = Regex.Replace(latestHintTool.name,@"\s","");
                        String availableVersionOfLocalTool = Regex.Replace(localTool.Title,@"\s","");

                        if (String.Equals(currentVersionOfServerTool, availableVersionOfLocalTool, StringComparison.OrdinalIgnoreCase))
                        {
                            isInstalled = true;
                            // A match without executables counts as not installed; the loop below
                            // then never runs, updateAvailable stays false, and the break keeps
                            // isInstalled false, so the tool is added.
                            if (localTool.ExecutableInfos.Count == 0)
                            {
                                isInstalled = false;
                            }
                            foreach (IExecutableInfo executableInfo in localTool.ExecutableInfos)
                            {
                                int versionCompareResult = 0;
                                Version localToolVersion = null;

                                // The service pack version is used when a service pack name is
                                // present; if it cannot be parsed the local version stays null,
                                // the comparison is skipped and the result remains 0, read as up
                                // to date.
                                if (!string.IsNullOrEmpty(executableInfo.ServicePack))
                                {
                                    Version.TryParse(executableInfo.ServicePackVersion, out localToolVersion);
                                }
                                else
                                {
                                    localToolVersion = executableInfo.Version;
                                }


                                if (!String.IsNullOrEmpty(latestHintTool.Version) && localToolVersion != null)
                                {
                                    String serverVersionString = latestHintTool.Version;
                                    // Text from a '(' onwards is dropped unless the '(' is the
                                    // first character, e.g. "2.1(beta)" becomes "2.1".
                                    Int32 brackStartIndex = latestHintTool.Version.IndexOf('(');
                                    if (brackStartIndex > 0)
                                    {
                                        serverVersionString = latestHintTool.Version.Substring(0, brackStartIndex);
                                    }
                                    Version serverToolVersion = null;
                                    // An unparsable server version leaves the result 0. Example:
                                    // server 2.1 against local 2.0 gives 1 (update); against 2.1
                                    // it gives 0.
                                    if (Version.TryParse(serverVersionString, out serverToolVersion) && serverToolVersion != null)
                                    {
                                        versionCompareResult = serverToolVersion.CompareTo(localToolVersion);    
                                    }
                                    
                                }
                                

                                /*
                                Updates Available Conditions
                                    1. Tool is installed and server version is greater than local version.
                                    2. Tool is installed but it doesn't have current executable installed.
                                    3. Tool is not installed but available on server.
                                */


                                if (versionCompareResult < 1)
                                {
                                    // The first executable whose version is not older than the
                                    // server's ends the scan and marks the tool as current.
                                    updateAvailable = false;
                                    break;
                                }
                                else
                                    updateAvailable = true;
                            }
                            // On an update the scan goes on to the other installed programs;
                            // otherwise it stops here, which keeps isInstalled true.
                            if (updateAvailable)
                                continue;
                            else
                                break;
                        }
                        else
                        {
                            // A mismatch clears the flag, so isInstalled stays true only when the
                            // loop breaks right after a match; otherwise the last program examined
                            // decides it.
                            isInstalled = false;
                        }
                    }
                    if ((!isInstalled) || updateAvailable)
                    {
                        newToolList.Add(latestHintTool);
                        // Declared outside the server loop, so it must be cleared before the next
                        // server tool.
                        updateAvailable = false;
                    }
                }
            }
            catch (Exception exception)
            {
                tracing.Exception(exception);
            }

            return newToolList;
        }

        /// <summary>
        /// Overwrites the installed hint file with the downloaded one, making both checksums equal.
        /// An IOException gets one retry after a second; a second failure is traced, while any
        /// other exception from the first copy leaves before the watcher is switched back on.
        /// </summary>
        public void SaveServerChecksum()
        {
            FileInfo lastInstalledHintFileInfo = ModuleRepository.GlobalInstallationFolder.AddFileName(ToolHintFile);
            FileInfo latestHintFileInfo = DownloadManager.TempFolder.AddFileName(ToolHintFile);
            DownloadManager.ToolHintsFileWatcher.EnableRaisingEvents = false;
            try
            {
                File.Copy(latestHintFileInfo.FullName,lastInstalledHintFileInfo.FullName, true);
            }
            catch (IOException)
            {
                Thread.Sleep(1000);
                try
                {
                    File.Copy(latestHintFileInfo.FullName, lastInstalledHintFileInfo.FullName, true);
                }
                catch (Exception exception2)
                {
                    tracing.Exception(exception2);
                }
            }
            DownloadManager.ToolHintsFileWatcher.EnableRaisingEvents = true;
        }

        /// <summary>
        /// Returns the root Checksum attribute, or null when the root is not LanrovelToolHints or
        /// loading and validation fail (traced). A missing or unreadable schema and a failure to
        /// create the reader throw to the caller.
        /// </summary>
        private static string ReadChecksumFromHintFile(String filePath)
        {
            String serverChecksum = null;

            FileInfo processFileInfo = new FileInfo(Assembly.GetAssembly(typeof(ToolsHintManager)).Location);
            DirectoryInfo processDirectory = processFileInfo.Directory;

            if (processDirectory != null)
            {
                // "ToolHintFile.xml" becomes "ToolHintFile.xsd", looked up in the directory of
                // this assembly.
                XmlSchema xmlSchema = LoadXmlSchema(Path.Combine(processDirectory.FullName, ToolHintFile.Replace("xml", "xsd")));

                XmlDocument xmlDocument = new XmlDocument();

                XmlReaderSettings xmlReaderSettings = new XmlReaderSettings
                {
                    IgnoreWhitespace = true,
                    IgnoreComments = true,
                    ValidationType = ValidationType.Schema
                };
                xmlReaderSettings.Schemas.Add(xmlSchema);

                XmlReader xmlReader = XmlReader.Create(filePath, xmlReaderSettings);
                try
                {
                    xmlDocument.Load(xmlReader);
                    XmlElement xmlRootElement = xmlDocument.DocumentElement;
                    // Only a root element named LanrovelToolHints is read. Any other root gives
                    // null.
                    if (xmlRootElement != null && xmlRootElement.Name == ToolsHintParentNode)
                    {
                        // GetAttribute returns an empty string when the attribute is absent, as
                        // well as for the default file's empty value.
                        serverChecksum = xmlRootElement.GetAttribute("Checksum");
                    }
                }
                catch (Exception exception)
                {
                    tracing.Exception(exception);
                }
                finally
                {
                    xmlReader.Close();
                }
            }
            return serverChecksum;
        }

        /// <summary>
        /// Throws an ApplicationException when the file is missing; any error while reading,
        /// including one raised by the handler below, is wrapped in another ApplicationException.
        /// </summary>
        private static XmlSchema LoadXmlSchema(String schemaFilePath)
        {
            if (!File.Exists(schemaFilePath))
                throw new ApplicationException("[Tools hint file] Xml schema not found: \n \"" + Path.GetFileName(schemaFilePath) + "\"");

            FileInfo projectSchemaFileInfo = new FileInfo(schemaFilePath);

            try
            {
                return XmlSchema.Read(new XmlTextReader(projectSchemaFileInfo.FullName),new ValidationEventHandler(readSchemaEventHandler));
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Error while reading Tools hint file schema", ex);
            }
        }

        private static void readSchemaEventHandler(object sender, ValidationEventArgs validationEventArgs)
        {
            // Throws for every event it receives, so any message reported while the schema is read
            // aborts loading.
            throw new ApplicationException("[Tools hint file] Error while reading Xml schema",validationEventArgs.Exception);
        }

        /// <summary>
        /// Writes a root-only document with SchemaVersion "0" and an empty Checksum. The watcher is
        /// disabled around the save, an IOException gets one retry after a second, and a second
        /// failure is traced.
        /// </summary>
        private void CreateDefaultClientHintFile(FileInfo lastInstalledHintFile)
        {
            XmlDocument xmlDocument = new XmlDocument();
            XmlElement defaultXmlDocElement = xmlDocument.CreateElement(ToolsHintParentNode);

            xmlDocument.AppendChild(defaultXmlDocElement);
            defaultXmlDocElement.SetAttribute("SchemaVersion", "0");
            defaultXmlDocElement.SetAttribute("Checksum", String.Empty);

            DownloadManager.ToolHintsFileWatcher.EnableRaisingEvents = false;

            try
            {
                xmlDocument.Save(lastInstalledHintFile.FullName);
            }
            catch (IOException)
            {
                Thread.Sleep(1000);
                try
                {
                    xmlDocument.Save(lastInstalledHintFile.FullName);
                }
                catch (Exception exception2)
                {
                    tracing.Exception(exception2);
                }
            }
            DownloadManager.ToolHintsFileWatcher.EnableRaisingEvents = true;
        }

        /// <summary>
        /// Stored only; nothing in this class reads these flags.
        /// </summary>
        public Boolean ToolsTabPageVisited { get; set; }

        public Boolean PackagesTabPageVisited { get; set; }
    }
}
