/*
 * Reads the ProductVersion property from an MSI database opened read-only and parses it. A missing
 * property, or a value Version.TryParse rejects, gives null. GetProperty returns the first
 * matching row's value, or null when none matches.
 */
using System;
using System.IO;
using System.Linq;
using Microsoft.Deployment.WindowsInstaller;
using Microsoft.Deployment.WindowsInstaller.Linq;

namespace Lanrovel.PackageStrategy.ImportStrategyLibrary
{
    internal class MsiAccess
    {
        public static Version GetVersion(FileInfo msiFile)
        {
            using (QDatabase db = new QDatabase(msiFile.FullName, DatabaseOpenMode.ReadOnly))
            {
                Version version;
                if (Version.TryParse(GetProperty(db, "ProductVersion"), out version))
                {
                    return version;
                }
            }

            return null;
        }

        private static string GetProperty(QDatabase db, string name)
        {
            return db.Properties
                   .AsEnumerable()
                   .Where(i => i.Property == name)
                   .Select(i => i.Value)
                   .FirstOrDefault();
        }
    }
}
