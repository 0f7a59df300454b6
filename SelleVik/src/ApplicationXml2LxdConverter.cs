// Stand-in: the conversion of a 9400 application description (Application.xml in a drive's
// APPINFO.zip) into an LXD application description. The application XML's format is in no file
// here, so the document is read from the archive but converted to no description (null), which
// the callers take as "no description"; they run only with the Automotive add-on installed.
using System.Globalization;
using System.IO;
using System.Xml;
using DorsaVo;
using Xceed.FileSystem;
using Xceed.Zip;

namespace SelleVik
{
    public class ApplicationXml2LxdConverter
    {
        public CultureInfo SourceCulture { get; set; } = CultureInfo.InvariantCulture;

        public LXD CreateApplicationDescriptionFromAppInfoZip(FileInfo appInfoZip)
        {
            AbstractFile applicationXmlFile = new ZipArchive(new DiskFile(appInfoZip.FullName)).GetFile("Application.xml");
            if (!applicationXmlFile.Exists)
            {
                return null;
            }

            var document = new XmlDocument();
            using (Stream stream = applicationXmlFile.OpenRead())
            {
                document.Load(stream);
            }

            return CreateApplicationDescription(document, appInfoZip);
        }

        public LXD CreateApplicationDescription(XmlDocument applicationXml, FileInfo appInfoZip)
        {
            return null;
        }
    }
}
