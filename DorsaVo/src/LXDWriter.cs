using System.Globalization;
using System.IO;
using System.Xml;

namespace DorsaVo
{
    /// <summary>
    /// Used to write LXD documents to files.
    /// </summary>
    public class LXDWriter
    {

        #region Functions

        /// <summary>
        /// The XmlWriter settings used based on the selected <c>.Net Framework version</c>.
        /// </summary>
        /// <returns>The needed xml settings for writing the lxd files.</returns>
        public static XmlWriterSettings GetDefaultXmlWriterSettings()
        {
            // A new settings object is built on each call, so callers can change it without
            // affecting others: UTF-8, with tabs for indenting.
            return new XmlWriterSettings()
            {
                Encoding = System.Text.Encoding.UTF8,
                Indent = true,
                IndentChars = "\t"
            };
        }

        #region Write LXD

        #region Writing root document

        /// <summary>
        /// Writes the whole document to a specified xml writer.
        /// </summary>
        /// <param name="lxd">The document to write.</param>
        /// <param name="xmlWriter">The target xml writer.</param>
        public void Write(LXD lxd, XmlWriter xmlWriter)
        {
            lxd.Write(xmlWriter, lxd.Culture);
        }

        /// <summary>
        /// Writes an LXD-Element to a specified xml writer.
        /// </summary>
        /// <param name="lxdElement">The element to write.</param>
        /// <param name="xmlWriter">The target xml writer.</param>
        public void Write(LXDElement lxdElement, XmlWriter xmlWriter)
        {
            if (lxdElement.EnclosingLXD != null)
            {
                // An element inside a document is written with that document's culture.
                lxdElement.Write(xmlWriter, lxdElement.EnclosingLXD.Culture);
            }
            else
            {
                // An element that belongs to no document is written with the en-US culture
                // constant of LXD.
                lxdElement.Write(xmlWriter, LXD.CiEnUs);
            }
        }

        #endregion

        #region Writing additional localized files

        /// <summary>
        /// Writes a whole document to a specified xml writer. Texts are written with an explicit
        /// cultureInfo.
        /// </summary>
        /// <param name="lxd">The document to write.</param>
        /// <param name="xmlWriter">The target xml writer.</param>
        /// <param name="culture">The language code of the outputs texts.</param>
        public void Write(LXD lxd, XmlWriter xmlWriter, CultureInfo culture)
        {
            lxd.Write(xmlWriter, culture);
        }

        /// <summary>
        /// Writes an LXD-Element to a specified xml writer. Texts are written with an explicit
        /// cultureInfo.
        /// </summary>
        /// <param name="lxdElement">The element to write.</param>
        /// <param name="xmlWriter">The target xml writer.</param>
        /// <param name="culture">The language code of the outputs texts.</param>
        public void Write(LXDElement lxdElement, XmlWriter xmlWriter, CultureInfo culture)
        {
            lxdElement.Write(xmlWriter, culture);
        }

        #endregion

        #region Writing to file 

        /// <summary>
        /// Writes an LXD file to a specified file path.
        /// </summary>
        /// <param name="lxd">The document to write.</param>
        /// <param name="path">The full path, where to write the document.</param>
        public void Write(LXD lxd, string path)
        {
            // Without an explicit culture, the texts are written in the document's own culture.
            this.Write(lxd, path, lxd.Culture);
        }

        /// <summary>
        /// Writes an LXD file to a specified file path. Texts are written with an explicit
        /// cultureInfo.
        /// </summary>
        /// <param name="lxd">The document to write.</param>
        /// <param name="path">The full path, where to write the document.</param>
        /// <param name="culture">The language code of the outputs texts.</param>
        public void Write(LXD lxd, string path, CultureInfo culture)
        {
            XmlWriterSettings settings = GetDefaultXmlWriterSettings();

            XmlWriter writer = null;

            try
            {
                writer = System.Xml.XmlWriter.Create(path, settings);
                this.Write(lxd, writer, culture);
            }
            catch
            {
                // The exception is thrown again unchanged; the catch only makes sure the finally
                // block runs before it leaves.
                throw;
            }
            finally
            {
                if (writer != null)
                {
                    // Closing flushes the writer and releases the file, also when writing failed
                    // part way, so a partly written file may stay on disk.
                    writer.Close();
                }
            }
        }

        /// <summary>
        /// Writes the complete LXD file including all localizations to a specified file path.
        /// </summary>
        /// <param name="lxd">The document to write.</param>
        /// <param name="mainDocumentPath">The full path, where to write the main document.</param>
        /// <param name="writeStringTablesIntoSubDirectories">
        /// If this parameter is <c>true</c>, then all the localizations are placed into a folder named with
        /// the name of the culture info. <br />
        /// If this parameter is <c>false</c>, the localization files are placed into the given directory.
        /// </param>
        /// <returns>
        /// An association array containing the cultureinfos associated with the paths of the written
        /// localization files. The path of the main document is not contained.
        /// </returns>
        public System.Collections.Generic.Dictionary<CultureInfo, string> WriteWithAllLocalizations(LXD lxd, string mainDocumentPath, bool writeStringTablesIntoSubDirectories)
        {
            return this.WriteWithAllLocalizations(lxd, mainDocumentPath, writeStringTablesIntoSubDirectories, false);
        }

        /// <summary>
        /// Writes the complete LXD file including all localizations to a specified file path.
        /// </summary>
        /// <param name="lxd">The document to write.</param>
        /// <param name="mainDocumentPath">The full path, where to write the main document.</param>
        /// <param name="writeStringTablesIntoSubDirectories">
        /// If this parameter is <c>true</c>, then all the localizations are placed into a folder named with
        /// the name of the culture info. <br />
        /// If this parameter is <c>false</c>, the localization files are placed into the given directory.
        /// </param>
        /// <param name="optimizeStringTables">
        /// If this parameter is <c>true</c>, then all localized strings are selectively written based on the
        /// given localization.
        /// </param>
        /// <returns>
        /// An association array containing the cultureinfos associated with the paths of the written
        /// localization files. The path of the main document is not contained.
        /// </returns>
        public System.Collections.Generic.Dictionary<CultureInfo, string> WriteWithAllLocalizations(LXD lxd, string mainDocumentPath, bool writeStringTablesIntoSubDirectories, bool optimizeStringTables)
        {
            // Write main document
            this.Write(lxd, mainDocumentPath);

            var writtenLocalizations = new System.Collections.Generic.Dictionary<CultureInfo, string>();

            // Write localizations to seperate files.
            foreach (CultureInfo culture in lxd.AvailableLocalizations)
            {
                // The main document already holds the texts of its own culture, so that culture
                // gets no extra file.
                if (!culture.Equals(lxd.Culture))
                {
                    LXD export = LXDServiceProvider.ExportStringTable(lxd, culture, optimizeStringTables);

                    // A culture whose export yields no table or an empty table gets no file and no
                    // entry in the returned dictionary.
                    if (export != null &&
                        export.StringTable != null &&
                        export.StringTable.StringTableEntries != null &&
                        export.StringTable.StringTableEntries.Count > 0)
                    {
                        string directory = Path.GetDirectoryName(mainDocumentPath);
                        // A path with no directory part, such as a bare file name, makes the
                        // directory empty, and then no localization file is written at all,
                        // although the main document was written.
                        if (!string.IsNullOrEmpty(directory))
                        {
                            if (writeStringTablesIntoSubDirectories)
                            {
                                // With subdirectories the folder is named after the culture, for
                                // example "de-DE" under the main document's folder.
                                directory = Path.Combine(directory, culture.ToString());
                            }

                            if (!Directory.Exists(directory))
                            {
                                // CreateDirectory also creates any missing parent folders.
                                Directory.CreateDirectory(directory);
                            }

                            // For a main document "Plant.lxd" and culture de-DE the file name is
                            // "Plant.de-DE." followed by the standard extension.
                            string file = Path.GetFileNameWithoutExtension(mainDocumentPath) + "." + culture.ToString() + "." + LXD.StandardFileExtension;
                            string path = Path.Combine(directory, file);

                            // The export is written with its own culture, through the path
                            // overload.
                            this.Write(export, path);
                            // Add throws if a culture appears twice in the available
                            // localizations; the file of the second one has already been written
                            // by then.
                            writtenLocalizations.Add(culture, path);
                        }
                    }
                }
            }

            return writtenLocalizations;
        }

        #endregion

        #endregion

        #endregion
    }
}
