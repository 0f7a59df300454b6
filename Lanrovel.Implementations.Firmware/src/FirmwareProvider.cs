using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Lanrovel.Engineering;
using Lanrovel.Model.Communication;
using Lanrovel.Model.Firmware;
using Lanrovel.Model.Packages;
using Lanrovel.Services.Firmware;
using Lanrovel.Services.Packages;
using Lanrovel.Strategies.Firmware;

namespace Lanrovel.Implementations.Firmware
{
    /// <summary>
    /// Per-instance state lives in ToolVersion, the manifest map and the command-code table. errors
    /// and _tracing are static, so two instances share one error list and use the tracing handle of
    /// whichever instance last ran an entry point.
    /// </summary>
    [Component]
    internal class FirmwareProvider : IFirmwareProvider
    {
        /// <summary>
        /// Holds dot-separated integers that CompareVersions checks against each package's
        /// ToolVersion property. It must be set before GetFirmwareFiles runs. While it is null or
        /// empty, every package whose manifest carries a ToolVersion property is hidden and adds
        /// one "Tool version is not set." message per package. Packages without that property are
        /// still listed.
        /// </summary>
        public string ToolVersion { get; set; }
        /// <summary>
        /// These family names go into ProductFamily of the generated code entries, and they do not
        /// match the firmware interfaces one to one. i300 firmware is addressed under the i500
        /// name, ix20 iX00 firmware under i900, and 8400 firmware with IsMci mostly under the
        /// communication-module name.
        /// </summary>
        private const string ProductFamily8400 = "8400";
        private const string ProductFamily8400Module = "8400communicationmodules";
        private const string ProductFamily9400 = "9400";
        private const string ProductFamilyi500 = "i500";
        private const string ProductFamilyi900 = "i900";

        /// <summary>
        /// Maps a command name to a two-element {index, subindex} array. GetCommmandCodes clears
        /// and refills it from a text file. Unlike the error list it belongs to one instance.
        /// </summary>
        private readonly IDictionary<string, int[]> commandCodes = new Dictionary<string, int[]>();

        /// <summary>
        /// Assigned from SystemManager.GetTracing at the start of GetFirmwareFiles and
        /// GetInterfaceForFirmwareFile. Because it is static, it holds the handle from the most
        /// recent such call on any instance. GetOverrideDescriptions and GetDisplayText write to it
        /// without assigning it.
        /// </summary>
        private static ITracing _tracing;
        /// <summary>
        /// Collects readable messages from three sources: ToolVersionValid, the description
        /// reader's Errors in EvaluateFirmwareData, and duplicate sections in
        /// GetOverrideDescriptions. Callers read it through LastErrors.
        /// </summary>
        private static List<string> errors = new List<string>();

        /// <summary>
        /// Returns true when the package version is lower than or equal to the tool version.
        /// Comparison stops at the first part that differs. Examples: tool "2.3", package "2.1"
        /// gives true; tool "2.3", package "2.3.1" gives false because the tool version has fewer
        /// parts; tool "2.3.5", package "2.3" gives true. A non-numeric part gives false.
        /// </summary>
        private static bool CompareVersions(string exeVersion, string packageVersion)
        {
            // Split keeps empty parts. A version such as "2..3", or an empty string, therefore
            // yields an empty element that Convert.ToInt32 rejects with FormatException, and the
            // catch turns that into false.
            var exeVersionElements = exeVersion.Split('.');
            var packageVersionElements = packageVersion.Split('.');
            try
            {
                // The loop runs over the package parts only, so extra parts in the tool version
                // are ignored once the package parts are equal.
                for (var i = 0; i < packageVersionElements.Length; i++)
                {
                    // Trace for tool "2.3" and package "2.3.1": at i = 0 and i = 1 the parts are
                    // equal but not the last, so the loop continues. At i = 2 the tool has only
                    // two parts, this branch is skipped, and the else returns false.
                    if (exeVersionElements.Length > i)
                    {
                        var nPackVersion = Convert.ToInt32(packageVersionElements[i],CultureInfo.InvariantCulture);
                        var nExeVersion = Convert.ToInt32(exeVersionElements[i],CultureInfo.InvariantCulture);
                        // Parts are compared as integers, not as text. Tool "2.10" against package
                        // "2.9" gives true at i = 1 because 9 < 10, even though "9" sorts after
                        // "10" as a string. Leading zeros also vanish, so "2.03" equals "2.3".
                        if (nPackVersion < nExeVersion)
                        {
                            return true;
                        }
                        else if (nPackVersion == nExeVersion)
                        {
                            // Equality on the last package part means every package part matched,
                            // so the requirement is met. Tool "2.3.5" against package "2.3"
                            // returns here at i = 1 and never looks at the tool's third part.
                            if (i == packageVersionElements.Length - 1)
                            {
                                return true;
                            }
                            continue;
                        }
                        else if (nPackVersion > nExeVersion)
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }

            }
            catch (FormatException)
            {
                return false;
            }
            return false;
        }

        /// <summary>
        /// A manifest without a ToolVersion property passes with no check. Otherwise both the
        /// result and any message added to the shared list come from ToolVersionValid, which uses
        /// the manifest name in that message.
        /// </summary>
        private bool CheckMinimalVersion(IPackageManifest manifest)
        {
            if (!manifest.Properties.Contains("ToolVersion"))
            {
                return true;
            }
            var packageToolVersion = manifest.Properties["ToolVersion"];
            var versionsAreEqualOrNew = ToolVersionValid(packageToolVersion, manifest.Name);
            return versionsAreEqualOrNew;
        }

        /// <summary>
        /// Passed to GetModules as the module filter. string.EndsWith with a single string argument
        /// uses the current culture and is case-sensitive, so "A.LFW" is not selected here.
        /// EvaluateFirmwareData itself accepts the extension in any case.
        /// </summary>
        private bool ModuleFilter(IPackageModule packageModule)
        {
            return packageModule.Name.EndsWith(".lfw");
        }

        /// <summary>
        /// A missing ToolVersion rejects every package that states a requirement, and the reason is
        /// recorded in the shared static error list.
        /// </summary>
        private bool ToolVersionValid(string manifestToolVersion, string packageName)
        {
            // This check runs first, so an unset tool version rejects a package even when its
            // ToolVersion value is empty. The next check would otherwise let that case pass.
            if (string.IsNullOrEmpty(ToolVersion))
            {
                // errors is static, so the messages collect across calls and across instances.
                errors.Add("Tool version is not set.");
                return false;
            }
            if (string.IsNullOrEmpty(manifestToolVersion))
            {
                return true;
            }
            // The tool version goes first and the package version second. For tool "3.1" and
            // requirement "3.2", CompareVersions returns false at the second part. The package is
            // then hidden and a "requires tool version: 3.2" message naming it is added to the
            // shared list.
            if (!CompareVersions(ToolVersion, manifestToolVersion))
            {
                errors.Add(string.Format(CultureSettings.RegionalSettings, "Package '{0}' requires tool version: {1}", packageName, manifestToolVersion));
                return false;
            }
            return true;
        }


        /// <summary>
        /// Maps the full path of each existing .lfw module to the manifest of the package that
        /// delivered it. GetFirmwareFiles replaces the whole dictionary on each call, so entries
        /// from an earlier call are gone. The public setter lets other code replace it as well.
        /// </summary>
        public IDictionary<string, IPackageManifest> FirmwareFilePackageManifestIdManagement { get; set; }

        /// <summary>
        /// Works in stages. Repository manifests give package files and their directories, the
        /// search paths add their immediate subdirectories, each directory's files are evaluated as
        /// one group, and 9400 revision links are then resolved between files. Order matters here:
        /// a file's position in firmwareList is recorded as its revision index, and
        /// EvaluateFirmwareData merges 8400 boot loaders only within one group.
        /// </summary>
        public ReadOnlyCollection<IFirmware> GetFirmwareFiles(IEnumerable<string> searchPaths, string configPath, string overrideDescriptionsFolder)
        {

            //create new association fw name to manifest 
            FirmwareFilePackageManifestIdManagement = new Dictionary<string, IPackageManifest>();

            // get data from repository
            var repositoryAccess = SystemManager.GetService<IModuleRepositoryAccess>();
            // Only packages of the "Firmware" category are requested.
            var manifests = repositoryAccess.GetInstalledPackages("Firmware");
            var allFwPackageFiles = new List<FileInfo>();
            foreach (var manifest in manifests)
            {
                //if tool version not valid don't show packages 
                if (manifest.Properties != null && manifest.Properties.Any() && manifest.Properties.Contains("ToolVersion") && !ToolVersionValid(manifest.Properties["ToolVersion"], manifest.Name))
                {
                    // A skipped package adds neither files nor manifest entries. Packages whose
                    // Properties are null or empty, or that have no ToolVersion property, never
                    // reach ToolVersionValid and are always kept.
                    continue;
                }
                // ModuleFilter limits the returned modules to names ending in ".lfw".
                var fwPackageFiles = repositoryAccess.GetModules(manifest, ModuleFilter);
                foreach (var file in fwPackageFiles)
                {
                    // The first manifest seen for a file path wins; later packages that ship the
                    // same path do not replace it.
                    if (file.Exists && !FirmwareFilePackageManifestIdManagement.ContainsKey(file.FullName))
                    {
                        FirmwareFilePackageManifestIdManagement.Add(file.FullName, manifest);
                    }
                }
                // Every returned module is added, including ones that do not exist. The null and
                // directory checks below filter those out.
                allFwPackageFiles.AddRange(fwPackageFiles);
            }

            var allFwPackageFilesReadOnly = new ReadOnlyCollection<FileInfo>(allFwPackageFiles);

            // get firmware file directories from repository
            var firmwareFileDirectories = new Dictionary<string, DirectoryInfo>();
            foreach (var firmwareFile in allFwPackageFilesReadOnly)
            {
                if (firmwareFile != null)
                {
                    // A new FileInfo for the same path is used only to get the directory name. A
                    // file whose DirectoryName is null or empty adds no directory.
                    var tmpFwFile = new FileInfo(firmwareFile.FullName);
                    if (!string.IsNullOrEmpty(tmpFwFile.DirectoryName))
                    {
                        DirectoryInfo tmpDirectory;
                        try
                        {
                          // If the constructor rejects a directory name, only this file is skipped
                          // and the remaining files are still processed.
                          tmpDirectory= new DirectoryInfo(tmpFwFile.DirectoryName);
                        }
                        catch (Exception)
                        {
                            continue;
                        }
                        // Directories are keyed by their path string. Several .lfw files in one
                        // folder therefore lead to a single entry, and that folder is read once. A
                        // directory that no longer exists is left out.
                        if (tmpDirectory.Exists && !firmwareFileDirectories.ContainsKey(tmpFwFile.DirectoryName))
                        {
                            firmwareFileDirectories.Add(tmpFwFile.DirectoryName, tmpDirectory);
                        }
                    }
                }
            }

            // get firmware file directories from search paths
            foreach (var path in searchPaths)
            {
                // A null entry in searchPaths makes the DirectoryInfo constructor throw, and
                // nothing here catches that.
                var directoryInfo = new DirectoryInfo(path);
                // Only the immediate subdirectories of a search path are added. Files lying
                // directly in a search path, and deeper levels, are not read. A search path that
                // does not exist is skipped without an error.
                if (directoryInfo.Exists)
                {
                    var directories = directoryInfo.GetDirectories();
                    if (directories.Length > 0)
                    {
                        foreach (var firmwareFileDirectory in directories)
                        {
                            if (firmwareFileDirectory.Exists && !firmwareFileDirectories.ContainsKey(firmwareFileDirectory.FullName))
                            {
                                firmwareFileDirectories.Add(firmwareFileDirectory.FullName, firmwareFileDirectory);
                            }
                        }
                    }
                }
            }

            // Assigned here, before GetOverrideDescriptions runs below, because that method writes
            // to _tracing when it finds a duplicate section.
            _tracing = SystemManager.GetTracing(this);
            var firmwareList = new List<IFirmware>();
            // Keyed by plain file name, not full path, because revision values in a 9400 file
            // refer to other files by file name. Two files with the same name in different
            // directories share one key, and only the first one's revisions are stored.
            var revisionFwTable = new Dictionary<string, List<Fw94RevisionInfo>>();

            //Only for Development as default delivered by repository only is supported!
            IDictionary<string, string> overrideSectionToDescriptionFile = null;
            if (!string.IsNullOrEmpty(overrideDescriptionsFolder))
            {
                // If the folder is null or empty, the map stays null, which EvaluateFirmwareData
                // reads as no overrides. GetOverrideDescriptions also returns null when the folder
                // holds no usable .xml file.
                overrideSectionToDescriptionFile = GetOverrideDescriptions(overrideDescriptionsFolder);
            }

            // read firmware files
            foreach (var firmwareFileDirectory in firmwareFileDirectories)
            {
                try
                {
                    // GetFiles errors for one directory are caught below, so a failing directory
                    // only skips that directory.
                    var fwFilesInfo = firmwareFileDirectory.Value.GetFiles();
                    if (fwFilesInfo.Length > 0)
                    {
                        // Each directory is evaluated as one group. The 8400 merge of a boot
                        // loader with its main file therefore happens only when exactly those two
                        // valid 8400 files share a directory.
                        var evaluatedFirmwares = EvaluateFirmwareData(fwFilesInfo, configPath, overrideSectionToDescriptionFile);
                        foreach (var fwResult in evaluatedFirmwares)
                        {
                            if (fwResult.Fw != null)
                            {
                                // Only 9400 firmware with HideRevisions set records its revisions.
                                // An empty revision value means the revision is inside this file,
                                // and a non-empty value names the file that holds it.
                                if (fwResult.Fw is Firmware9400 fw94 && fw94.HideRevisions > 0)
                                {
                                    var revisionList = new List<Fw94RevisionInfo>();
                                    foreach (var rev in fw94.RevisionList)
                                    {
                                        var revInfo = new Fw94RevisionInfo();
                                        if (string.IsNullOrEmpty(rev.Value))
                                        {
                                            //wenn Revistion in FW enthalten
                                            revInfo.RevisionNumber = rev.Key;
                                            revInfo.Own = true;
                                            revInfo.ToFind = false;
                                            // An own revision points back to this firmware's file
                                            // name, which is also the key under which the list is
                                            // stored below.
                                            revInfo.RevisionFile = fwResult.Fw.FileName;
                                            // firmwareList.Count is taken before this firmware is
                                            // added at the end of the loop, so it equals this
                                            // firmware's own index in the returned list.
                                            revInfo.RevisionIndex = firmwareList.Count;
                                            revisionList.Add(revInfo);
                                        }
                                        else
                                        {
                                            //wenn Revistion separat als File vorhanden
                                            revInfo.RevisionNumber = rev.Key;
                                            revInfo.Own = false;
                                            revInfo.ToFind = true;
                                            // The revision value is used as a file name and later
                                            // looked up in revisionFwTable. It must equal the
                                            // other file's name exactly, including case, because
                                            // the dictionary uses the default ordinal comparer.
                                            revInfo.RevisionFile = rev.Value;
                                            revInfo.RevisionIndex = -1;
                                            revisionList.Add(revInfo);
                                        }
                                    }

                                    // If the file name is already a key, this firmware's revision
                                    // list is dropped. The firmware itself is still added to
                                    // firmwareList below.
                                    if (!revisionFwTable.ContainsKey(fwResult.Fw.FileName))
                                    {
                                        revisionFwTable.Add(fwResult.Fw.FileName, revisionList);
                                    }

                                }
                            }
                            // Entries whose Fw is null are still added to the list, so callers can
                            // receive null items.
                            firmwareList.Add(fwResult.Fw);
                        }
                    }
                }
                catch (SystemException sysEx)
                {
                    // The exception goes only to the debug trace, not to the error list. A
                    // directory that fails to read simply gives the caller fewer firmware entries.
                    _tracing.Debug("GetFirmwareFile - SystemException:{0}", sysEx);

                }
                // Cross-file revision links are resolved after each directory is read. A link that
                // points to a file from a later directory is only resolved on a later pass, and
                // links that are still unresolved after the last directory keep RevisionIndex -1.
                foreach (var fwtable in revisionFwTable)
                {
                    foreach (var item in fwtable.Value)
                    {
                        // Trace: A.lfw lists revision 3 with value "B.lfw", and B.lfw lists
                        // revision 3 as its own with RevisionIndex 5. The entry of A finds key
                        // "B.lfw", matches Own and number 3, sets ToFind to false and copies index
                        // 5. On later passes, entries already resolved are skipped because ToFind
                        // is false.
                        if (!item.Own && item.ToFind && revisionFwTable.ContainsKey(item.RevisionFile))
                        {
                            foreach (var fwRef in revisionFwTable[item.RevisionFile])
                            {
                                if (fwRef.Own && item.RevisionNumber == fwRef.RevisionNumber)
                                {
                                    item.ToFind = false;
                                    item.RevisionIndex = fwRef.RevisionIndex;
                                }
                            }
                        }
                    }
                }
            }
            return new ReadOnlyCollection<IFirmware>(firmwareList);
        }

        /// <summary>
        /// LastErrors wraps the static list, which is empty until a method records an error.
        /// </summary>
        public ReadOnlyCollection<string> LastErrors => new ReadOnlyCollection<string>(errors);

        /// <summary>
        /// Pairs one evaluated file with a status. Error 0 means usable, 1 means no description
        /// text was found, and 2 means a GdFirmware .cfg file could not be read. FwName is the file
        /// name without directory and becomes the key in GetInterfaceForFirmwareFile. Fw is null
        /// when the file could not be opened.
        /// </summary>
        private struct EvalFirmwareResult
        {
            public IFirmware Fw;
            public int Error;
            public string FwName;
        }

        /// <summary>
        /// This is a class rather than a struct, so the resolution loop in GetFirmwareFiles can
        /// change ToFind and RevisionIndex on the items inside revisionFwTable through the foreach
        /// variable. On creation, Own and ToFind are always set opposite to each other. ToFind
        /// becomes false once a link is resolved.
        /// </summary>
        private class Fw94RevisionInfo
        {
            public uint RevisionNumber { get; set; }
            public string RevisionFile { get; set; }
            public int RevisionIndex { get; set; }
            public bool Own { get; set; }
            public bool ToFind { get; set; }
        }

        /// <summary>
        /// For each file with an .lfw extension, opens it with LfwFile, creates the firmware class
        /// that matches the target system, copies header data and loads the description XML. For
        /// GdFirmware it also reads the .cfg file, then it closes the file. Each such file produces
        /// one result, so the result count equals the .lfw file count unless the 8400 merge at the
        /// end combines two results into one.
        /// </summary>
        private static IEnumerable<EvalFirmwareResult> EvaluateFirmwareData(IEnumerable<FileInfo> firmwareFiles, string configPath, IDictionary<string, string> overrideDescriptions)
        {
            var evResults = new List<EvalFirmwareResult>();
            foreach (var file in firmwareFiles)
            {
                // The extension check ignores case and tests only the ending, so ".LFW" is
                // accepted here. Files that do not exist are skipped and produce no result at all.
                if (file.Exists && !string.IsNullOrEmpty(file.Extension) && file.Extension.EndsWith("lfw", StringComparison.OrdinalIgnoreCase))
                {
                    var evResult = new EvalFirmwareResult { Error = 0, FwName = file.Name };
                    var lfwfile = new LfwFile();
                    FirmwareBase evaluatedFirmware = null;

                    // If opening the file fails, evaluatedFirmware stays null. The result is still
                    // added with a null Fw, and the file is closed anyway.
                    var err = lfwfile.OpenExBinFile(file.FullName);
                    // A nonzero error code from OpenExBinFile leaves evaluatedFirmware null, so
                    // none of the copying below runs for that file.
                    if (err == 0)
                    {
                        // The target system read from the header decides the concrete type.
                        // Ci400I500Target becomes Firmwarei300. Any target system not listed falls
                        // to a plain FirmwareBase, which is still filled in and returned.
                        switch (lfwfile.TargetSystem)
                        {
                            case TargetType.COldTarget:
                                evaluatedFirmware = new GdFirmware();
                                break;
                            case TargetType.C9400Target:
                                evaluatedFirmware = new Firmware9400();
                            
                                break;
                            case TargetType.C8400Target:
                                // Only the 8400 and i300 types receive Content from the header,
                                // and they take the extended comment only when it is present.
                                evaluatedFirmware = new Firmware8400
                                {
                                    Content = lfwfile.Content
                                };
                                if (lfwfile.ExtendedComment != null)
                                {
                                    ((Firmware8400)evaluatedFirmware).ExCommentData = lfwfile.ExtendedComment;
                                }
                                break;
                            case TargetType.Ci400I500Target:
                                evaluatedFirmware = new Firmwarei300
                                {
                                    Content = lfwfile.Content
                                };
                                if (lfwfile.ExtendedComment != null)
                                {
                                    ((Firmwarei300)evaluatedFirmware).ExCommentData = lfwfile.ExtendedComment;
                                }
                                break;
                            case TargetType.CiX00Target:
                                // iX00 and cX00 firmware receive the open LfwFile itself through
                                // SetExternalBin. This happens before CloseExBinFile is called at
                                // the end of the loop body.
                                evaluatedFirmware = new FirmwareiX00();
                                ((FirmwareiX00)evaluatedFirmware).SetExternalBin(lfwfile);
                                break;
                            case TargetType.CcX00Target:
                                evaluatedFirmware = new FirmwarecX00();
                                ((FirmwarecX00)evaluatedFirmware).SetExternalBin(lfwfile);
                                break;
                            default:
                                evaluatedFirmware = new FirmwareBase();
                                break;
                        }
                    }
                    if (evaluatedFirmware != null)
                    {
                        //search and add package informations if available
                        var packageManifest = SystemManager.GetService<IModuleRepositoryAccess>()
                                            .GetPackageManifest(file);
                        if (packageManifest != null)
                        {
                            evaluatedFirmware.PackageName = packageManifest.GetCulturedName(CultureSettings.RegionalSettings);
                            evaluatedFirmware.PackageVersion = packageManifest.Version.ToString();
                        }

                        // Only for develeopment --> overrideSectionToDescriptionFile is always null (package repository)
                        if (overrideDescriptions != null)
                        {
                            //add Descriptionfiles for overriding
                            foreach (var overDescription in overrideDescriptions)
                            {
                                // Every override pair is copied into each evaluated firmware, so
                                // all files of the group get the same section-to-file map.
                                evaluatedFirmware.AssignSectionToFile.Add(overDescription.Key, overDescription.Value);
                            }
                        }

                        evaluatedFirmware.FullFileName = file.FullName;
                        evaluatedFirmware.FileName = file.Name;
                        evaluatedFirmware.RawEkz = lfwfile.Ekz;
                        evaluatedFirmware.ModelName = lfwfile.Model;
                        evaluatedFirmware.VariantName = lfwfile.VariantExtended;
                        evaluatedFirmware.Version = lfwfile.FwVersion;
                        // A version starting with "X" has its placeholder filled from the first
                        // part of a four-part FullVersion. For Version "X.02" and FullVersion
                        // "3.02.00.0000", versionSplit[0] is "3" and Version becomes "3.02".
                        // Replace changes every "X" in the string. The version stays unchanged
                        // when FullVersion does not have four parts or its first part is not an
                        // integer.
                        if (evaluatedFirmware.Version.StartsWith("X", StringComparison.Ordinal))
                        {
                            var versionSplit = lfwfile.FullVersion.Split('.');
                            if (versionSplit.Length == 4)
                            {
                                int mainVersionAsNumber;
                                if (int.TryParse(versionSplit[0], out mainVersionAsNumber))
                                {
                                    evaluatedFirmware.Version = evaluatedFirmware.Version.Replace("X", string.Format(CultureInfo.InvariantCulture,"{0}", mainVersionAsNumber));
                                }
                            }
                        }

                        // FullVersion keeps the raw header text, including any trailing NUL
                        // characters; DisplayVersion and VersionByElements trim them later.
                        evaluatedFirmware.FullVersion = lfwfile.FullVersion;
                        evaluatedFirmware.SizeHeader = lfwfile.HeaderSize;
                        // The binary size is the whole file length minus the header. This assumes
                        // the file is at least as long as its header, or the uint cast wraps.
                        evaluatedFirmware.SizeBin = (uint)(lfwfile.LengthExBinFile - lfwfile.HeaderSize);
                        evaluatedFirmware.MainVersionFromLfwHeader = lfwfile.MainVersionFromLfwHeader;
                        evaluatedFirmware.BuildNumber = lfwfile.BuildNumber;
                        evaluatedFirmware.AuthorName = lfwfile.AuthorName;
                        evaluatedFirmware.AuthorSurName = lfwfile.AuthorSurName;
                        evaluatedFirmware.BuildDate = lfwfile.BuildDate;
                        evaluatedFirmware.TargetSystem = (uint)lfwfile.TargetSystem;
                        evaluatedFirmware.Comment = lfwfile.CommentExtended;

                        string descriptionText = null;
                        // An override description is looked up by variant name. Without one, the
                        // description path is the .lfw file path with its last three characters
                        // replaced, so "a.lfw" becomes "a.xml".
                        if (overrideDescriptions != null && overrideDescriptions.TryGetValue(evaluatedFirmware.VariantName, out descriptionText))
                        {
                            // A match marks the firmware and keeps the override path even when
                            // that path does not exist. In that case File.Exists below fails,
                            // DisplayText stays empty and the result gets Error 1. An empty
                            // override value falls back to the .xml file next to the firmware
                            // file.
                            evaluatedFirmware.DescriptionOverride = true;
                        }

                        if (string.IsNullOrEmpty(descriptionText))
                        {
                            descriptionText = file.FullName.Remove(file.FullName.Length - 3);
                            descriptionText += "xml";
                        }
                        if (File.Exists(descriptionText))
                        {
                            // ReadConfigXml receives the description path and the
                            // FirmwareDescription folder under configPath, and returns the display
                            // text. Errors it reports are appended to the shared list so they
                            // appear in LastErrors.
                            evaluatedFirmware.DisplayText = evaluatedFirmware.ReadConfigXml(descriptionText, Path.Combine(configPath, "FirmwareDescription"));
                            evaluatedFirmware.FullConfigFileName = descriptionText;
                            if(evaluatedFirmware.Errors != null) 
                                errors.AddRange(evaluatedFirmware.Errors);
                        }

                        // Error 1 marks firmware with no display text. GetInterfaceForFirmwareFile
                        // drops such results, while GetFirmwareFiles still lists them.
                        if (string.IsNullOrEmpty(evaluatedFirmware.DisplayText))
                        {
                            // The placeholder gives later display code a non-empty text, while
                            // Error 1 lets GetInterfaceForFirmwareFile leave the file out.
                            evaluatedFirmware.DisplayText = "unknown";
                            evResult.Error = 1;
                        }

                        var gdFw = evaluatedFirmware as GdFirmware;
                        if (gdFw != null)
                        {
                            // Only GdFirmware needs a .cfg file, and failing to read it sets error
                            // 2.
                            if (!gdFw.ReadCfgFile(Path.Combine(configPath, "CfgFiles"), gdFw.DescriptionFile))
                            {
                                evResult.Error = 2;
                            }
                        }
                    }
                    // Runs for every .lfw file that got this far, including one whose open failed,
                    // and before the result is stored.
                    lfwfile.CloseExBinFile();
                    evResult.Fw = evaluatedFirmware;
                    // evResult is a struct, so the list holds a copy taken here with its final
                    // Error and Fw values.
                    evResults.Add(evResult);
                }
            }

            // A directory with exactly two valid 8400 files, where one is a boot loader and the
            // other is not, is merged into a single entry that carries the boot loader. With any
            // other count, every file stays a separate entry.
            if (evResults.Count == 2)
            {
                // Both entries must be 8400 firmware with Error 0. The names fw8400 and fwMci only
                // stand for first and second position, and either one can be the boot loader.
                if (evResults[0].Fw is IFirmware8400 fw8400 && evResults[1].Fw is IFirmware8400 fwMci && evResults[0].Error == 0 && evResults[1].Error == 0)
                {
                    // If both files are boot loaders, or neither is, neither condition matches and
                    // both entries are kept.
                    if (fw8400.IsBootLoader && !fwMci.IsBootLoader)
                    {
                        // Trace: results [boot.lfw as boot loader, app.lfw] become one entry whose
                        // Fw is app.lfw with BootLoader set to boot.lfw, and whose FwName is
                        // app.lfw's file name. The boot loader no longer appears as an entry of
                        // its own.
                        evResults.Clear();
                        fwMci.BootLoader = fw8400;
                        evResults = new List<EvalFirmwareResult> { new EvalFirmwareResult { Error = 0, Fw = fwMci, FwName = fwMci.FileName } };
                    }
                    // The two conditions exclude each other, so at most one of these replacements
                    // runs even though both are tested.
                    if (!fw8400.IsBootLoader && fwMci.IsBootLoader)
                    {
                        evResults.Clear();
                        fw8400.BootLoader = fwMci;
                        evResults = new List<EvalFirmwareResult> { new EvalFirmwareResult { Error = 0, Fw = fw8400, FwName = fw8400.FileName } };
                    }
                }
            }

            return new ReadOnlyCollection<EvalFirmwareResult>(evResults);
        }


        //SDK: only for dev., not used by use case identify-firmware-file 
        /// This map a configname (section name) to a xml file! 
        /// The assigned xml file overrides the references description
        private static Dictionary<string, string> GetOverrideDescriptions(string configFile)
        {
            Dictionary<string, string> overrideDescriptions = null;
            var descDirectoryInfo = new DirectoryInfo(configFile);
            if (descDirectoryInfo.Exists)
            {
                //iterate over all files and extract section info
                var descriptionFiles = descDirectoryInfo.GetFiles();
                if (descriptionFiles.Length > 0)
                {
                    foreach (var file in descriptionFiles)
                    {
                        if (string.CompareOrdinal(file.Extension, ".xml") == 0)
                        {
                            var section = FirmwareConfigReader.GetFormerSectionString(file.FullName);
                            if (!string.IsNullOrEmpty(section))
                            {
                                if (overrideDescriptions == null)
                                {
                                    overrideDescriptions = new Dictionary<string, string>();
                                }

                                try
                                {
                                    if (!overrideDescriptions.ContainsKey(section))
                                    {
                                        overrideDescriptions.Add(section, file.FullName);
                                    }
                                    else
                                    {
                                        errors.Add(string.Format(CultureInfo.InvariantCulture, "{0}: {1}", section, "An item with the same key has already been added."));
                                        // _tracing is static and set by the public entry points
                                        // before this is called; called on its own, it could still
                                        // be null here.
                                        _tracing.Debug("FirmwareProvider - GetOverrideDescriptions - Error: {0}",
                                                       "An item with the same key has already been added.");
                                    }
                                }
                                catch (ArgumentException ex)
                                {
                                    errors.Add(string.Format(CultureInfo.InvariantCulture, "{0}: {1}", section, ex.Message));

                                    _tracing.Debug("FirmwareProvider - GetOverrideDescriptions - ArgumentException: {0}", ex);

                                }
                            }
                        }
                    }
                }
            }
            return overrideDescriptions;
        }


        /// <summary>
        /// Returns null when firmwarePaths is null. Otherwise Firmware is the first error-free
        /// result, and Revisions maps file name to firmware; both stay null if no file was usable.
        /// </summary>
        public FirmwareInterface GetInterfaceForFirmwareFile(IEnumerable<string> firmwarePaths, string configPath, string overrideDescriptionsFolder)
        {
            // Tracing is set and the override folder is read before firmwarePaths is checked.
            // Override errors therefore reach the shared list even when the method then returns
            // null.
            _tracing = SystemManager.GetTracing(this);
            Dictionary<string, string> overrideSectionToDescriptionFile = null;
            if (!string.IsNullOrEmpty(overrideDescriptionsFolder))
            {
                overrideSectionToDescriptionFile = GetOverrideDescriptions(overrideDescriptionsFolder);
            }

            if (firmwarePaths == null)
            {
                return null;
            }

            var firmwareFileInfos = new List<FileInfo>();
            foreach (var firmwarePath in firmwarePaths)
            {
                // Each path becomes a FileInfo with no check. EvaluateFirmwareData drops paths to
                // missing files or to files without an .lfw extension, so they never appear in the
                // result.
                var fwFileInfo = new FileInfo(firmwarePath);
                firmwareFileInfos.Add(fwFileInfo);
            }
            var firmwareInterface = new FirmwareInterface
            {
                Firmware = null,
                Revisions = null
            };

            // All given paths form one group. Passing exactly an 8400 boot loader and its main
            // file therefore yields one merged firmware with the boot loader attached.
            var evaluatedFirmwares = EvaluateFirmwareData(firmwareFileInfos, configPath, overrideSectionToDescriptionFile);
            foreach (var fwResult in evaluatedFirmwares)
            {
                // Results with Error 1 or 2 are left out. A firmware without description text, or
                // with an unreadable .cfg file, never becomes Firmware here, unlike in
                // GetFirmwareFiles.
                if (fwResult.Fw != null && fwResult.Error == 0)
                {
                    if (firmwareInterface.Firmware == null)
                    {
                        firmwareInterface.Firmware = fwResult.Fw;
                    }
                    if (firmwareInterface.Revisions == null)
                    {
                        firmwareInterface.Revisions = new Dictionary<string, IFirmware>();
                    }
                    // Keys are file names without directories, so when two paths share a file name
                    // only the first result is kept.
                    if (!firmwareInterface.Revisions.ContainsKey(fwResult.FwName))
                    {
                        firmwareInterface.Revisions.Add(fwResult.FwName, fwResult.Fw);
                    }
                }
            }
            return firmwareInterface;
        }

        /// <summary>
        /// Maps a command-line switch to a validation parser. Case is ignored, so "-I500BATCH" and
        /// "/i300batch" both give the I300 parser, and the plain switch "batch" gives the Gd
        /// parser. An empty or unknown switch returns null.
        /// </summary>
        public ICommandLineParser GetBatchValidationStrategy(string batchAttribut)
        {
            if (string.IsNullOrEmpty(batchAttribut))
            {
                return null;
            }

            // Leading '-' and '/' are stripped, so "-9400batch" and "/9400batch" both select the
            // 9400 parser.
            batchAttribut = batchAttribut.TrimStart(new[] { '-', '/' });

            if (string.Compare(batchAttribut, "9400batch", StringComparison.OrdinalIgnoreCase) == 0)
            {
                return SystemManager.GetStrategy<ICommandLineParser>("Validate9400CommandLine");
            }
            if (string.Compare(batchAttribut, "8400batch", StringComparison.OrdinalIgnoreCase) == 0)
            {
                return SystemManager.GetStrategy<ICommandLineParser>("Validate8400CommandLine");
            }
            if (string.Compare(batchAttribut, "i300batch", StringComparison.OrdinalIgnoreCase) == 0 || string.Compare(batchAttribut, "i500batch", StringComparison.OrdinalIgnoreCase) == 0)
            {
                return SystemManager.GetStrategy<ICommandLineParser>("ValidateI300CommandLine");
            }
            if (string.Compare(batchAttribut, "batch", StringComparison.OrdinalIgnoreCase) == 0)
            {
                return SystemManager.GetStrategy<ICommandLineParser>("ValidateGdCommandLine");
            }
            if (string.Compare(batchAttribut, "i900batch", StringComparison.OrdinalIgnoreCase) == 0)
            {
                return SystemManager.GetStrategy<ICommandLineParser>("ValidateI900CommandLine");
            }
            return null;
        }
 
        /// <summary>
        /// The checks run in sequence, and the last matching interface decides. For i300, only the
        /// listed communications give a strategy; any other value returns null. cX00 firmware gets
        /// no strategy here.
        /// </summary>
        public IFirmwareDownload GetDownloadStrategy(IFirmware firmware, string downloadCommunication)
        {
            // Starts as null. Firmware that matches none of the checks, or i300 firmware with any
            // other communication value, returns null.
            IFirmwareDownload idwl = null;

            if (firmware is IFirmwareGlobalDrive)
            {
                idwl = SystemManager.GetStrategy<IFirmwareDownload>("FirmwareDownloadGd");
            }
            if (firmware is IFirmware9400)
            {
                idwl = SystemManager.GetStrategy<IFirmwareDownload>("FirmwareDownload9400");
            }
            if (firmware is IFirmware8400)
            {
                idwl = SystemManager.GetStrategy<IFirmwareDownload>("FirmwareDownload8400");
            }
            if (firmware is IFirmwarei300)
            {   
                // Trace: i300 firmware with "OnboardUsb" gets FirmwareDownloadi300, with
                // "Controller" gets FirmwareDownloadFtp, and with "FTP" stays null.
                if ( downloadCommunication == "DiagnosisAdapter" || downloadCommunication == "OnboardUsb") 
                {
                    idwl = SystemManager.GetStrategy<IFirmwareDownload>("FirmwareDownloadi300");
                }
                if (downloadCommunication == "Controller")
                {
                    idwl = SystemManager.GetStrategy<IFirmwareDownload>("FirmwareDownloadFtp");
                }
            }
            // Every iX00 firmware, whatever its subtype, uses the FTP download strategy, and the
            // communication string is not consulted.
            if (firmware is IFirmwareiX00)
            {
                idwl = SystemManager.GetStrategy<IFirmwareDownload>("FirmwareDownloadFtp");
            }
            return idwl;
        }

        /// <summary>
        /// Adds two entries for each matching family: first the start/stop entry, then the
        /// transition entry. Firmware matching none of the families gets an empty collection, not
        /// null, unlike most of the other sequence methods here.
        /// </summary>
        public ReadOnlyCollection<IRawCodeDescription> GetOpticalTrackingCodeSequence(IFirmware firmware, bool activate)
        {
            var codeSequence = new List<IRawCodeDescription>();
            var fwix00 = firmware as IFirmwareiX00;
            // && binds tighter than ||, so this matches ix20 iX00 or any i300.
            if (fwix00 != null && fwix00.SubType == IxSubType.ix20 || firmware is IFirmwarei300)
            {
                //Stoppe/starte Datenabgleich mit 8400er Statemachine
                var rawDataSet1 = AddIndexToSequence(ProductFamilyi500, 8225, 2, ItemDataType.UNSIGNED16, CodeDescriptionTag.StartStopOpticalTransfer);
                // Without activate the entries remain reads with no value; with activate they
                // become writes of the given values.
                if (activate)
                {
                    rawDataSet1.Direction = false;
                    // With activate set, the first entry writes 10 and the second writes 1. The
                    // 9400 branch writes 10 and 27 instead.
                    rawDataSet1.Value = 10;
                }
                codeSequence.Add(rawDataSet1);

                //StarteDD
                var rawDataSet2 = AddIndexToSequence(ProductFamilyi500, 8225, 1, ItemDataType.UNSIGNED8, CodeDescriptionTag.StartTransitionTransfer);
                if (activate)
                {
                    rawDataSet2.Direction = false;
                    rawDataSet2.Value = 1;
                }
                codeSequence.Add(rawDataSet2);
            }
            if (firmware is IFirmware8400)
            {
                var rawDataSet1 = AddCodeToSequence(ProductFamily8400, 181, 1, ItemDataType.UNSIGNED16, CodeDescriptionTag.StartStopOpticalTransfer);
                if (activate)
                {
                    rawDataSet1.Direction = false;
                    rawDataSet1.Value = 10;
                }
                codeSequence.Add(rawDataSet1);

                //StarteDD
                var rawDataSet2 = AddCodeToSequence(ProductFamily8400, 2, 27, ItemDataType.UNSIGNED8, CodeDescriptionTag.StartTransitionTransfer);
                if (activate)
                {
                    rawDataSet2.Direction = false;
                    rawDataSet2.Value = 1;
                }
                codeSequence.Add(rawDataSet2);
            }
            if (firmware is IFirmware9400)
            {
                // The 9400 entries use the 8400 family name, as the 9400 version sequence also
                // does.
                var rawDataSet1 = AddCodeToSequence(ProductFamily8400, 182, 0, ItemDataType.UNSIGNED16, CodeDescriptionTag.StartStopOpticalTransfer);
                if (activate)
                {
                    rawDataSet1.Direction = false;
                    rawDataSet1.Value = 10;
                }
                codeSequence.Add(rawDataSet1);

                var rawDataSet2 = AddCodeToSequence(ProductFamily8400, 2, 0, ItemDataType.UNSIGNED32, CodeDescriptionTag.StartTransitionTransfer);
                if (activate)
                {
                    rawDataSet2.Direction = false;
                    rawDataSet2.Value = 27;
                }
                codeSequence.Add(rawDataSet2);
            }

            return new ReadOnlyCollection<IRawCodeDescription>(codeSequence);
        }

        public bool CheckDownloadStrategy(IFirmware firmware, string guidKey)
        {
            // An is check on null gives false, so a null firmware returns false without
            // ProvideStrategy being called. The && likewise keeps ProvideStrategy from being
            // called for any type not listed.
            var isSupportedFirmware = firmware is IFirmwareGlobalDrive
                                      || firmware is IFirmware9400
                                      || firmware is IFirmware8400
                                      || firmware is IFirmwareiX00
                                      || firmware is IFirmwarei300
                                      || firmware is IFirmwarecX00;
            return isSupportedFirmware && firmware.ProvideStrategy(guidKey);
        }

        /// <summary>
        /// Returns text lines, each followed by a separate Environment.NewLine element. The basic
        /// block shows author, variant with build, version, and optionally build date and comment.
        /// After it come the content list for multi-controller firmware and, with extend, the
        /// external files of iX00 firmware. When texts is null, the English default labels are
        /// used.
        /// </summary>
        public ReadOnlyCollection<string> GetDisplayText(IFirmware firmware, IDictionary<string, string> texts, bool extend, bool onlyBasics)
        {
            var displayLines = new List<string>();
            var format = "{0}, {1}";
            // Exceptions from missing fields stop only the basic lines; the content sections below
            // are still added.
            try
            {
                if (!onlyBasics)
                {
                    // The surname comes before the given name. TrimEnd removes the NUL padding of
                    // the fixed-length header fields.
                    displayLines.Add(string.Format(CultureInfo.InvariantCulture, format, firmware.AuthorSurName.TrimEnd('\0'), firmware.AuthorName.TrimEnd('\0')));
                    displayLines.Add(Environment.NewLine);
                    format = "{0} (Build: {1})";
                    displayLines.Add(string.Format(CultureInfo.InvariantCulture, format, firmware.VariantName.TrimEnd('\0'), firmware.BuildNumber));
                    displayLines.Add(Environment.NewLine);
                }

                format = "{0}";
                // The version line is added whatever onlyBasics is, and DisplayVersion decides its
                // format.
                displayLines.Add(DisplayVersion(firmware));
                displayLines.Add(Environment.NewLine);

                if (onlyBasics)
                {
                    format = "(Build: {0})";
                    displayLines.Add(string.Format(CultureInfo.InvariantCulture, format, firmware.BuildNumber));
                    displayLines.Add(Environment.NewLine);
                }

                if (extend)
                {
                    var buildDate = firmware.BuildDate.TrimEnd('\0');
                    if (texts != null && texts.ContainsKey("lfwCreationDate"))
                    {
                        // A localized label from texts is appended in parentheses after the build
                        // date, giving "date (label)".
                        displayLines.Add(string.Format(CultureInfo.InvariantCulture, "{0} ({1})", buildDate, texts["lfwCreationDate"]));
                    }
                    else
                    {
                        displayLines.Add(string.Format(CultureInfo.InvariantCulture, format, buildDate));
                    }
                    displayLines.Add(Environment.NewLine);
                }

                if (!onlyBasics && !string.IsNullOrEmpty(firmware.Comment))
                {
                    displayLines.Add(string.Format(CultureInfo.InvariantCulture, format, firmware.Comment.TrimEnd('\0')));
                    displayLines.Add(Environment.NewLine);
                }
            }
            catch (FormatException formatException)
            {
                _tracing.Debug("FirmwareProvider - GetDisplayText - FormatException: {0}", formatException);
            }
            catch (NullReferenceException nullReferenceException)
            {
                _tracing.Debug("FirmwareProvider - GetDisplayText - ArgumentNullException: {0}", nullReferenceException);
            }

            // The header label is resolved once and used both for the controller content list and
            // for the external-file list.
            var contentHeader = texts != null && texts.ContainsKey("Content") ? texts["Content"] : "Content:";

            var controllerHandling = firmware as IMultipleControllerHandling;
            if (controllerHandling != null)
            {
                displayLines.Add(contentHeader);
                displayLines.Add(Environment.NewLine);

                ushort content;
                try
                {
                    content = controllerHandling.Content;
                }
                catch (InvalidCastException)
                {
                    // A failed cast counts as no content. The header is still shown, but no
                    // storage area follows it.
                    content = 0;
                }

                // The array position is the bit number, from bit 0 for CU internal Flash to bit 7
                // for FPGA. Bits 8 to 15 of the ushort are never tested and produce no line.
                var contentNames = new[] { "CU internal Flash", "CU external Flash", "BU Flash", "2nd CU Flash", "Module MCI 1", "Module MCI 2", "EEPROM", "FPGA" };
                var contentNumber = 1;
                // Each set bit of Content lists one storage area, numbered in order of the set
                // bits. For example, content 0x05 lists "1) CU internal Flash" and "2) BU Flash".
                for (var bit = 0; bit < contentNames.Length; bit++)
                {
                    if ((content & (1 << bit)) == 0)
                    {
                        continue;
                    }
                    var contentName = contentNames[bit];
                    // A localized text, when present, replaces the whole line and must contain {0}
                    // for the running number.
                    format = texts != null && texts.ContainsKey(contentName) ? texts[contentName] : "{0})\t" + contentName;
                    displayLines.Add(string.Format(CultureSettings.RegionalSettings, format, contentNumber));
                    displayLines.Add(Environment.NewLine);
                    contentNumber++;
                }
            }

            var firmwareiX00 = firmware as IFirmwareiX00;
            // External files are listed only in extended mode and only when the list has at least
            // one entry.
            if (firmwareiX00 != null && extend && firmwareiX00.ListOfExternalFiles != null && firmwareiX00.ListOfExternalFiles.Any())
            {
                displayLines.Add(Environment.NewLine);
                displayLines.Add(contentHeader);
                displayLines.Add(Environment.NewLine);

                format = texts != null && texts.ContainsKey("File") ? texts["File"] : "File:\t{0}";
                foreach (var externalFile in firmwareiX00.ListOfExternalFiles)
                {
                    // For an archive, the files inside it are listed by display name and the
                    // archive itself gets no line. Plain files are listed by name.
                    if (externalFile.IsArchive)
                    {
                        foreach (var archiveFile in externalFile.ArchiveFiles)
                        {
                            displayLines.Add(string.Format(CultureSettings.RegionalSettings, format, archiveFile.GetDisplayName));
                            displayLines.Add(Environment.NewLine);
                        }
                        continue;
                    }
                    displayLines.Add(string.Format(CultureSettings.RegionalSettings, format, externalFile.File.Name));
                    displayLines.Add(Environment.NewLine);
                }
            }

            return new ReadOnlyCollection<string>(displayLines);
        }

        /// <summary>
        /// Produces text such as "V1.02.03.0057". When a four-part FullVersion ends in 0, that part
        /// is replaced by BuildNumber padded to four digits, so "1.02.03.0000" with BuildNumber 57
        /// gives "V1.02.03.0057". A nonzero or non-numeric fourth part, or a different part count,
        /// shows the trimmed text unchanged. An empty FullVersion gives "V??".
        /// </summary>
        public string DisplayVersion(IFirmware fw)
        {
            if (string.IsNullOrEmpty(fw.FullVersion))
            {
                return "V??";
            }

            var trimmedVersion = fw.FullVersion.TrimEnd('\0');
            // With this flag set, the release text is taken as already carrying the build number,
            // so the trimmed version is shown unchanged.
            if (fw.UseBuildNumberForReleaseInformation)
            {
                return "V" + trimmedVersion;
            }

            var versionElements = trimmedVersion.Split('.');
            if (versionElements.Length == 4)
            {
                try
                {
                    if (Convert.ToInt32(versionElements[3], CultureInfo.InvariantCulture) == 0)
                    {
                        return string.Format(CultureInfo.InvariantCulture, "V{0}.{1}.{2}.{3:D4}", versionElements[0], versionElements[1], versionElements[2], fw.BuildNumber);
                    }
                }
                catch (FormatException)
                {
                    return "V" + trimmedVersion;
                }
            }
            return "V" + trimmedVersion;
        }

        /// <summary>
        /// Returns four numbers, for example for comparing versions. Trace: "1.2.3" with
        /// BuildNumber 45 and the flag off gives {1, 2, 3, 45}, and "1.2.3.4.5" with the flag on
        /// gives {1, 2, 3, 4}. Parts that are not unsigned integers stay 0, and parts after the
        /// fourth are ignored. A null firmware or an empty FullVersion gives null.
        /// </summary>
        internal static uint[] VersionByElements(IFirmware fw)
        {
            if (fw == null)
            {
                return null;
            }

            var fullVersion = fw.FullVersion;
            if (string.IsNullOrEmpty(fullVersion))
            {
                return null;
            }

            var versionNumbers = new uint[4];
            var versionElements = fullVersion.TrimEnd('\0').Split('.');
            if (versionElements.Length > 0)
            {
                try
                {
                    for (var position = 0; position < versionElements.Length; position++)
                    {
                        uint number;
                        if (uint.TryParse(versionElements[position], NumberStyles.Integer, CultureInfo.InvariantCulture, out number) && position < 4)
                        {
                            versionNumbers[position] = number;
                        }
                    }

                    if (!fw.UseBuildNumberForReleaseInformation)
                    {
                        versionNumbers[3] = (uint)fw.BuildNumber;
                    }
                }
                catch
                {
                    return null;
                }
            }
            return versionNumbers;
        }

        /// <summary>
        /// Returns the identification entries to read from a device before a download. 9400, 8400,
        /// i300 and ix20 iX00 firmware each get their own list. IFirmwareGlobalDrive firmware, iX00
        /// of other subtypes and any other type return null.
        /// </summary>
        public ReadOnlyCollection<IRawCodeDescription> GetInfoCodeSequence(IFirmware firmware, string downloadCommunication)
        {
            if (firmware is IFirmwareGlobalDrive)
            {
                return null;
            }

            var iFw9400 = firmware as IFirmware9400;
            var iFw8400 = firmware as IFirmware8400;
            if (iFw9400 != null || iFw8400 != null) 
            {
                var productFamily = iFw9400 != null ? ProductFamily9400 : ProductFamily8400;
                // MCI modules are addressed under the communication-module family, not the 8400
                // family.
                if (iFw8400 != null && iFw8400.IsMci) {
                    productFamily = ProductFamily8400Module;
                }
                // List sizes: 8400 without IsMci or IsMotec gives five entries (200, 99, 199/1,
                // 201/2, 201/5) under "8400", and with IsMci seven entries under the module
                // family. With IsMotec and IsMci it gives five (200, 99, 199/1, 13900, 13902).
                // With IsMotec but not IsMci, 13902 is added only over "FTP".
                var codeSequence = new List<IRawCodeDescription>
                {
                    AddInfoCodeToSequence(productFamily, 200, 0, ItemDataType.VISIBLE_STRING, CodeDescriptionTag.ProductTypeCode),
                    AddInfoCodeToSequence(productFamily, 99, 0, ItemDataType.VISIBLE_STRING, CodeDescriptionTag.NameplateCodeAsciiCharacters)
                };

                // 9400 reads subcode 0 of code 199, while 8400 reads subcode 1 of the same code.
                if (iFw9400 != null)
                {
                    //Mod-Version
                    codeSequence.Add(AddInfoCodeToSequence(productFamily, 199, 0, ItemDataType.VISIBLE_STRING, CodeDescriptionTag.NameplateCodeModelVersions));
                    //Device type
                    codeSequence.Add(AddCodeToSequence(productFamily, 210, 1, ItemDataType.VISIBLE_STRING, CodeDescriptionTag.DeviceType));
                }

                if (iFw8400 != null)
                {
                    codeSequence.Add(AddInfoCodeToSequence(productFamily, 199, 1, ItemDataType.VISIBLE_STRING, CodeDescriptionTag.NameplateCodeModelVersions));
                    // The two 201 entries are plain tagless reads. Unlike the Info entries, they
                    // do not have Display set.
                    if (!iFw8400.IsMotec)
                    {
                        //Nameplate (FW)
                        codeSequence.Add(AddCodeToSequence(productFamily, 201, 2, ItemDataType.VISIBLE_STRING, CodeDescriptionTag.None));
                        //... Attr 5
                        codeSequence.Add(AddCodeToSequence(productFamily, 201, 5, ItemDataType.VISIBLE_STRING, CodeDescriptionTag.None));
                    }
                    else
                    {
                        //Only in 8400 Proxy Mode, FTP Download with MPE Gateway and (300 cm or motec) module
                        if (downloadCommunication == "FTP" && !iFw8400.IsMci)
                        {
                            //NameplateFW
                            codeSequence.Add(AddCodeToSequence(productFamily, 13902, 0, ItemDataType.VISIBLE_STRING, CodeDescriptionTag.NameplateData));
                        }
                    }
                    if (iFw8400.IsMci)
                    {
                        //Firmware version on fieldbus module
                        codeSequence.Add(AddInfoCodeToSequence(productFamily, 13900, 0, ItemDataType.VISIBLE_STRING, CodeDescriptionTag.FirmwareVersionOnFieldbusModule));
                        //Nameplate of the device, e.g. "s6606-1.00" -> nur im 8400_Module wird das Nameplate gelesen
                        codeSequence.Add(AddInfoCodeToSequence(productFamily, 13902, 0, ItemDataType.VISIBLE_STRING, CodeDescriptionTag.MpeNameplateData));
                    }
                }

                return new ReadOnlyCollection<IRawCodeDescription>(codeSequence);
            }

            //Compact drive 
            var iFwI300 = firmware as IFirmwarei300;
            if (iFwI300 != null)
            {
                // The two characters from SpecializeType choose the first entries. "50" and "5X"
                // read only 8192/1 as product type code. Any other value, including the empty
                // string for a short type, reads 8194/4 and then 8192/1. Two common entries
                // follow, so the list has three or four entries.
                var specifier = SpecializeType(iFwI300);
                var codeSequence = new List<IRawCodeDescription>();
                switch (specifier)
                {
                    case "50":
                        codeSequence.Add(AddInfoIndexToSequence(ProductFamilyi500, 8192, 1, ItemDataType.VISIBLE_STRING, CodeDescriptionTag.ProductTypeCode));
                        break;
                    case "5X":
                        codeSequence.Add(AddInfoIndexToSequence(ProductFamilyi500, 8192, 1, ItemDataType.VISIBLE_STRING, CodeDescriptionTag.ProductTypeCode));
                        break;
                    default:
                        //Nameplate fw0
                        codeSequence.Add(AddInfoIndexToSequence(ProductFamilyi500, 8194, 4, ItemDataType.VISIBLE_STRING, CodeDescriptionTag.ProductTypeCode));
                        //ProductTypeCode Nameplate
                        codeSequence.Add(AddIndexToSequence(ProductFamilyi500, 8192, 1, ItemDataType.VISIBLE_STRING, CodeDescriptionTag.StaticProductIdentification));
                        break;
                }
                //Nameplate fw2
                codeSequence.Add(AddInfoIndexToSequence(ProductFamilyi500, 8192, 4, ItemDataType.VISIBLE_STRING, CodeDescriptionTag.NameplateCodeAsciiCharacters));
                //ProductType Code
                codeSequence.Add(AddInfoIndexToSequence(ProductFamilyi500, 8193, 0, ItemDataType.VISIBLE_STRING, CodeDescriptionTag.NameplateCodeModelVersions));
                return new ReadOnlyCollection<IRawCodeDescription>(codeSequence);
            }

            //iX00 IP20 models
            var iFWiX00 = firmware as IFirmwareiX00;
            if (iFWiX00 != null && iFWiX00.SubType == IxSubType.ix20)
            {
                var codeSequence = new List<IRawCodeDescription>
                {
                    //Model name
                    AddInfoIndexToSequence(ProductFamilyi900, 4120, 2, ItemDataType.UNSIGNED32, CodeDescriptionTag.ProductTypeCode),
                    //Mod-Version
                    AddInfoIndexToSequence(ProductFamilyi900, 4106, 0, ItemDataType.VISIBLE_STRING, CodeDescriptionTag.NameplateCodeAsciiCharacters),
                    //ProductType
                    AddInfoIndexToSequence(ProductFamilyi900, 8193, 0, ItemDataType.VISIBLE_STRING, CodeDescriptionTag.NameplateCodeModelVersions),
                    //MPE Storage medium
                    AddIndexToSequence(ProductFamilyi900, 8210, 1, ItemDataType.UNSIGNED8, CodeDescriptionTag.DataMediumStorageType)
                };
                // The first entry is the UNSIGNED32 model name, and it is flagged for hexadecimal
                // display.
                codeSequence[0].HexadecimalDisplay = true;
                return new ReadOnlyCollection<IRawCodeDescription>(codeSequence);
            }
            return null;
        }

        /// <summary>
        /// Returns the single entry that holds the running firmware version for the given
        /// connection. IFirmwareGlobalDrive firmware, non-ix20 iX00, cX00 and unknown types return
        /// null even on an accepted connection.
        /// </summary>
        public ReadOnlyCollection<IRawCodeDescription> GetVersionCodeSequence(IFirmware firmware, string downloadCommunication)
        {
             // Version codes are only read for these network and USB connections; any other
             // connection returns null.
             if (downloadCommunication != "FTP"
                && downloadCommunication != "SFTP"
                && downloadCommunication != "DiagnosisAdapter"
                && downloadCommunication != "OnboardUsb")
             {
                return null;
             }

            if (firmware is IFirmwareGlobalDrive) 
            {
                return null;
            }

            var iFw9400 = firmware as IFirmware9400;
            // 9400 firmware reads code 99/0 under the 8400 family name. That is the same code as
            // the 8400 branch without IsMci, but tagged NameplateCodeAsciiCharacters instead of
            // MpeNameplateData.
            if (iFw9400 != null) 
            {
                var codeSequence = new List<IRawCodeDescription>
                {
                    //FirmwareVersion 9400: nur bei Update setzten!
                    AddInfoCodeToSequence(ProductFamily8400, 99, 0, ItemDataType.VISIBLE_STRING, CodeDescriptionTag.NameplateCodeAsciiCharacters)
                };
                return new ReadOnlyCollection<IRawCodeDescription>(codeSequence);
            }

            var iFw8400 = firmware as IFirmware8400;
            if (iFw8400 != null)
            {
                var codeSequence = new List<IRawCodeDescription>();
                if (iFw8400.IsMci)
                {
                    //Nameplate of the Firmware potentially contained in the Customer Variant attribute, e.g. "s1000-1.00.11.0000" -> nur im 8400_Module wird das Nameplate gelesen
                    codeSequence.Add(AddInfoCodeToSequence(ProductFamily8400Module, 13902, 0, ItemDataType.VISIBLE_STRING, CodeDescriptionTag.MpeNameplateData));
                }
                else
                {
                    codeSequence.Add(AddInfoCodeToSequence(ProductFamily8400, 99, 0, ItemDataType.VISIBLE_STRING, CodeDescriptionTag.MpeNameplateData));
                }
                return new ReadOnlyCollection<IRawCodeDescription>(codeSequence);
            }

            //Compact drive 
            var iFwI300 = firmware as IFirmwarei300;
            if (iFwI300 != null)
            {
                var codeSequence = new List<IRawCodeDescription>
                {
                    //Nameplate fw2
                    AddInfoIndexToSequence(ProductFamilyi500, 8192, 4, ItemDataType.VISIBLE_STRING, CodeDescriptionTag.NameplateCodeAsciiCharacters)
                };
                return new ReadOnlyCollection<IRawCodeDescription>(codeSequence);
            }

            //iX00 IP20 models
            var iFWiX00 = firmware as IFirmwareiX00;
            if (iFWiX00 != null && iFWiX00.SubType == IxSubType.ix20)
            {
                var codeSequence = new List<IRawCodeDescription>
                {
                    //Mod-Version
                    AddInfoIndexToSequence(ProductFamilyi900, 4106, 0, ItemDataType.VISIBLE_STRING, CodeDescriptionTag.NameplateCodeAsciiCharacters)
                };
                return new ReadOnlyCollection<IRawCodeDescription>(codeSequence);
            }
            return null;
        }

        /// <summary>
        /// Returns characters 5 and 6 of FirmwareType, or empty when the type is shorter than six
        /// characters. For example, "ABCD50xx" gives "50".
        /// </summary>
        private string SpecializeType(IFirmwarei300 firmwarei300)
        {
            if (firmwarei300 == null)
            {
                return string.Empty;
            }
            if (string.IsNullOrEmpty(firmwarei300.FirmwareType))
            {
                return string.Empty;
            }
            if (firmwarei300.FirmwareType.Length < 6)
            {
                return string.Empty;
            }

            // Substring(4, 2) takes the fifth and sixth characters, and the length check above
            // guarantees that they exist.
            var specifierType = firmwarei300.FirmwareType.Substring(4, 2);
            return specifierType;
        }

        /// <summary>
        /// Each list built here matches a branch of CheckControllerInhibitResult. That method
        /// expects exactly one result for 8400 and i300 and exactly two for ix20. 9400,
        /// IFirmwareGlobalDrive and other firmware return null here.
        /// </summary>
        public ReadOnlyCollection<IRawCodeDescription> GetControllerInhibitSourceSequence(IFirmware firmware)
        {
            var iFw8400 = firmware as IFirmware8400;
            if (iFw8400 != null)
            {
                return new ReadOnlyCollection<IRawCodeDescription>(
                    new List<IRawCodeDescription>
                    {
                        //Ansteuerquelle
                        AddCodeToSequence(ProductFamily8400, 158, 0, ItemDataType.UNSIGNED16, CodeDescriptionTag.None)
                    }
                );
            }
            if (firmware is IFirmwarei300)
            {
                return new ReadOnlyCollection<IRawCodeDescription>(
                    new List<IRawCodeDescription>
                    {
                        //Ansteuerquelle
                        AddIndexToSequence(ProductFamilyi500, 24641, 0, ItemDataType.UNSIGNED16, CodeDescriptionTag.None)
                    }
                );
            }

            var fwix00 = firmware as IFirmwareiX00;
            // Only the ix20 entries carry tags, because CheckControllerInhibitResult finds the
            // source and the register level by tag through itemCodeTagRelations, not by position.
            if (fwix00 != null && fwix00.SubType == IxSubType.ix20)
            {
                return new ReadOnlyCollection<IRawCodeDescription>(
                new List<IRawCodeDescription>
                    {
                        //Ansteuerquelle
                        AddIndexToSequence(ProductFamilyi900, 24641, 0, ItemDataType.UNSIGNED16, CodeDescriptionTag.ControllerInhibitSource),
                        //Ansteuerquelle Registerstufe
                        AddIndexToSequence(ProductFamilyi900, 22544, 1, ItemDataType.UNSIGNED8, CodeDescriptionTag.ControllerInhibitSourceRegLevel)
                    }
                );
            }
            return null;
        }

        public ReadOnlyCollection<IRawCodeDescription> StopPlcCodeSequence(IFirmware firmware)
        {
            var fwix00 = firmware as IFirmwareiX00;
            // Writes 1 to stop the PLC, then waits until the same subindex reads back 0.
            if (fwix00 != null && fwix00.SubType == IxSubType.ix20) {
                // The first entry uses the eight-argument helper, which always makes a write wait
                // for its result. The second uses the nine-argument helper with wait set and a
                // check value of 0.
                return new ReadOnlyCollection<IRawCodeDescription>(
                    new List<IRawCodeDescription>
                    {
                         AddIndexToSequence(ProductFamilyi900, 8226, 45, ItemDataType.UNSIGNED8, false, 1, CheckType.None, false),
                         AddIndexToSequence(ProductFamilyi900, 8226, 45, ItemDataType.UNSIGNED8, true, 0, CheckType.EqualsValue, false, true)
                    }
                );
            }
            return null;
        }

        public ReadOnlyCollection<IRawCodeDescription> GetForceToBootModeCodeSequence(IFirmware firmware)
        {
            // The entries run in list order. Write 41 to code 2, read code 150 checked with
            // AndValue against 128, write 32 to code 2, then read code 3 with wait until it equals
            // 2097152. The final write of 10000 to code 2 uses the nine-argument helper with wait
            // false, so the sequence does not wait for its result.
            if (firmware is IFirmware9400)
            {
                //Enable Force To Boot Mode over EasyUsb
                return new ReadOnlyCollection<IRawCodeDescription>(
                    new List<IRawCodeDescription>
                    {
                        AddCodeToSequence(ProductFamily9400, 2, 0, ItemDataType.UNSIGNED32, false, 41, CheckType.None, false),
                        AddCodeToSequence(ProductFamily9400, 150, 0, ItemDataType.UNSIGNED16, true, (uint)128, CheckType.AndValue, false),
                        AddCodeToSequence(ProductFamily9400, 2, 0, ItemDataType.UNSIGNED32, false, 32, CheckType.None, false),
                        AddCodeToSequence(ProductFamily9400, 3, 0, ItemDataType.UNSIGNED32, true, (uint)2097152, CheckType.EqualsValue, false, true),
                        AddCodeToSequence(ProductFamily9400, 2, 0, ItemDataType.UNSIGNED32, false, 10000, CheckType.None, false, false)
                    }
                );
            }
            
            var iFw8400 = firmware as IFirmware8400;
            // Like the 9400 list, this starts with a write to code 2 and an AndValue check of code
            // 150 against 128, but the write puts 0 into subcode 16.
            if (iFw8400 != null) {
                //Enable Force To Boot Mode over EasyUsb
                var codeSequence = new List<IRawCodeDescription> {
                    AddCodeToSequence(ProductFamily8400, 2, 16, ItemDataType.UNSIGNED8, false, 0, CheckType.None, false),
                    AddCodeToSequence(ProductFamily8400, 150, 0, ItemDataType.UNSIGNED16, true, (uint)128, CheckType.AndValue, false)
                };
                // Motec and non-Motec devices use different value pairs for codes 304/305, and
                // only non-Motec devices go on to select a target with 302.
                if (!iFw8400.IsMotec)
                {
                    // The 304 and 305 writes are flagged Hide. Without IsMotec the list ends with
                    // 302 set to 1: subcode 6 under the 8400 family, or subcode 14 under the
                    // module family for IsMci firmware. Either way the list has five entries.
                    codeSequence.Add(AddCodeToSequence(ProductFamily8400, 304, 0, ItemDataType.UNSIGNED32, false, 318550000, CheckType.None, true));
                    codeSequence.Add(AddCodeToSequence(ProductFamily8400, 305, 0, ItemDataType.UNSIGNED32, false, 326990000, CheckType.None, true));
                    if (!iFw8400.IsMci)
                    {
                        codeSequence.Add(AddCodeToSequence(ProductFamily8400, 302, 6, ItemDataType.UNSIGNED8, false, 1, CheckType.None, false));
                    }
                    else
                    {
                        codeSequence.Add(AddCodeToSequence(ProductFamily8400Module, 302, 14, ItemDataType.UNSIGNED8, false, 1, CheckType.None, false));
                    }
                }
                else
                {
                    codeSequence.Add(AddCodeToSequence(ProductFamily8400, 304, 0, ItemDataType.UNSIGNED32, false, 165740000, CheckType.None, true));
                    codeSequence.Add(AddCodeToSequence(ProductFamily8400, 305, 0, ItemDataType.UNSIGNED32, false, 169790000, CheckType.None, true));
                    // The IsMotec list ends with a write of 170 to code 307 that does not wait for
                    // its result, so it also has five entries.
                    codeSequence.Add(AddCodeToSequence(ProductFamily8400, 307, 0, ItemDataType.UNSIGNED16, false, 170, CheckType.None, false, false));
                }
                return new ReadOnlyCollection<IRawCodeDescription>(codeSequence);
            }

            var iFwI300 = firmware as IFirmwarei300;
            // i300 firmware writes three values to subindexes 1, 2 and 3 of index 12031 in that
            // order, and each write waits for its result.
            if (iFwI300 != null)
            {
                return new ReadOnlyCollection<IRawCodeDescription>(
                    new List<IRawCodeDescription>
                    {
                        AddIndexToSequence(ProductFamilyi500, 12031, 1, ItemDataType.UNSIGNED32, false, 439041101, CheckType.None, false),
                        AddIndexToSequence(ProductFamilyi500, 12031, 2, ItemDataType.UNSIGNED32, false, 1295788826, CheckType.None, false),
                        AddIndexToSequence(ProductFamilyi500, 12031, 3, ItemDataType.UNSIGNED32, false, 1, CheckType.None, false)
                    }
                );
            }
            return null;
        }
 
        /// <summary>
        /// Returns an empty sequence for unknown names or unsuitable firmware. subName is not used.
        /// </summary>
        public ReadOnlyCollection<IRawCodeDescription> GetCodeSequenceByName(IFirmware firmware, string name, string subName)
        {
            var codeSequence = new List<IRawCodeDescription>();
            var iFw8400 = firmware as IFirmware8400;
            var iFWi300 = firmware as IFirmwarei300;
            // Entry counts: EraseRetain gives six 8400 entries and MarriageBuCu eleven. ResetFpga
            // gives six for 8400 firmware with IsMci, or six for i300 firmware. The reads with
            // wait use the nine-argument helper, so each follows its write and waits until the
            // value reads back 0.
            switch (name)
            {
                case "EraseRetain":
                    // The break leaves the list empty for firmware that is not 8400.
                    if (iFw8400 == null) break;
                    codeSequence.Add(AddCodeToSequence(ProductFamily8400, 304, 0, ItemDataType.UNSIGNED32, false, 318550000, CheckType.None, true));
                    codeSequence.Add(AddCodeToSequence(ProductFamily8400, 305, 0, ItemDataType.UNSIGNED32, false, 326990000, CheckType.None, true));
                    //Download starten
                    codeSequence.Add(AddCodeToSequence(ProductFamily8400, 302, 7, ItemDataType.UNSIGNED8, false, 1, CheckType.None, true));
                    //warten auf Beendigung Download
                    codeSequence.Add(AddCodeToSequence(ProductFamily8400, 302, 7, ItemDataType.UNSIGNED8, true, 0, CheckType.EqualsValue, true, true));
                    //loeschen Parametersatzes
                    codeSequence.Add(AddCodeToSequence(ProductFamily8400, 304, 0, ItemDataType.UNSIGNED32, false, 0, CheckType.None, true));
                    //Stoppe Erase
                    codeSequence.Add(AddCodeToSequence(ProductFamily8400, 305, 0, ItemDataType.UNSIGNED32, false, 0, CheckType.None, true));
                    break;
                //bP function, download to ram
                case "MarriageBuCu":
                    if (iFw8400 == null) break;
                    //Kommando RESET-Stack (to avoid wrong permissions of operating level)
                    codeSequence.Add(AddCodeToSequence(ProductFamily8400, 2, 1, ItemDataType.UNSIGNED8, false, 1, CheckType.None, false));
                    codeSequence.Add(AddCodeToSequence(ProductFamily8400, 2, 1, ItemDataType.UNSIGNED8, true, 0, CheckType.EqualsValue, false, true));
                    //loeschen Parametersatzes
                    codeSequence.Add(AddCodeToSequence(ProductFamily8400, 304, 0, ItemDataType.UNSIGNED32, false, 318550000, CheckType.None, true));
                    codeSequence.Add(AddCodeToSequence(ProductFamily8400, 305, 0, ItemDataType.UNSIGNED32, false, 326990000, CheckType.None, true));
                    //DriveSystem_U/I/fDataSource
                    codeSequence.Add(AddCodeToSequence(ProductFamily8400, 309, 0, ItemDataType.UNSIGNED8, false, 8, CheckType.None, true));
                    //Download starten
                    codeSequence.Add(AddCodeToSequence(ProductFamily8400, 302, 5, ItemDataType.UNSIGNED8, false, 1, CheckType.None, true));
                    codeSequence.Add(AddCodeToSequence(ProductFamily8400, 302, 5, ItemDataType.UNSIGNED8, true, 0, CheckType.EqualsValue, true, true));    //warten auf Beendigung Download
                    //ram autocorrect, Hier: 8400bP erkennt bei RAM-Setting das ungueltige Datum und loescht nicht - daher Absicherung
                    codeSequence.Add(AddCodeToSequence(ProductFamily8400, 302, 2, ItemDataType.UNSIGNED8, false, 1, CheckType.None, true));
                    codeSequence.Add(AddCodeToSequence(ProductFamily8400, 302, 2, ItemDataType.UNSIGNED8, true, 0, CheckType.EqualsValue, true, true));  //warten auf Beendigung Download
                    //loeschen Parametersatzes
                    codeSequence.Add(AddCodeToSequence(ProductFamily8400, 304, 0, ItemDataType.UNSIGNED32, false, 0, CheckType.None, true));
                    //Stoppe Erase
                    codeSequence.Add(AddCodeToSequence(ProductFamily8400, 305, 0, ItemDataType.UNSIGNED32, false, 0, CheckType.None, true));
                    break;
                //ResetFpga, is used by MCI
                case "ResetFpga":
                    // ResetFpga writes 20, 40, 60, 80, 0 and 1 to the same subcode in that order.
                    // 8400 firmware without IsMci gets none of them.
                    if (iFw8400 != null && iFw8400.IsMci)
                    {
                        //Reset 13302/2 to trigger Reset (ID 31) in SrcControl
                        codeSequence.Add(AddCodeToSequence(ProductFamily8400, 13302, 2, ItemDataType.UNSIGNED8, false, 20, CheckType.None, true));
                        //Reset 13302/2 to trigger Reset (ID 32) in SrcControl
                        codeSequence.Add(AddCodeToSequence(ProductFamily8400, 13302, 2, ItemDataType.UNSIGNED8, false, 40, CheckType.None, true));
                        //Reset 13302/2 to trigger Reset (ID 33) in SrcControl
                        codeSequence.Add(AddCodeToSequence(ProductFamily8400, 13302, 2, ItemDataType.UNSIGNED8, false, 60, CheckType.None, true));
                        //Reset 13302/2 to trigger Reset (ID 34) in SrcControl
                        codeSequence.Add(AddCodeToSequence(ProductFamily8400, 13302, 2, ItemDataType.UNSIGNED8, false, 80, CheckType.None, true));
                        //Reset 13302/2 to trigger Reset (ID 35) in SrcControl
                        codeSequence.Add(AddCodeToSequence(ProductFamily8400, 13302, 2, ItemDataType.UNSIGNED8, false, 0, CheckType.None, true));
                        //Reset 13302/2 to trigger Reset (ID 36) in SrcControl
                        codeSequence.Add(AddCodeToSequence(ProductFamily8400, 13302, 2, ItemDataType.UNSIGNED8, false, 1, CheckType.None, true));
                    }
                    if (iFWi300 != null)
                    {
                        //Reset 9276/2 to trigger Reset (ID 31) in SrcControl
                        codeSequence.Add(AddIndexToSequence(ProductFamilyi500, 9276, 2, ItemDataType.UNSIGNED8, false, 20, CheckType.None, true));
                        //Reset 9276/2 to trigger Reset (ID 32) in SrcControl
                        codeSequence.Add(AddIndexToSequence(ProductFamilyi500, 9276, 2, ItemDataType.UNSIGNED8, false, 40, CheckType.None, true));
                        //Reset 9276/2 to trigger Reset (ID 33) in SrcControl
                        codeSequence.Add(AddIndexToSequence(ProductFamilyi500, 9276, 2, ItemDataType.UNSIGNED8, false, 60, CheckType.None, true));
                        //Reset 9276/2 to trigger Reset (ID 34) in SrcControl
                        codeSequence.Add(AddIndexToSequence(ProductFamilyi500, 9276, 2, ItemDataType.UNSIGNED8, false, 80, CheckType.None, true));
                        //Reset 9276/2 to trigger Reset (ID 35) in SrcControl
                        codeSequence.Add(AddIndexToSequence(ProductFamilyi500, 9276, 2, ItemDataType.UNSIGNED8, false, 0, CheckType.None, true));
                        //Reset 9276/2 to trigger Reset (ID 36) in SrcControl
                        codeSequence.Add(AddIndexToSequence(ProductFamilyi500, 9276, 2, ItemDataType.UNSIGNED8, false, 1, CheckType.None, true));

                    }
                    break;
            }
            return new ReadOnlyCollection<IRawCodeDescription>(codeSequence);
        }

 
        /// <summary>
        /// An unknown name gives an empty map. Keys are unique within each family branch, but
        /// firmware matching more than one branch would make Add throw on duplicate keys.
        /// </summary>
        public IDictionary<string, IRawCodeDescription> GetSetOfControlCodes(IFirmware firmware, string name, string subName)
        {
            var codeMap = new Dictionary<string, IRawCodeDescription>();
            var iFWi300 = firmware as IFirmwarei300;
            var iFw8400 = firmware as IFirmware8400;
            var ifWix00 = firmware as IFirmwareiX00;

            // Callers look entries up by fixed key. StartProgramming is a write of 1 that waits
            // for its result. The status keys are plain reads from the five-argument helpers, with
            // Value and Direction left at their defaults.
            switch (name)
            {
                case "InternalDeviceProgramming":
                    //StarteProgrammierung
                    if (ifWix00 != null)
                    {
                        // For iX00 firmware of any subtype, StartProgramming, StatusProgramming
                        // and StatusProcess all address index 9276, subindex 1, and no StatusReset
                        // key is added.
                        var tmpCodeDef = AddIndexToSequence(ProductFamilyi900, 9276, 1, ItemDataType.UNSIGNED8, false, 1, CheckType.None, false);
                        codeMap.Add("StartProgramming", tmpCodeDef);
                        
                        //ProgrammierStatus
                        var codeDescription = AddIndexToSequence(ProductFamilyi900, 9276, 1, ItemDataType.UNSIGNED8, CodeDescriptionTag.None);
                        codeMap.Add("StatusProgramming", codeDescription);
                        //EngProzessLaeuft
                        var tmpCodeDescription = AddIndexToSequence(ProductFamilyi900, 9276, 1, ItemDataType.UNSIGNED8, CodeDescriptionTag.None);
                        codeMap.Add("StatusProcess", tmpCodeDescription);
                    }
                    if (iFWi300 != null)
                    {
                        //StarteProgrammierung
                        var tmpCodeDef = AddIndexToSequence(ProductFamilyi500, 9276, 1, ItemDataType.UNSIGNED8, false, 1, CheckType.None, false);
                        codeMap.Add("StartProgramming", tmpCodeDef);
                        //ProgrammierStatus
                        var codeDescription = AddIndexToSequence(ProductFamilyi500, 9276, 1, ItemDataType.UNSIGNED8, CodeDescriptionTag.None);
                        codeMap.Add("StatusProgramming", codeDescription);
                        //EngProzessLaeuft
                        var tmpCodeDescription = AddIndexToSequence(ProductFamilyi500, 9278, 1, ItemDataType.UNSIGNED8, CodeDescriptionTag.None);
                        codeMap.Add("StatusProcess", tmpCodeDescription);
                        //StatusReset
                        tmpCodeDescription = AddIndexToSequence(ProductFamilyi500, 9276, 2, ItemDataType.UNSIGNED8, CodeDescriptionTag.None);
                        codeMap.Add("StatusReset", tmpCodeDescription);
                    }
                    if (iFw8400 != null)
                    {
                        //StarteProgrammierung
                        var tmpCodeDef = AddCodeToSequence(ProductFamily8400Module, 13302, 1, ItemDataType.UNSIGNED8, false, 1, CheckType.None, false);
                        codeMap.Add("StartProgramming", tmpCodeDef);
                        //ProgrammierStatus
                        var codeDescription = AddCodeToSequence(ProductFamily8400Module, 13302, 1, ItemDataType.UNSIGNED8, CodeDescriptionTag.None);
                        codeMap.Add("StatusProgramming", codeDescription);
                        //SrcControl 8400ba/p Prozess aktiv         
                        var tmpCodeDescription = AddCodeToSequence(ProductFamily8400Module, 13303, 0, ItemDataType.UNSIGNED8, CodeDescriptionTag.None);
                        codeMap.Add("StatusProcess", tmpCodeDescription);
                        if (iFw8400.IsMci)
                        {
                            //Reset/Reboot status
                            tmpCodeDescription = AddCodeToSequence(ProductFamily8400Module, 13302, 2, ItemDataType.UNSIGNED8, CodeDescriptionTag.None);
                            codeMap.Add("StatusReset", tmpCodeDescription);
                        }
                    }
                    break;
                case "StateMachineState":
                    // StateMachineState is defined only for i300 firmware, which gets two
                    // subindexes of 9102, 184 and 185. Every other firmware gets an empty map.
                    if (iFWi300 != null)
                    {
                        //State1
                        var tmpCodeDescription = AddIndexToSequence(ProductFamilyi500, 9102, 184, ItemDataType.UNSIGNED8, CodeDescriptionTag.None);
                        codeMap.Add("State1", tmpCodeDescription);
                        //State2
                        tmpCodeDescription = AddIndexToSequence(ProductFamilyi500, 9102, 185, ItemDataType.UNSIGNED8, CodeDescriptionTag.None);
                        codeMap.Add("State2", tmpCodeDescription);
                    }
                    break;
            }
            return codeMap;
        }

        /// <summary>
        /// Reads lines of the form "name=index_subindex", for example "Start=9276_1" gives {9276,
        /// 1}. Malformed lines are skipped, a missing file leaves the table empty, and a duplicate
        /// name is ignored by the catch.
        /// </summary>
        private void GetCommmandCodes()
        {
            commandCodes.Clear();

            TextReader textReader;
            try
            {
                // SpecialFolder.Personal is the user's documents folder, and the file sits in a
                // fixed subfolder chain below it ending in Logs\FirmwareLoader. Clear has already
                // run, so if building the path or opening the file throws, no earlier table
                // survives the early return.
                var localApplicationData = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                var directory = Path.Combine(Path.Combine(localApplicationData, "Lanrovel\\Logs"), "FirmwareLoader");
                var filename = Path.Combine(directory, "CommandCodes.txt");
                textReader = new StreamReader(filename);
            }
            catch (Exception)
            {
                return;
            }

            string line;
            // ReadLine returns null at end of file. That null fails the IsNullOrEmpty check, so
            // the last pass does nothing and the loop ends.
            do
            {
                line = textReader.ReadLine();
                if (!string.IsNullOrEmpty(line))
                {
                    var checkType = line.Split('=');

                    try
                    {
                        // Only the first two parts after splitting on '_' are used, so
                        // "Name=12_3_9" stores {12, 3}. A line without '=' or '_' throws
                        // IndexOutOfRangeException, which the catch below swallows. A non-integer
                        // part makes continue skip the line.
                        var cc = checkType[1].Split('_');

                        int index;
                        if (!int.TryParse(cc[0], NumberStyles.Integer, CultureInfo.InvariantCulture, out index))
                        {continue;}
                        int subIndex;
                        if (!int.TryParse(cc[1], NumberStyles.Integer, CultureInfo.InvariantCulture, out subIndex))
                        {continue;}

                        commandCodes.Add(checkType[0], new[]{index, subIndex});
                    }
                    catch (Exception)
                    {
                        //ignored
                    }
                }
            } while (line != null);

            textReader.Close();
        }

        /// <summary>
        /// Returns null instead of an empty list when no connection applies.
        /// </summary>
        public ReadOnlyCollection<string> GetDownloadCommunication(IFirmware firmware)
        {
            var connection = new List<string>();

            // The connection names added here are the strings that GetDownloadStrategy,
            // GetVersionCodeSequence and GetCommunicationChannelName test for. One firmware can
            // add several entries, in the order of the checks below.
            if (firmware is IFirmwareGlobalDrive)
            {
                connection.Add("ComPort");
            }

            if (firmware is IFirmware9400)
            {
                connection.Add("DiagnosisAdapter");
            }

            var iFw8400 = firmware as IFirmware8400;
            if (iFw8400 != null)
            {
                connection.Add("DiagnosisAdapter");
                if (iFw8400.SupportsEthernetDownload)
                {
                    // FTP for 8400 needs either extended format 2 or higher, or a convertible LFW
                    // header.
                    var bPackage =  iFw8400.TypeOfExtendedFormat >= 2;
                    // || short-circuits, so ConvertLfwHeader is called only when the extended
                    // format is below 2.
                    if (bPackage || iFw8400.ConvertLfwHeader() != null)
                    {
                        connection.Add("FTP");
                    }
                }
            }

            var iFwI300 = firmware as IFirmwarei300;
            if (iFwI300 != null)
            {
                // Trace: i300 firmware that supports onboard USB, Ethernet with extended format 2
                // and controller download gives [DiagnosisAdapter, OnboardUsb, FTP, Controller].
                // For i300, FTP has no header-conversion alternative.
                connection.Add("DiagnosisAdapter");
                if (iFwI300.SupportsOnboardUsbDownload)
                {
                    connection.Add("OnboardUsb");
                }
                if (iFwI300.SupportsEthernetDownload)
                {
                    if (iFwI300.TypeOfExtendedFormat >= 2)
                    {
                        connection.Add("FTP");
                    }
                }
                if (iFwI300.DownloadToControllerSupported)
                {
                    connection.Add("Controller");
                }
            }
            var iFWiX00 = firmware as IFirmwareiX00;
            // Any iX00 subtype other than ix20 offers only Controller. ix20 offers SFTP, then
            // Controller when supported, then RemovableDataMedia.
            if (iFWiX00 != null)
            {
                //ix20
                if (iFWiX00.SubType != IxSubType.ix20)
                {
                    connection.Add("Controller"); 
                }
                else
                {
                    connection.Add("SFTP");
                    if (iFWiX00.DownloadToControllerSupported)
                    {
                        connection.Add("Controller"); 
                    }
                    connection.Add("RemovableDataMedia"); 
                }
            }
            var iFWcX00 = firmware as IFirmwarecX00;
            if (iFWcX00 != null)
            {
                // cX00 firmware is offered removable media only.
                connection.Add("RemovableDataMedia");
            }
            if (connection.Count > 0)
            {
                return new ReadOnlyCollection<string>(connection);
            }
            return null;
        }

        /// <summary>
        /// Maps a connection to channel names. OnboardUsb gives "EASY USB" for any firmware, and
        /// Controller and RemovableDataMedia give "None". The other connections depend on the
        /// family. A connection or family with no match returns null, for example 9400 firmware
        /// over "FTP".
        /// </summary>
        public ReadOnlyCollection<string> GetCommunicationChannelName(IFirmware firmware, string downloadConnection)
        {
            var channelNames = new List<string>();

            var fw8400 = firmware as IFirmware8400;
            var fwI300 = firmware as IFirmwarei300;
            var fwX00 = firmware as IFirmwareiX00;

            switch (downloadConnection)
            {
                case "OnboardUsb":
                    channelNames.Add("EASY USB");
                    break;
                case "DiagnosisAdapter":
                    if (firmware is IFirmware9400)
                    {
                        channelNames.Add("DDCMP");
                    }
                    if (fw8400 != null)
                    {
                        // 8400 firmware with IsMotec uses "AIF Mode 6" over the diagnosis adapter
                        // instead of DDCMP.
                        var delimpName = fw8400.IsMotec ? "AIF Mode 6" : "DDCMP";
                        channelNames.Add(delimpName);
                    }
                    if (fwI300 != null)
                    {
                        channelNames.Add("DDCMP");
                    }
                    break;
                case "FTP":
                    if (fw8400 != null)
                    {
                        channelNames.Add("Ethernet NRT");
                    }
                    if (fwI300 != null)
                    {
                        channelNames.Add("Ethernet NRT");
                    }
                    break;
                case "SFTP":
                    if (fwX00 != null)
                    {
                        channelNames.Add("Ethernet NRT"); 
                    }
                    break;
                case "Controller":
                case "RemovableDataMedia":
                    channelNames.Add("None");
                    break;
                default:
                    break;
            }

            if (channelNames.Count > 0)
            {
                return new ReadOnlyCollection<string>(channelNames);
            }
            return null;
        }

        /// <summary>
        /// Writes always wait for their result and carry no read check. Reads store the value only
        /// when a check type needs it to compare with.
        /// </summary>
        private static RawCodeDescription AddCodeToSequence(string productFamily, int code, int subcode, ItemDataType dt, bool read, object value, CheckType checkType, bool hide)
        {
            var rawDataSet = new RawCodeDescription
            {
                ProductFamily = productFamily,
                Code = code,
                SubCode = subcode,
                DataType = dt,
                Hide = hide,
                CodeDescriptionTag = CodeDescriptionTag.None
            };

            // Trace: a write with value 1 stores 1, sets Direction false and waits. A read with
            // value 0 and EqualsValue stores 0 for the comparison, while a read with value 5 and
            // CheckType.None drops the 5. Reads leave Direction at the RawCodeDescription default.
            if (read == false)
            {
                rawDataSet.CheckTypeReadResult = CheckType.None;
                rawDataSet.Direction = false;
                rawDataSet.Value = value;
                rawDataSet.WaitForResult = true;
            }
            //is true
            else
            {
                rawDataSet.CheckTypeReadResult = checkType;
                if (checkType != CheckType.None)
                {
                    rawDataSet.Value = value; 
                }
                rawDataSet.WaitForResult = false;
            }
            return rawDataSet;
        }

        /// <summary>
        /// Unlike the overload above, the caller decides both the wait flag and the check type, for
        /// writes as well as reads.
        /// </summary>
        private static RawCodeDescription AddCodeToSequence(string productFamily, int code, int subcode, ItemDataType dt, bool read, object value, CheckType checkType, bool hide, bool wait)
        {
            // Passing wait false for a write, as the last 9400 boot-mode entry does, lets the
            // sequence continue without waiting for that write's result.
            var rawDataSet = new RawCodeDescription
            {
                ProductFamily = productFamily,
                Code = code,
                SubCode = subcode,
                DataType = dt,
                Hide = hide,
                CheckTypeReadResult = checkType,
                WaitForResult = wait,
                CodeDescriptionTag = CodeDescriptionTag.None
            };

            if (read == false)
            {
                rawDataSet.Direction = false;
                rawDataSet.Value = value;
            }
            //is true
            else if (checkType != CheckType.None)
            {
                rawDataSet.Value = value; 
            }
            return rawDataSet;
        }

        private static RawCodeDescription AddCodeToSequence(string productFamily, int code, int subcode, ItemDataType dt, CodeDescriptionTag codeDescriptionTag)
        {
            // Builds a plain tagged read. Direction, Value, Hide and WaitForResult are not set and
            // keep the RawCodeDescription defaults, and the tag is how
            // CheckControllerInhibitResult recognizes the matching result.
            var rawDataSet = new RawCodeDescription
            {
                ProductFamily = productFamily,
                Code = code,
                SubCode = subcode,
                DataType = dt,
                CheckTypeReadResult = CheckType.None,
                CodeDescriptionTag = codeDescriptionTag
            };
            return rawDataSet;
        }

        private static RawCodeDescription AddInfoCodeToSequence(string productFamily, int code, int subcode, ItemDataType dt, CodeDescriptionTag codeDescriptionTag)
        {
            // The same as the tagged helper above, plus Display set to true. These are the only
            // helpers here that set Display, and the info and version sequences build most of
            // their entries with them.
            var rawDataSet = new RawCodeDescription
            {
                ProductFamily = productFamily,
                Code = code,
                SubCode = subcode,
                DataType = dt,
                CheckTypeReadResult = CheckType.None,
                Display = true,
                CodeDescriptionTag = codeDescriptionTag
            };
            return rawDataSet;
        }

        /// <summary>
        /// Index variants mark the entry as an object-dictionary index instead of a code number.
        /// Everything else is the same as the code overloads.
        /// </summary>
        private static RawCodeDescription AddIndexToSequence(string productFamily, int index, int subindex, ItemDataType dt, bool read, object value, CheckType checkType, bool hide)
        {
            var rawCodeDescription = AddCodeToSequence(productFamily, index, subindex, dt, read, value, checkType, hide);
            rawCodeDescription.IsIndex = true;

            return rawCodeDescription;
        }

        private static RawCodeDescription AddIndexToSequence(string productFamily, int index, int subindex, ItemDataType dt, bool read, object value, CheckType checkType, bool hide, bool wait)
        {
            var rawCodeDescription = AddCodeToSequence(productFamily, index, subindex, dt, read, value, checkType, hide, wait);
            rawCodeDescription.IsIndex = true;

            return rawCodeDescription;
        }

        private static RawCodeDescription AddIndexToSequence(string productFamily, int index, int subindex, ItemDataType dt, CodeDescriptionTag codeDescriptionTag)
        {
            var rawCodeDescription = AddCodeToSequence(productFamily, index, subindex, dt, codeDescriptionTag);
            rawCodeDescription.IsIndex = true;

            return rawCodeDescription;
        }

        /// <summary>
        /// Combines the Display flag of the info helper with IsIndex.
        /// </summary>
        private static RawCodeDescription AddInfoIndexToSequence(string productFamily, int index, int subindex, ItemDataType dt, CodeDescriptionTag codeDescriptionTag)
        {
            var rawCodeDescription = AddInfoCodeToSequence(productFamily, index, subindex, dt, codeDescriptionTag);
            rawCodeDescription.IsIndex = true;
            return rawCodeDescription;
        }

        /// <summary>
        /// Maps the controller-inhibit source read from the device to one status word. Values with
        /// the high bit 0x80000000 set mean "not inhibited" or an error, and values without it mean
        /// an inhibit state. The ix20 results also carry flag 0x10 when the register level reads 1.
        /// For example, ix20 source 4 with register level 1 gives 0x80000005 | 0x10 = 0x80000015.
        /// </summary>
        public uint CheckControllerInhibitResult(IFirmware firmware, ReadOnlyCollection<IResult<IItemDefinition, object>> readResults, IDictionary<IItemDefinition, CodeDescriptionTag> itemCodeTagRelations)
        {
            const uint noControllerInhibitPreset = 0x00000000;
            const uint controllerInhibitActive = 0x00000001;
            const uint controllerEnpowerEnable = 0x00000002;
            const uint controllerInhibitQuickStop = 0x00000400;
            const uint controllerInhibitActiveCompact = 0x0000FFFF;
            const uint controllerInhibitInactive = 0x80000000;
            const uint errorReadControllerInhibitSource = 0x80000001;
            const uint errorConvertControllerInhibitSource = 0x80000002;
            const uint controllerInhibitInactiveCompact = 0x80000003;
            const uint controllerInhibitActiveIx = 0x80000004;
            const uint controllerInhibitInactiveIx = 0x80000005;
            const uint controllerInhibitRegLevelFlag = 0x00000010;

            // IFirmwareGlobalDrive and 9400 firmware report no controller inhibit without looking
            // at readResults. So does any type that no branch below handles, such as cX00 or
            // non-ix20 iX00.
            if (firmware is IFirmwareGlobalDrive)
            {
                return noControllerInhibitPreset;
            }

            if (firmware is IFirmware9400)
            {
                return noControllerInhibitPreset;
            }

            if (firmware is IFirmwarei300)
            {
                // The i300 branch needs exactly one result, as produced by the single-entry
                // sequence from GetControllerInhibitSourceSequence.
                if (readResults == null || readResults.Count != 1 || readResults[0].HasError)
                {
                    return errorReadControllerInhibitSource;
                }
                ushort controllerInhibitSource;
                try
                {
                    // Trace for i300: a source of 6 has the bit with value 4 set and gives
                    // 0x80000003, while a source of 3 has it clear and gives 0x0000FFFF.
                    controllerInhibitSource = Convert.ToUInt16(readResults[0].ResultObject,CultureInfo.InvariantCulture);
                }
                catch (InvalidCastException)
                {
                    return errorConvertControllerInhibitSource;
                }
                //Aktiv,STOP
                if ((controllerInhibitSource & 4) == 0)  
                {
                    return controllerInhibitActiveCompact;
                }
                return controllerInhibitInactiveCompact;
            }

            if (firmware is IFirmware8400)
            {
                if (readResults == null || readResults.Count != 1 || readResults[0].HasError)
                {
                    return errorReadControllerInhibitSource;
                }
                // The bits are tested in priority order: bit 0, then bit 1 or 2, then bit 10.
                // Source 0x406 has bits 1, 2 and 10 set and returns 0x00000002, because the bit 1
                // test matches before the quick-stop test. A source of 0 returns 0x80000000.
                uint controllerInhibitSource;
                try
                {
                    controllerInhibitSource = Convert.ToUInt32(readResults[0].ResultObject,CultureInfo.InvariantCulture);
                }
                catch (InvalidCastException)
                {
                    return errorConvertControllerInhibitSource;
                }
                // Anhalten
                if ((controllerInhibitSource & 1) == 1)
                {
                    return controllerInhibitActive;
                }
                //Enpower enable (p->k)
                if ((controllerInhibitSource & 2) == 2 || (controllerInhibitSource & 4) == 4)
                {
                    return controllerEnpowerEnable;
                }
                //Quick Stop != 0
                if ((controllerInhibitSource & 1024) == 1024)
                {
                    return controllerInhibitQuickStop;
                }
                return controllerInhibitInactive;
            }

            var fwix00 = firmware as IFirmwareiX00;  
            if (fwix00 != null && fwix00.SubType == IxSubType.ix20)
            {
                //Ansteuerquelle und Ansteuerquelle Registerstufe
                if (readResults == null || readResults.Count != 2)
                {
                    // Both reads of the two-entry ix20 sequence must be present, and the tag map
                    // must have entries; otherwise a read error is reported.
                    return errorReadControllerInhibitSource;
                }
                if (itemCodeTagRelations == null || itemCodeTagRelations.Any() == false)
                {
                    return errorReadControllerInhibitSource;
                }

                // Defaults of 4 for the source and 1 for the register level are used only when the
                // matching read is missing. The source default is never returned, because
                // controllerInhibitSourceRead stays false and the method returns an error.
                ushort controllerInhibitSource = 4;
                var controllerInhibitSourceRead = false;
                byte controllerInhibitRegLevel = 1;
                var controllerInhibitRegLevelSource = false;

                foreach (var readResult in readResults)
                {
                    var tag = CodeDescriptionTag.None;
                    // Read results are matched to their meaning through itemCodeTagRelations, not
                    // by position. A result with no known tag is ignored by the switch.
                    if (itemCodeTagRelations.ContainsKey(readResult.ContextObject))
                    {
                        tag = itemCodeTagRelations[readResult.ContextObject];
                    }

                    switch (tag)
                    {
                        case CodeDescriptionTag.ControllerInhibitSource:
                            if (readResult.HasError)
                            {
                                return errorReadControllerInhibitSource;
                            }
                            try
                            {
                                controllerInhibitSource = Convert.ToUInt16(readResult.ResultObject, CultureInfo.InvariantCulture);
                                controllerInhibitSourceRead = true;
                            }
                            catch (InvalidCastException)
                            {
                                return errorConvertControllerInhibitSource;
                            }
                            break;
                        case CodeDescriptionTag.ControllerInhibitSourceRegLevel:
                            // A failed register-level read does not return early. The conversion
                            // below still runs on its result object, and if that fails the method
                            // returns errorConvertControllerInhibitSource.
                            if (readResult.HasError)
                            {
                                controllerInhibitRegLevelSource = false;
                            }
                            try
                            {
                                controllerInhibitRegLevel = Convert.ToByte(readResult.ResultObject,CultureInfo.InvariantCulture);
                                controllerInhibitRegLevelSource = true;
                            }
                            catch (InvalidCastException)
                            {
                                return errorConvertControllerInhibitSource;
                            }
                            break;
                    }
                }

                if (!controllerInhibitSourceRead)
                {
                    return errorConvertControllerInhibitSource;
                }

                uint regLevelFlag = 0;
                // The flag is added only when the register level was converted and equals 1. With
                // source 0 and level 0 the result is 0x80000004, without the flag.
                if (controllerInhibitRegLevelSource && controllerInhibitRegLevel == 1)
                {
                    regLevelFlag = controllerInhibitRegLevelFlag;
                }

                if ((controllerInhibitSource & 4) == 0)
                {
                    return controllerInhibitActiveIx | regLevelFlag;
                }
                return controllerInhibitInactiveIx | regLevelFlag;
            }
            return noControllerInhibitPreset;
        }
    }
}
