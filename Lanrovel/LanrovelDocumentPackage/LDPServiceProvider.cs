using System.IO;
using System.Linq;

namespace LanrovelDocumentPackage
{
    /// <summary>Services on description packages.</summary>
    public static class LDPServiceProvider
    {
        /// <summary>
        /// Updates a package with a new one: when their documents differ, the package takes the
        /// new documents with its version raised by one revision (built in a working folder) and
        /// is returned; when they are alike it stays as it is and <c>null</c> is returned.
        /// </summary>
        public static FileInfo CompareAndUpdateLdp(FileInfo newLdpFile, FileInfo ldpFile, DirectoryInfo workingDirectory)
        {
            LDP oldLdp = new LDP();
            LDP newLdp = new LDP();
            oldLdp.Open(ldpFile.FullName, FileAccess.Read);
            newLdp.Open(newLdpFile.FullName, FileAccess.Read);
            System.Version version = oldLdp.Version;
            bool equal = Content(oldLdp).SequenceEqual(Content(newLdp));
            oldLdp.Close();
            newLdp.Close();
            if (equal)
            {
                return null;
            }

            string updated = Path.Combine(workingDirectory.FullName, newLdpFile.Name + ".update");
            newLdpFile.CopyTo(updated, true);
            LDP update = new LDP();
            update.Open(updated, FileAccess.ReadWrite);
            update.SetPackageVersion(new System.Version(version.Major, version.Minor, System.Math.Max(version.Build, 0), System.Math.Max(version.Revision, 0) + 1));
            update.Close();
            File.Copy(updated, ldpFile.FullName, true);
            File.Delete(updated);
            ldpFile.Refresh();
            return ldpFile;
        }

        private static string[] Content(LDP ldp)
        {
            return ldp.GetMainDocumentNames().OrderBy(name => name).Select(name => name + "\n" + ldp.GetDocumentText(name)).ToArray();
        }
    }
}
