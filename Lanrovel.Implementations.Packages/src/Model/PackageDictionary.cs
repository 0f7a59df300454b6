/*
 * Holds a list of package manifests and persists it as XML: a PackageDictionary root with
 * SchemaVersion and DateTime attributes and one PackageInfo element per manifest. Reading a file
 * opens it with retries and parses it through Read(Stream), remembering the file only on success.
 * Writing saves with retries, then stores a hash of the saved file in a .chk file beside it. Files
 * marked as schema 1.0 get missing install strategy names filled in on load. Read and Write lock
 * on the package list itself, and the nested Read(Stream) call re-enters that lock.
 */
using Lanrovel.Engineering;
using Lanrovel.Implementations.Packages.Properties;
using Lanrovel.Model.Packages;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml;

namespace Lanrovel.Implementations.Packages.Model
{
    [Serializable]
    internal class PackageDictionary : IPackageDictionary
    {
        protected const string SchemaVersion = "1.1";
        protected const string PackageDictionaryNode = "PackageDictionary";
        protected const string SchemaVersionAttribute = "SchemaVersion";
        protected const string DateTimeAttribute = "DateTime";
        protected const string PackageInfoNode = "PackageInfo";
        /// <summary>
        /// Set only by a successful read or by Write, and cleared by Reset.
        /// </summary>
        private FileInfo packageDictionaryFile;
        private readonly List<IPackageManifest> packages = new List<IPackageManifest>();
        
        public PackageDictionary()
        {
        }

        /// <summary>
        /// Copies the manifest references into a new list, so adding to or removing from either
        /// dictionary leaves the other unchanged while the manifests themselves are shared. A null
        /// argument yields an empty dictionary.
        /// </summary>
        public PackageDictionary(PackageDictionary dictionary)
        {
            if (dictionary == null) return;
            this.packages = new List<IPackageManifest>(dictionary.packages);
            this.packageDictionaryFile = dictionary.packageDictionaryFile;
        }

        public ReadOnlyCollection<IPackageManifest> PackageManifests
        {
            get
            {
                return new ReadOnlyCollection<IPackageManifest>(this.packages);
            }
        }

        public bool ContainsPackage(IPackageManifest manifest)
        {
            // Matches with the manifest's Equals, whereas the Guid overload matches on Id.
            return this.packages.Contains(manifest);
        }

        public bool ContainsPackage(Guid id)
        {
            foreach (IPackageManifest package in this.packages)
            {
                if (package.Id.Equals(id))
                    return true;
            }

            return false;
        }

        public IPackageManifest GetPackage(Guid id)
        {
            foreach (IPackageManifest package in this.packages)
            {
                if (package.Id.Equals(id))
                    return package;
            }

            return (IPackageManifest)null;
        }

        public IPackageManifest GetPackage(IPackageManifest identification)
        {
            foreach (IPackageManifest package in this.packages)
            {
                if (package.Equals(identification))
                    return package;
            }

            return (IPackageManifest)null;
        }

        public int Count
        {
            get
            {
                return this.packages.Count;
            }
        }

        public ReadOnlyCollection<IPackageManifest> SearchPackages(string moduleName)
        {
            List<IPackageManifest> packageManifestList = new List<IPackageManifest>();
            foreach (IPackageManifest packageManifest in this.packages)
            {
                foreach (IPackageModule module in (IEnumerable<IPackageModule>)packageManifest.Modules)
                {
                    if (module.Name == moduleName)
                        packageManifestList.Add(packageManifest);
                }
            }

            return new ReadOnlyCollection<IPackageManifest>(packageManifestList);
        }

        public void AddPackage(IPackageManifest packageManifest)
        {
            // Duplicates are detected by Id, so a second manifest with an existing Id is ignored
            // even if it differs otherwise.
            if (this.ContainsPackage(packageManifest.Id))
                return;
                this.packages.Add(packageManifest);
        }

        public void RemovePackage(IPackageManifest packageManifest)
        {
            if (!this.packages.Contains(packageManifest))
                return;
            this.packages.Remove(packageManifest);
        }
        
        public void Read(FileInfo dictionaryFile)
        {
            // A missing file leaves the current contents untouched. A file that cannot be opened
            // or parsed resets the dictionary.
            if (!dictionaryFile.Exists)
                return;

            lock (this.packages)
            {
                var stream = TryOpenStream(dictionaryFile);
                if (stream != null)
                    try
                    {
                        // Read(Stream) resets first and so clears packageDictionaryFile. The file
                        // is set afterwards, and only when parsing succeeded.
                        this.Read(stream);
                        this.packageDictionaryFile = dictionaryFile;
                    }
                    catch (Exception ex)
                    {
                        // Any parse failure empties the list and forgets the file, rather than
                        // keeping a partial load.
                        this.Reset();
                    }
                    finally
                    {
                        stream.Close();
                    }
                else
                {
                    this.Reset();
                }
            }
        }

        /// <summary>
        /// Tries to open the file at most three times, sleeping 1, 2 and then 3 seconds after the
        /// failed attempts. After the third failure it returns null, so the worst case waits six
        /// seconds.
        /// </summary>
        private static Stream TryOpenStream(FileInfo file)
        {
            var count = 0;
            Stream stream = null;
            while (stream == null)
            {
                if (count >= 3) break;
                count++;
                try
                {
                    stream = file.OpenRead();
                }
                catch
                {
                    Thread.Sleep(count * 1000);
                    stream = null;
                }
            }

            return stream;
        }

        public void Read(Stream dictionaryStream)
        {
            lock (this.packages)
            {
                // Reset runs before parsing, so an exception from Load leaves the dictionary
                // empty.
                this.Reset();
                XmlDocument xmlDocument = new XmlDocument();
                xmlDocument.Load(dictionaryStream);
                // Selects only PackageInfo elements directly under a PackageDictionary root. A
                // document with another root yields no manifests but still reaches the version
                // check.
                var xmlNodeList = xmlDocument.SelectNodes(string.Format(CultureInfo.InvariantCulture, "{0}/{1}", "PackageDictionary", "PackageInfo"));
                if (xmlNodeList != null)
                {
                    foreach (XmlNode node in xmlNodeList)
                    {
                        PackageManifest packageManifest = this.Read(node);
                        this.packages.Add(packageManifest);
                    }
                }

                var attributeValue = PackageHelper.GetAttributeValue(xmlDocument.DocumentElement, "SchemaVersion");
                Version version;
                try
                {
                    // A missing or malformed SchemaVersion makes the Version constructor throw, so
                    // the value falls back to 0.0 and the migration is skipped.
                    version = new Version(attributeValue);
                }
                catch
                {
                    version = new Version(0, 0);
                }

                // Only an exact 1.0 qualifies. "1.0" parses to Version(1, 0) and matches, while
                // "1.0.0" carries a build number and does not. Manifests without an install
                // strategy get FirmwareStrategy when their Content is Firmware and
                // DeviceDescriptionStrategy otherwise.
                if (version == new Version(1, 0))
                {
                    foreach (IPackageManifest package in this.packages)
                    {
                        if (string.IsNullOrEmpty(package.InstallStrategyName))
                        {
                            if (package.Content == "Firmware")
                                package.InstallStrategyName = "FirmwareStrategy";
                            else
                                package.InstallStrategyName = "DeviceDescriptionStrategy";
                        }
                    }
                }
            }
        }

        [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", MessageId= "xmlDocument", Justification="Die XmlDocument ist nicht zum Verwerfen geeignet.")]
        public void Write(FileInfo dictionaryFile)
        {
            // A null file and a file without a directory both raise ArgumentNullException.
            if (dictionaryFile?.Directory == null)
            {
                throw new ArgumentNullException("dictionaryFile");
            }

            lock (this.packages)
            {
                // The check file sits beside the dictionary with .chk appended, so dict.xml gives
                // dict.xml.chk. Deleting it first means it exists afterwards only if this save
                // succeeded.
                var path = string.Format(CultureInfo.InvariantCulture, "{0}{1}", dictionaryFile.Name, ".chk");
                FileInfo fileInfo = new FileInfo(Path.Combine(dictionaryFile.Directory.FullName, path));
                if (fileInfo.Exists)
                    fileInfo.Delete();

                XmlDocument xmlDocument = new XmlDocument();
                XmlElement element = xmlDocument.CreateElement("PackageDictionary");
                xmlDocument.AppendChild(element);
                PackageHelper.SetAttributeValue(element, "SchemaVersion", "1.1");
                PackageHelper.SetAttributeValue(element, "DateTime", DateTime.Now.ToString(CultureInfo.InvariantCulture));
                // The foreach casts each entry to PackageManifest, so every stored manifest must
                // be of that concrete type for Write to finish.
                foreach (PackageManifest packageManifest in this.packages)
                {
                    XmlElement child = xmlDocument.CreateElement("PackageInfo");
                    element.AppendChild(child);
                    this.Write(packageManifest, child);
                }

                if (!dictionaryFile.Directory.Exists)
                    dictionaryFile.Directory.Create();

                // Allows up to six save attempts. count rises before each try, and the loop runs
                // while count is at most 5, sleeping count seconds after each failure: 1 + 2 + 3 +
                // 4 + 5 + 6 = 21 seconds in the worst case.
                var saved = false;
                var count = 0;
                while (!saved && count <= 5)
                {
                    try
                    {
                        count++;
                        xmlDocument.Save(dictionaryFile.FullName);
                        saved = true;
                    }
                    catch (Exception ex)
                    {
                        Thread.Sleep(count * 1000);
                    }
                }

                // The hash covers the bytes just saved and reaches the check file only after a
                // successful save.
                if (saved)
                {
                    Stream stream = dictionaryFile.Open(FileMode.Open);
                    HashValue hashValue = new HashValue();
                    hashValue.Compute(stream);
                    hashValue.Write(fileInfo);
                    stream.Close();
                }

                this.packageDictionaryFile = dictionaryFile;
            }
        }

        /// <summary>
        /// Duplicates are detected with Contains, that is the manifests' Equals, rather than by Id
        /// as in AddPackage.
        /// </summary>
        public virtual void Merge(IPackageDictionary packageDictionary)
        {
            foreach (IPackageManifest packageManifest in packageDictionary.PackageManifests)
            {
                if (!this.packages.Contains(packageManifest))
                    this.packages.Add(packageManifest);
            }
        }

        internal FileInfo DictionaryFile
        {
            get
            {
                return this.packageDictionaryFile;
            }
        }

        /// <summary>
        /// Virtual so subclasses can clear their own state as well. It is called before every parse
        /// and after a failed file read.
        /// </summary>
        protected virtual void Reset()
        {
            this.packages.Clear();
            this.packageDictionaryFile = (FileInfo)null;
        }

        /// <summary>
        /// Hook for subclasses to build a different manifest from each PackageInfo node. The Write
        /// overload below is the matching hook for saving.
        /// </summary>
        protected virtual PackageManifest Read(XmlNode node)
        {
            PackageManifest packageManifest = new PackageManifest();
            packageManifest.ReadFromXml(node);
            return packageManifest;
        }

        protected virtual void Write(PackageManifest packageManifest, XmlNode node)
        {
            packageManifest.WriteToXml(node);
        }
    }
}
