/*
 * Backs up CAN bus configuration files before an install and puts them back afterwards.
 * CheckSaveCanSettings runs only when the CanDriver package is requested for install: it empties a
 * fixed temp folder, then copies the two named files from every folder found by GetCanFolders into
 * it. CheckRestoreCanSettings later copies each saved file into every CAN folder that lacks it,
 * and deletes the temp folder once at least one copy happened. Save must run before restore; the
 * two share only the temp folder path and the file name list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using JetBrains.Annotations;
using Lanrovel.Setup.Frame.Contracts;
using Lanrovel.Setup.Plugin.Common;

namespace Lanrovel.Setup.Plugin.EasyStarter.Can
{
    public class CanSaver
    {
        /// <summary>
        /// Combined with FolderCommunication into the path suffix that marks a CAN folder, e.g.
        /// "Communication\CAN".
        /// </summary>
        private const string FolderCan = "CAN";
        private const string FolderCommunication = "Communication";

        private const string PackageCan = "CanDriver";

        /// <summary>
        /// File names looked for in each CAN folder; any that are absent are skipped without a
        /// message.
        /// </summary>
        private readonly string[] files;
        private readonly IPlugin parent;
        private readonly string tempCanFolder;

        public CanSaver(IPlugin parent)
        {
            this.parent = parent;
            // The folder name is fixed, so separate calls, and separate setup runs, all compute
            // the same backup folder.
            tempCanFolder = Path.Combine(Path.GetTempPath(), "2E350CA8-E1F5-418A-90A6-E52EE852B11C");

            files = new[] {@"systembusconfig.xml", @"Systembuskonfigurator.ini"};
        }

        /// <summary>
        /// Runs after installation and on hidden removal; if no earlier save left files behind, it
        /// only logs and returns.
        /// </summary>
        public void CheckRestoreCanSettings(ISetupConfig config)
        {
            if (!Directory.Exists(tempCanFolder))
            {
                config.LogMsg(parent, LogMessages.CanSaverNoRestore1,
                              LogLevelType.INFORMATION, tempCanFolder);
                return;
            }

            // Only file names are kept, because each name is later joined both to the temp folder
            // and to every target CAN folder.
            var oldFiles = Directory
                           .GetFiles(tempCanFolder)
                           .Select(Path.GetFileName)
                           .Distinct()
                           .ToList();

            if (!oldFiles.Any())
            {
                config.LogMsg(parent, LogMessages.CanSaverNoRestore2,
                              LogLevelType.INFORMATION, tempCanFolder);
                return;
            }

            var canFolders = GetCanFolders(config).ToList();

            // Set only when a file was actually copied, so the backup survives if every target
            // already had its files or no CAN folder was found.
            var removeTemp = false;
            foreach (var canFolder in canFolders)
                foreach (var fn in oldFiles)
                {
                    var oldFile = Path.Combine(tempCanFolder, fn);
                    var newFile = Path.Combine(canFolder, fn);

                    // An existing file is never overwritten; the installed version wins over the
                    // backup.
                    if (File.Exists(newFile))
                    {
                        config.LogMsg(parent, LogMessages.CanSaverRestoreFileExists,
                                      LogLevelType.INFORMATION, oldFile, newFile);
                        continue;
                    }

                    config.LogMsg(parent, LogMessages.CanSaverRestoreFile,
                                  LogLevelType.INFORMATION, oldFile, newFile);
                    File.Copy(oldFile, newFile);
                    removeTemp = true;
                }

            if (!removeTemp)
                return;

            config.LogMsg(parent, LogMessages.CanSaverRemoveTempFolder,
                          LogLevelType.INFORMATION, tempCanFolder);
            Directory.Delete(tempCanFolder, true);
        }

        public void CheckSaveCanSettings(ISetupConfig config)
        {
            // Only packages whose Id is exactly "CanDriver" count; if none is found or it is not
            // set to INSTALL, nothing is backed up and any old temp folder stays.
            var canPackage = config.Content.Packages.FirstOrDefault(
                l => l.Id == PackageCan);
            if (canPackage == null || canPackage.RequestedState != RequestStateType.INSTALL)
            {
                config.LogMsg(parent, LogMessages.CanSaverSaveFileSkipped,
                              LogLevelType.INFORMATION);
                return;
            }

            config.LogMsg(parent, LogMessages.CanSaverSaveFileStart,
                          LogLevelType.INFORMATION);

            // Old contents are wiped first, so a later restore sees only files saved in this run.
            if (Directory.Exists(tempCanFolder))
            {
                config.LogMsg(parent, LogMessages.CanSaverRemoveTempFolder,
                              LogLevelType.INFORMATION, tempCanFolder);
                Directory.Delete(tempCanFolder, true);
            }

            Directory.CreateDirectory(tempCanFolder);
            SaveOldCanSettings(config);
        }

        /// <summary>
        /// Walks the tree depth-first, adding each path that ends with the CAN suffix and still
        /// descending into it. An error while reading one directory is logged at debug level and
        /// skips only that subtree.
        /// </summary>
        private void CarefullyFindCanFolders([NotNull] ISetupConfig config,
                                             string path,
                                             List<string> lst)
        {
            try
            {
                var arr = Path.Combine(FolderCommunication, FolderCan);
                // Case-sensitive string match on the path tail: "...\Communication\CAN" matches,
                // "...\Communication\CANopen" does not.
                if (path.EndsWith(arr)) lst.Add(path);

                foreach (var d in Directory.EnumerateDirectories(path))
                    CarefullyFindCanFolders(config, d, lst);
            }
            catch (Exception ex)
            {
                config.LogMsg(parent, ex.GetFullErrorMessage(), LogLevelType.DEBUG);
            }
        }

        private IEnumerable<string> GetCanFolders(ISetupConfig config)
        {
            // The search starts at the machine-wide application data folder and covers all its
            // subfolders.
            var folder = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            
            var lst = new List<string>();
            CarefullyFindCanFolders(config, folder, lst);

            return lst;
        }


        /// <summary>
        /// Backups are stored flat by file name, so if several CAN folders hold the same file, the
        /// copy found last overwrites the earlier ones in the temp folder.
        /// </summary>
        private void SaveOldCanSettings(ISetupConfig config)
        {
            try
            {
                var folders = GetCanFolders(config);
                var q = from folder in folders
                    from file in files
                    select Path.Combine(folder, file);

                foreach (var fn in q.Where(File.Exists).ToList())
                {
                    if (fn == null)
                        continue;

                    var name = Path.GetFileName(fn);
                    var nfn = Path.Combine(tempCanFolder, name);

                    config.LogMsg(parent, LogMessages.CanSaverSaveFile,
                                  LogLevelType.INFORMATION, fn, nfn);
                    File.Copy(fn, nfn, true);
                }
            }
            catch (Exception ex)
            {
                config.LogMsg(parent, ex.GetFullErrorMessage(), LogLevelType.WARNING);
            }
        }
    }
}
