namespace Lanrovel.Implementations.ApplicationLogic.DataElements {
    using System;
    using System.IO;
    using System.Xml;
    using Lanrovel.Model.ApplicationLogic;
    using Lanrovel.Services.ProjectManager.DataElements;

    internal class OfflineFolderDataElement : PersistableDataElement {
        #region Properties

        public DirectoryInfo SourceDirectory { get; private set; }

        public void UpdateDirectory(DirectoryInfo directory) {
            if (OfflineFrameFacade.IsSameLocation(this.SourceDirectory, directory)) {
                return;
            }

            this.SourceDirectory = directory;
            this.SetIsModified();
        }

        public string Description { get; private set; }

        #endregion

        public OfflineFolderDataElement() {
            // Starts empty so that WriteInfo creates no file for a folder that never got a
            // description.
            this.Description = string.Empty;
        }

        public void InitializeData(string description) {
            this.Description = description;
            this.SetIsModified();
        }

        public void UpdateData(string description) {
            this.Description = description;
            this.SetIsModified();
        }

        public void ReadInfo(DirectoryInfo directory, IProjectNotificationHandler notificationHandler) {
            try {
                var infoFile = new FileInfo(Path.Combine(directory.FullName, OfflineFolderDataElement.InfoFileName));
                if (!infoFile.Exists) {
                    return;
                }

                var doc = new XmlDocument();
                // With no resolver, DTDs or external entities referenced by the file are not
                // fetched while loading.
                doc.XmlResolver = null;
                doc.Load(infoFile.FullName);

                var element = doc.DocumentElement;
                if (element == null) {
                    return;
                }

                // Version.Parse throws on a missing or malformed attribute; that, like the
                // FormatException for any other major version, ends in the catch below and the
                // description stays unchanged.
                if ((Version.Parse(element.GetAttribute(OfflineFolderDataElement.XmlFormatVersion)).Major == 1)) {
                    // Reads the first child of the Description element, which WriteInfo writes as
                    // a CDATA section.
                    var description = element[OfflineFolderDataElement.XmlDescription].FirstChild.Value;
                    this.InitializeData(description);
                } else {
                    throw new FormatException("Unknown format in " + OfflineFolderDataElement.InfoFileName);
                }
            } catch (Exception) {
                // ignore impossible descriptions
            }
        }

        public void WriteInfo(DirectoryInfo directory, IProjectNotificationHandler notificationHandler) {
            try {
                var infoFile = new FileInfo(Path.Combine(directory.FullName, OfflineFolderDataElement.InfoFileName));
                // An existing file is rewritten even when the description is empty, so an old
                // description does not survive; with no file and no description nothing is
                // created.
                if (string.IsNullOrEmpty(this.Description) && !infoFile.Exists) {
                    return;
                }

                var doc = new XmlDocument();
                var element = doc.CreateElement(OfflineFolderDataElement.XmlRoot);
                // Version 1.0 introduced
                element.SetAttribute(OfflineFolderDataElement.XmlFormatVersion, new Version(1, 0, 0, 0).ToString());
                doc.AppendChild(element);

                var descriptionElement = doc.CreateElement(OfflineFolderDataElement.XmlDescription);
                element.AppendChild(descriptionElement);
                descriptionElement.AppendChild(doc.CreateCDataSection(this.Description));

                doc.Save(infoFile.FullName);
            } catch (Exception) {
                // ignore impossible descriptions
            }
        }

        #region Private

        private const string InfoFileName = "info.xml";
        private const string XmlRoot = "FolderInfo";
        private const string XmlDescription = "Description";
        private const string XmlFormatVersion = "FormatVersion";
        #endregion
    }
}
