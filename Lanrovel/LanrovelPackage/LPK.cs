/*
 * Holds a whole package in memory: PackageManifest lists the modules, and moduleFiles holds each
 * module's bytes keyed by the module's Path. The two must stay in step. Save, ExportModuleFile and
 * CalculateContentHash look up bytes by Path and throw KeyNotFoundException for a listed module
 * without bytes. Open reads everything and closes the zip, and Create starts an empty package.
 * AddModule and RemoveModule change both stores together, and Save rewrites the whole archive
 * through a temporary file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Lanrovel;
using LanrovelPackage.Manifest;

namespace LanrovelPackage
{
    /// <summary>
    /// An LPK package: a zip of module files and one ".manifest" file that describes them. It is
    /// held in memory; Save writes it, named after the package file ("Drive.lpk.manifest").
    /// </summary>
    public class LPK
    {
        private const string ManifestExtension = ".manifest";

        /// <summary>
        /// Keys ignore case, as GetModuleByFileName does, while GetModule by name compares names
        /// exactly.
        /// </summary>
        private readonly Dictionary<string, byte[]> moduleFiles = new Dictionary<string, byte[]>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Null for a created package, so the first Save names the manifest after the package file.
        /// After Open or Save it holds the entry name, so a package opened as A.lpk and saved as
        /// B.lpk keeps its A.lpk manifest entry.
        /// </summary>
        private string manifestFileName;

        /// <summary>
        /// Instances come only from Create or Open.
        /// </summary>
        private LPK()
        {
        }

        public PackageManifest PackageManifest { get; private set; } = new PackageManifest();

        public IEnumerable<PackageModule> Modules => this.PackageManifest.Modules;

        public static LPK Create()
        {
            var lpk = new LPK();
            // Both stamps get the same local time, read once.
            lpk.PackageManifest.PackageHistory.CreatedAt = DateTime.Now;
            lpk.PackageManifest.PackageHistory.UpdatedAt = lpk.PackageManifest.PackageHistory.CreatedAt;
            return lpk;
        }

        /// <summary>
        /// Reads the package; a file that is no zip, or holds not exactly one manifest, or a
        /// manifest that cannot be read, gives a <see cref="PackageReadException"/>.
        /// </summary>
        public static LPK Open(FileInfo packageFile, FileAccess access)
        {
            var lpk = new LPK();
            try
            {
                using (var archive = ZipFile.Open(packageFile.FullName, ZipArchiveMode.Read))
                {
                    // Any entry whose path ends in ".manifest", in any folder and in any case,
                    // counts as a manifest.
                    var manifests = archive.Entries.Where(entry => entry.FullName.EndsWith(ManifestExtension, StringComparison.OrdinalIgnoreCase)).ToList();
                    if (manifests.Count != 1)
                    {
                        throw new PackageReadException("The package " + packageFile.Name + " holds no single manifest.");
                    }
                    lpk.manifestFileName = manifests[0].FullName;
                    using (var stream = manifests[0].Open())
                    {
                        // Read throws PackageReadException itself for an unreadable or incomplete
                        // manifest.
                        lpk.PackageManifest.Read(stream);
                    }
                    // Entries with an empty Name are folder entries and are skipped. Bytes are
                    // keyed by the full entry path, and a manifest module finds its bytes only
                    // when its Name equals that path, ignoring case.
                    foreach (var entry in archive.Entries.Where(entry => entry != manifests[0] && entry.Name.Length > 0))
                    {
                        using (var stream = entry.Open())
                        using (var bytes = new MemoryStream())
                        {
                            stream.CopyTo(bytes);
                            lpk.moduleFiles[entry.FullName] = bytes.ToArray();
                        }
                    }
                }
            }
            catch (InvalidDataException exception)
            {
                throw new PackageReadException("The package " + packageFile.Name + " is no zip archive.", exception);
            }
            return lpk;
        }

        public PackageModule GetModule(string moduleName)
        {
            return this.PackageManifest.Modules.FirstOrDefault(module => module.Name == moduleName);
        }

        public PackageModule GetModule(FileInfo moduleFile)
        {
            // Only the file name is compared, against each module's Path; the directory is
            // ignored.
            return this.GetModuleByFileName(moduleFile.Name);
        }

        public PackageModule GetModuleByFileName(string path)
        {
            return this.PackageManifest.Modules.FirstOrDefault(module => string.Equals(module.Path, path, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Adds the file as a module, or replaces the module of that name with it.
        /// </summary>
        public PackageModule AddModule(FileInfo moduleFile, string moduleName, Version version)
        {
            // Removing by name first also drops the old bytes when a module is replaced.
            this.RemoveModule(moduleName);
            // Path is the module name, not the source file name, so AddModule(file "bin/x.dll",
            // "Core", v) stores the entry "Core".
            var module = new PackageModule { Name = moduleName, Path = moduleName, Version = version };
            this.moduleFiles[module.Path] = File.ReadAllBytes(moduleFile.FullName);
            this.PackageManifest.Modules.Add(module);
            return module;
        }

        public void RemoveModule(string moduleName)
        {
            var module = this.GetModule(moduleName);
            if (module != null)
            {
                this.PackageManifest.Modules.Remove(module);
                this.moduleFiles.Remove(module.Path);
            }
        }

        public FileInfo ExportModuleFile(PackageModule module, DirectoryInfo targetDirectory)
        {
            targetDirectory.Create();
            // Any folder part of the Path is dropped, and an existing file of that name is
            // overwritten.
            var file = new FileInfo(Path.Combine(targetDirectory.FullName, Path.GetFileName(module.Path)));
            File.WriteAllBytes(file.FullName, this.moduleFiles[module.Path]);
            return file;
        }

        public void Save(FileInfo packageFile)
        {
            var name = this.manifestFileName ?? packageFile.Name + ManifestExtension;
            packageFile.Directory?.Create();
            // The whole archive is built in a ".tmp" file next to the target, so the old package
            // is touched only once the new one is complete.
            using (var archive = ZipFile.Open(packageFile.FullName + ".tmp", ZipArchiveMode.Create))
            {
                using (var stream = archive.CreateEntry(name).Open())
                {
                    this.PackageManifest.Write(stream);
                }
                foreach (var module in this.PackageManifest.Modules)
                {
                    using (var stream = archive.CreateEntry(module.Path).Open())
                    {
                        var bytes = this.moduleFiles[module.Path];
                        stream.Write(bytes, 0, bytes.Length);
                    }
                }
            }
            // The old file is deleted first because File.Move does not overwrite an existing
            // target.
            if (packageFile.Exists)
            {
                packageFile.Delete();
            }
            File.Move(packageFile.FullName + ".tmp", packageFile.FullName);
            this.manifestFileName = name;
            // Refresh makes packageFile report the new file's existence and size.
            packageFile.Refresh();
        }

        /// <summary>
        /// SHA-256 over the modules' names and contents in name order, as hex digits: packages with
        /// the same module files give the same hash, whatever their manifests say.
        /// </summary>
        public string CalculateContentHash()
        {
            using (var sha = SHA256.Create())
            {
                // Sorting by Path makes the hash independent of the module order in the manifest.
                // Modules "b" and "a" are fed as a's name, a's bytes, b's name, b's bytes.
                foreach (var module in this.PackageManifest.Modules.OrderBy(module => module.Path, StringComparer.Ordinal))
                {
                    var name = Encoding.UTF8.GetBytes(module.Path);
                    sha.TransformBlock(name, 0, name.Length, null, 0);
                    var bytes = this.moduleFiles[module.Path];
                    sha.TransformBlock(bytes, 0, bytes.Length, null, 0);
                }
                // An empty final block closes the hash after all the data has gone through
                // TransformBlock.
                sha.TransformFinalBlock(new byte[0], 0, 0);
                // Gives 64 lower-case hex digits.
                return string.Concat(sha.Hash.Select(b => b.ToString("x2")));
            }
        }
    }
}
