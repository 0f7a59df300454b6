/*
 * Base for descriptions backed by an LXD document inside a document package file. It holds the
 * document and the package file, can reload the full document from the package to replace a
 * preview, and computes CRC checksums of software identification elements. Subclasses supply the
 * root element and extend ResolvePreview to repoint their own element references after the reload.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Lanrovel.Engineering;
using LanrovelDocumentPackage;
using DorsaVo;
using Lanrovel.Model.Device;

namespace Lanrovel.Implementations.Device.Description
{
    internal abstract class LxdDescription : IDescription
    {
        private readonly ITracing tracing;
        private string descriptionName;

        protected LxdDescription(LXD lxd, FileInfo enclosingDocumentPackageFile)
        {
            tracing = SystemManager.GetTracing(this);
            Lxd = lxd;
            EnclosingDocumentPackageFile = enclosingDocumentPackageFile;
        }

        public string Name
        {
            get
            {
                // Falls back to the package file name until a name is assigned; assigning null
                // brings the fallback back.
                return descriptionName ?? EnclosingDocumentPackageFile.Name;
            }
            set
            {
                descriptionName = value;
            }
        }
        public bool IsPreview { get { return Lxd.IsPreviewOnly; } }

        public FileInfo EnclosingDocumentPackageFile { get; protected set; }

        public LXD Lxd { get; private set; }

        /// <summary>
        /// Reloads the full document from the package. Lxd stays the preview if reading fails.
        /// </summary>
        public virtual void ResolvePreview()
        {
            Lxd = LoadLxdFromFile(EnclosingDocumentPackageFile.FullName) ?? Lxd;
        }

        public abstract LXDElement RootElement { get; }

        protected LXD LoadLxdFromFile(string fileName)
        {
            var ldp = new LDP();
            try
            {
                ldp.Open(fileName, FileAccess.Read);
                // Reads the document with the same file name as the current Lxd, with strings for
                // the current language only. Any exception is traced and turned into null, and the
                // package is closed in every case.
                return ldp.GetLXD(Lxd.FileName, new List<CultureInfo>{CultureSettings.Language}, LDP.StringTableType.CDATAOnly);
            }
            catch (Exception exception)
            {
                tracing.Exception("Error reading Lxd description.", exception);
                return null;
            }
            finally
            {
                ldp.Close();
            }
        }

        internal static uint GetChecksum(LXDLanrovelSoftwareIdentification lxdLanrovelSoftwareIdentification)
        {
            if (lxdLanrovelSoftwareIdentification == null)
            {
                return 0;
            }
            // Serializes the identification as ASCII XML into memory and takes the CRC of those
            // bytes, so identifications that serialize identically get the same checksum; null
            // gives 0.
            var memoryStream = new MemoryStream();
            var textwriter = new System.Xml.XmlTextWriter(memoryStream, System.Text.Encoding.ASCII);
            var w = new LXDWriter();
            w.Write(lxdLanrovelSoftwareIdentification, textwriter);
            textwriter.Flush();
            memoryStream.Flush();

            var checksum = Checksum.GetCRCChecksum(memoryStream.ToArray());

            memoryStream.Close();
            return checksum;
        }
    }
}
