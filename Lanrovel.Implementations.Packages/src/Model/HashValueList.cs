/*
 * Keeps an in-memory map from server address to hash value and mirrors it to an XML file whose
 * PackageContentHashList root holds one Server element per entry. SetHashListFile must be called
 * before Read or Write. It points the list at a file, starts a FileSystemWatcher on it and loads
 * it. Outside edits to that file trigger a reload through the watcher, and Write switches the
 * watcher off during its own save. One static lock serializes the XML file access of every
 * instance.
 */
using Lanrovel.Engineering;
using Lanrovel.Implementations.Packages.Properties;
using Lanrovel.Model.Packages;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Threading;
using System.Xml;

namespace Lanrovel.Implementations.Packages.Model
{
    /// <summary>
    /// Keys use the dictionary's default ordinal comparer, so names that differ only in case are
    /// separate entries unless a subclass normalizes them.
    /// </summary>
    internal class HashValueList : IHashValueList, IDisposable
    {
        private FileInfo hashListFile;
        /// <summary>
        /// Static, so Read, Write, IsHashList and the watcher callback of all instances share one
        /// lock. Monitor is reentrant, which lets the callback call Read while already holding it.
        /// </summary>
        private static readonly object lockObject = new object();
        private const string PackageContentHashListNode = "PackageContentHashList";
        private const string ServerNode = "Server";
        private const string ServerAddressAttribute = "Address";
        private readonly Dictionary<string, IHashValue> hashValues = new Dictionary<string, IHashValue>();
        private FileSystemWatcher hashFileWatcher;
        private bool disposed;
        private readonly ITracing tracing;

        public HashValueList()
        {
            this.tracing = SystemManager.GetTracing(this);
        }

        public void SetHashListFile(
          FileInfo file)
        {
            if (file == null)
            {
                throw new ArgumentNullException("file");
            }

            if (file.DirectoryName == null)
            {
                throw new ArgumentException("'file' is not valid (no directory exists)");
            }

            this.hashListFile = file;
            // The previous watcher is unhooked, stopped and disposed, so changes to the old file
            // no longer reload this list.
            if (this.hashFileWatcher != null)
            {
                this.hashFileWatcher.Changed -= (this.hashFileWatcher_Changed);
                this.hashFileWatcher.EnableRaisingEvents = false;
                this.hashFileWatcher.Dispose();
            }

            // The watcher filters on the file name inside its directory. The FileSystemWatcher
            // constructor throws ArgumentException if that directory does not exist.
            this.hashFileWatcher = new FileSystemWatcher(file.DirectoryName, file.Name);
            this.hashFileWatcher.Changed += this.hashFileWatcher_Changed;
            this.hashFileWatcher.EnableRaisingEvents = true;
            // Loading right away means the list reflects the new file before any change event
            // arrives.
            this.Read();
        }

        /// <summary>
        /// Adds or replaces, so a duplicate name keeps the last value. It is virtual, and Read
        /// calls it, so key normalization in a subclass also applies to loaded entries.
        /// </summary>
        public virtual void Add(string name, IHashValue value)
        {
            if (this.hashValues.ContainsKey(name))
            {
                this.hashValues[name] = value;
            }
            else
            {
                this.hashValues.Add(name, value);
            }
        }

        public virtual bool Contains(string name)
        {
            return this.hashValues.ContainsKey(name);
        }

        public Lanrovel.Engineering.IReadOnlyCollection<string> Names
        {
            get
            {
                return new ReadOnlyCollection<string>(this.hashValues.Keys);
            }
        }

        public virtual IHashValue this[string name]
        {
            get
            {
                // Returns null for an unknown name instead of throwing KeyNotFoundException. The
                // setter adds or replaces.
                return !this.hashValues.ContainsKey(name) ? null : this.hashValues[name];
            }

            set
            {
                this.hashValues[name] = value;
            }
        }

        /// <summary>
        /// Returns true only when the file exists, parses as XML and has a root element named
        /// PackageContentHashList. Any load failure yields false.
        /// </summary>
        [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", MessageId="xmlDocument", Justification="Die XmlDocument ist nicht zum Verwerfen geeignet.")]
        public static bool IsHashList(FileInfo hashFile)
        {
            if (!hashFile.Exists)
            {
                return false;
            }

            lock (HashValueList.lockObject)
            {
                XmlDocument xmlDocument = new XmlDocument();
                try
                {
                    xmlDocument.Load(hashFile.FullName);
                    return xmlDocument.DocumentElement != null && !(xmlDocument.DocumentElement.Name != HashValueList.PackageContentHashListNode);
                }
                catch (Exception ex)
                {
                    return false;
                }
            }
        }

        public void Clear()
        {
            this.hashValues.Clear();
        }

        public void Read()
        {
            // Clearing first means a missing file leaves the list empty. A failure while loading
            // leaves only the entries added before it.
            this.hashValues.Clear();
            if (!this.hashListFile.Exists)
            {
                return;
            }

            lock (HashValueList.lockObject)
            {
                XmlDocument xmlDocument = new XmlDocument();
                try
                {
                    xmlDocument.Load(this.hashListFile.FullName);
                    var xmlNodeList = xmlDocument.DocumentElement?.SelectNodes(HashValueList.ServerNode);
                    if (xmlNodeList != null)
                    {
                        foreach (XmlElement xmlElement in xmlNodeList)
                        {
                            // Server elements with a missing or empty Address are skipped. The
                            // hash is read from the element's first child, and an entry is dropped
                            // when ReadFromXml returns false. A repeated address overwrites the
                            // earlier entry through Add.
                            var attributeValue = PackageHelper.GetAttributeValue(xmlElement, HashValueList.ServerAddressAttribute);
                            if (!string.IsNullOrEmpty(attributeValue))
                            {
                                HashValue hashValue = new HashValue();

                                if (hashValue.ReadFromXml(xmlElement.FirstChild as XmlElement))
                                {
                                    this.Add(attributeValue, hashValue);
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Load and parse exceptions are traced, not rethrown.
                    this.tracing.Exception(ex);
                }
            }
        }

        [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", MessageId="xmlDocument", Justification="Die XmlDocument ist nicht zum Verwerfen geeignet.")]
        public void Write()
        {
            lock (HashValueList.lockObject)
            {
                XmlDocument xmlDocument = new XmlDocument();
                XmlElement element = xmlDocument.CreateElement(HashValueList.PackageContentHashListNode);
                xmlDocument.AppendChild(element);

                // Only HashValue instances write their content. Any other IHashValue produces a
                // Server element holding just the Address.
                foreach (KeyValuePair<string, IHashValue> hashValue1 in this.hashValues)
                {
                    XmlElement child = xmlDocument.CreateElement(HashValueList.ServerNode);
                    element.AppendChild(child);
                    PackageHelper.SetAttributeValue(child, HashValueList.ServerAddressAttribute, hashValue1.Key);
                    if (hashValue1.Value is HashValue hashValue2)
                        hashValue2.WriteToXml(child, xmlDocument);
                }

                // Events are off during the save so that this instance's own write does not
                // trigger a reload through hashFileWatcher_Changed.
                this.hashFileWatcher.EnableRaisingEvents = false;
                
                try
                {
                    xmlDocument.Save(this.hashListFile.FullName);
                }
                catch (IOException ex)
                {
                    // An IOException, such as the file being held by another process, gets one
                    // retry after a second. A second failure is traced.
                    Thread.Sleep(1000);
                    try
                    {
                        xmlDocument.Save(this.hashListFile.FullName);
                    }
                    catch (Exception ex2)
                    {
                        this.tracing.Exception(ex2);
                    }
                }
                
                this.hashFileWatcher.EnableRaisingEvents = true;
            }
        }

        private void hashFileWatcher_Changed(object sender, FileSystemEventArgs e)
        {
            // The reload runs under the shared lock, so it cannot interleave with Write. Read
            // takes the same lock again on the same thread, which Monitor allows.
            lock (HashValueList.lockObject)
            {
                if (e.ChangeType != WatcherChangeTypes.Changed)
                    return;
                
                this.Read();
            }
        }

        public void Dispose()
        {
            // Repeated calls do nothing. Disposing the watcher stops further reloads.
            if (this.disposed)
                return;

            this.hashFileWatcher?.Dispose();

            this.disposed = true;
        }
    }
}
