/*
 * Brings a destination package's manifest and modules in line with a source package by changing
 * the destination in memory and returning each change as a line of text. UpdatePackageManifest
 * first rejects packages whose content types differ. It then copies the three localized texts,
 * three scalar fields and the manifest properties. UpdatePackageModules exports each source module
 * to a temporary folder and asks the builder for a strategy. It updates the destination through
 * one of the builder's two UpdatePackage overloads, syncs module properties and drops destination
 * modules the source does not list. The only state shared by the two methods is the destination
 * package they both change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;

using Lanrovel.Engineering;
using Lanrovel.Model.PackageBuilder;
using Lanrovel.Services.PackageBuilder;
using Lanrovel.Services.Packages;
using Lanrovel.SystemManagement.Utilities;

using LanrovelPackage;
using LanrovelPackage.Manifest;

namespace Lanrovel.Implementations.PackageBuilder
{
    /// <summary>
    /// Brings a destination package in line with a source package in memory and returns each change
    /// as a readable line; saving is left to the caller.
    /// </summary>
    internal class PackageUpdateProvider
    {
        /// <summary>
        /// The builder is the only collaborator: UpdatePackageModules uses it for GetStrategy and
        /// for both UpdatePackage overloads.
        /// </summary>
        private IPackageBuilder packageBuilder;

        public PackageUpdateProvider(IPackageBuilder packageBuilder)
        {
            this.packageBuilder = packageBuilder;
        }

        /// <summary>
        /// Compares the manifests field by field, writing each differing source value into the
        /// destination. PackageUpdated is true exactly when at least one change line was collected.
        /// </summary>
        public PackageUpdateResult UpdatePackageManifest(Package sourcePackage, Package destinationPackage)
        {
            List<string> changes = new List<string>();

            LanrovelPackage.Manifest.PackageManifest sourcePackageManifest = sourcePackage.Lpk.PackageManifest;
            LanrovelPackage.Manifest.PackageManifest destinationPackageManifest = destinationPackage.Lpk.PackageManifest;

            // Packages with different content types are never merged; this is reported as an error
            // result with no changes.
            if (!sourcePackageManifest.Content.Equals(destinationPackageManifest.Content))
            {
                return new PackageUpdateResult(false, "The content type of the packages differ. Update is not possible.");
            }

            // Each text comparison returns one line per difference. The label passed in only
            // appears in those lines.
            changes.AddRange(CompareAndUpdate(sourcePackageManifest.PackageName, destinationPackageManifest.PackageName, "Package name"));
            changes.AddRange(CompareAndUpdate(sourcePackageManifest.DisplayNodesText, destinationPackageManifest.DisplayNodesText, "Display nodes"));
            changes.AddRange(CompareAndUpdate(sourcePackageManifest.ContentText, destinationPackageManifest.ContentText, "Content text"));

            // Each change line records the old destination value before the new source value, so
            // the line is built before the assignment overwrites it.
            if (!sourcePackageManifest.ContentForView.Equals(destinationPackageManifest.ContentForView))
            {
                changes.Add(string.Format(System.Globalization.CultureInfo.InvariantCulture, "Update ContentForView: {0} -> {1}", 
                    destinationPackageManifest.ContentForView, 
                    sourcePackageManifest.ContentForView));

                destinationPackageManifest.ContentForView = sourcePackageManifest.ContentForView;
            }

            if (!sourcePackageManifest.InstallStrategyName.Equals(destinationPackageManifest.InstallStrategyName))
            {
                changes.Add(string.Format(System.Globalization.CultureInfo.InvariantCulture, "Update InstallStrategyName: {0} -> {1}",
                    destinationPackageManifest.InstallStrategyName,
                    sourcePackageManifest.InstallStrategyName));

                destinationPackageManifest.InstallStrategyName = sourcePackageManifest.InstallStrategyName;
            }

            if (!sourcePackageManifest.ReleaseCode.Equals(destinationPackageManifest.ReleaseCode))
            {
                changes.Add(string.Format(System.Globalization.CultureInfo.InvariantCulture, "Update ReleaseCode: {0} -> {1}",
                    destinationPackageManifest.ReleaseCode,
                    sourcePackageManifest.ReleaseCode));

                destinationPackageManifest.ReleaseCode = sourcePackageManifest.ReleaseCode;
            }

            // InstallGuid is kept in the destination even when the source lacks it; any other
            // destination-only manifest property is removed.
            changes.AddRange(CompareAndUpdate(sourcePackageManifest.Properties, destinationPackageManifest.Properties, new string[] { "InstallGuid" }));

            // For example, when only ReleaseCode differs, the result has PackageUpdated true and
            // one line.
            return new PackageUpdateResult(changes.Count > 0, changes);
        }

        /// <summary>
        /// Walks every source module, updates or adds it in the destination, syncs its properties,
        /// then removes destination modules whose path the source does not list. Returns early on
        /// the first module error.
        /// </summary>
        public PackageUpdateResult UpdatePackageModules(Package sourcePackage, Package destinationPackage)
        {
            List<string> changes = new List<string>();

            // Temp folders are named after each package id plus a role suffix, so two packages with
            // the same id still use separate folders.
            var tempUpdateSourceDirectory = SystemManager.TemporaryDirectory.Combine(sourcePackage.PackageManifest.Id.ToString() + "_source");
            var tempUpdateDestinationDirectory = SystemManager.TemporaryDirectory.Combine(destinationPackage.PackageManifest.Id.ToString() + "_destination");
            // The folders are created before the try block, so if creating either one throws, the
            // cleanup in finally is never reached.
            tempUpdateSourceDirectory.Create();
            tempUpdateDestinationDirectory.Create();

            try
            {
                // Snapshot of the destination modules taken before updates, so modules added
                // during the loop are not treated as stale afterwards.
                var previousModulesCopy = new List<LanrovelPackage.Manifest.PackageModule>(destinationPackage.Lpk.Modules.ToList());
                // Holds the source module paths; the removal pass below compares destination paths
                // against this list.
                var processedModules = new List<string>();

                foreach (var sourcePackageModule in sourcePackage.Lpk.Modules)
                {
                    processedModules.Add(sourcePackageModule.Path);
                    // Looked up before any update, so null here means the destination did not yet
                    // have a module with this path.
                    var destinationPackageModule = destinationPackage.Lpk.GetModuleByFileName(sourcePackageModule.Path);

                    // Exported to a real file so that strategy detection, hashing and the
                    // builder's update calls can work on it.
                    var sourceFile = sourcePackage.Lpk.ExportModuleFile(sourcePackageModule, tempUpdateSourceDirectory);
                    var strategy = this.packageBuilder.GetStrategy(sourceFile);

                    IResult<IPackageModule> result = null;

                    // A strategy claiming the file takes precedence over hashing; forceUpdate is
                    // false, so the strategy decides whether anything changes.
                    if (strategy != null)
                    {
                        result = packageBuilder.UpdatePackage(destinationPackage, sourceFile, strategy, false);
                    }
                    else if (destinationPackageModule == null || !CalculateFileHash(sourceFile).Equals(CalculateFileHash(destinationPackage.Lpk.ExportModuleFile(sourcePackageModule, tempUpdateDestinationDirectory))))
                    {
                        var version = sourcePackageModule.Version;
                        if (destinationPackageModule != null)
                        {
                            version = new Version(destinationPackageModule.Version.Major, destinationPackageModule.Version.Minor, destinationPackageModule.Version.Build, destinationPackageModule.Version.Revision + 1);
                        }

                        result = this.packageBuilder.UpdatePackage(destinationPackage, sourceFile, version, sourcePackageModule.Name, false);
                    }

                    // Null means neither branch ran: no strategy claimed the file and the content
                    // hashes matched.
                    if (result != null)
                    {
                        if (result.HasError)
                        {
                            // Changes collected so far are dropped from the result, though the
                            // finally block still deletes the temporary folders.
                            return new PackageUpdateResult(false, result.ErrorObject.ToString());
                        }

                        // A result with no object and no error means the builder left the module
                        // unchanged, so no line is recorded.
                        if (result.ResultObject != null)
                        {
                            changes.Add(string.Format(System.Globalization.CultureInfo.InvariantCulture,
                                    "Package Module updated: {0}, {1}",
                                    result.ResultObject.Name,
                                    result.ResultObject.Version));
                        }
                    }

                    if (destinationPackageModule == null)
                    {
                        // Looked up again so a module added just now also gets its properties
                        // synced.
                        destinationPackageModule = destinationPackage.Lpk.GetModuleByFileName(sourcePackageModule.Path);
                    }

                    if (destinationPackageModule != null)
                    {
                        // null protects no keys, so every destination-only property on the module
                        // is removed.
                        changes.AddRange(CompareAndUpdate(sourcePackageModule.Properties, destinationPackageModule.Properties, null));
                    }
                }

                // Iterates the snapshot, so modules added in the loop above are never candidates
                // for removal.
                foreach (var destinationPackageModule in previousModulesCopy)
                {
                    // Only modules still found by name are considered, so one that is already gone
                    // is neither removed nor reported.
                    if (destinationPackage.Lpk.GetModule(destinationPackageModule.Name) != null)
                    {
                        // Destination modules whose path the source does not list are removed,
                        // leaving the destination with the source module set.
                        if (!processedModules.Contains(destinationPackageModule.Path))
                        {
                            destinationPackage.Lpk.RemoveModule(destinationPackageModule.Name);
                            changes.Add(string.Format(
                                    System.Globalization.CultureInfo.InvariantCulture,
                                    "Remove Package Module: {0}, {1}",
                                    destinationPackageModule.Name,
                                    destinationPackageModule.Version));
                        }
                    }
                }
            }
            finally
            {
                // Cleanup errors are swallowed so they never hide the result or an exception from
                // the update.
                try
                {
                    // Both deletes are recursive. If the first throws, the second is not
                    // attempted.
                    tempUpdateSourceDirectory.Delete(true);
                    tempUpdateDestinationDirectory.Delete(true);
                }
                catch (Exception) { }
            }

            // PackageUpdated follows the same rule as the manifest pass: true exactly when any
            // line was collected.
            return new PackageUpdateResult(changes.Count > 0, changes);
        }

        /// <summary>
        /// Adds source keys missing in the destination and overwrites differing values. It then
        /// removes destination-only keys except the protected ones. Example: source {A=1, B=2},
        /// destination {B=3, C=4, InstallGuid=true}, protected {InstallGuid} yields Add A, Update B
        /// 3 -&gt; 2, and Remove C, while InstallGuid stays.
        /// </summary>
        private static IEnumerable<string> CompareAndUpdate(LanrovelPackage.Manifest.PropertyCollection sourceProperties, LanrovelPackage.Manifest.PropertyCollection destinationProperties, string[] protectedProperties)
        {
            List<string> changes = new List<string>();

            foreach (var sourceProperty in sourceProperties)
            {
                // Values are compared with the source value's Equals, so equal values produce no
                // line.
                if (!destinationProperties.ContainsKey(sourceProperty.Key))
                {
                    destinationProperties.Add(sourceProperty.Key, sourceProperty.Value);
                    changes.Add(string.Format(System.Globalization.CultureInfo.InvariantCulture, "Add property: {0} - {1}", sourceProperty.Key, sourceProperty.Value));
                }
                else if (!sourceProperty.Value.Equals(destinationProperties[sourceProperty.Key]))
                {
                    changes.Add(string.Format(
                        System.Globalization.CultureInfo.InvariantCulture,
                        "Update property: {0}: {1} -> {2}",
                        sourceProperty.Key,
                        destinationProperties[sourceProperty.Key],
                        sourceProperty.Value));

                    destinationProperties[sourceProperty.Key] = sourceProperty.Value;
                }
            }

            // Keys to remove are gathered first, since removing while enumerating the collection
            // would break the loop.
            List<string> destinationPropertiesCopy = new List<string>();
            foreach (var item in destinationProperties)
            {
                // With protectedProperties null no key is spared; with a list, only the listed
                // keys are spared.
                if (protectedProperties != null && protectedProperties.Contains(item.Key))
                {
                    continue;
                }

                if (!sourceProperties.ContainsKey(item.Key))
                {
                    destinationPropertiesCopy.Add(item.Key);
                }
            }

            foreach (var item in destinationPropertiesCopy)
            {
                changes.Add(string.Format(System.Globalization.CultureInfo.InvariantCulture, "Remove property: {0}", item));
                destinationProperties.Remove(item);
            }

            return changes;
        }

        /// <summary>
        /// Syncs the default text, then adds or updates each source culture, then removes cultures
        /// the destination has but the source lacks. Returns one line per change.
        /// </summary>
        private static IEnumerable<string> CompareAndUpdate(LocalizedText source, LocalizedText destination, string textName)
        {
            List<string> changes = new List<string>();

            if (!source.Text.Equals(destination.Text))
            {
                changes.Add(string.Format(System.Globalization.CultureInfo.InvariantCulture, "Update {0}: {1} -> {2}", textName, destination.Text, source.Text));
                destination.Text = source.Text;
            }

            // Copied to a list so the culture set can be searched later without re-reading the
            // source.
            var sourceCultures = new List<System.Globalization.CultureInfo>(source.Cultures);
            foreach (var sourceCulture in sourceCultures)
            {
                // A null localized text is treated as the culture being absent in the destination.
                if (destination.GetLocalizedText(sourceCulture) == null)
                {
                    destination.SetLocalizedText(sourceCulture, source.GetLocalizedText(sourceCulture));
                    changes.Add(string.Format(System.Globalization.CultureInfo.InvariantCulture, "Add localized text at {0}: {1},  {2}", textName, sourceCulture.Name, source.GetLocalizedText(sourceCulture)));
                }
                else if (!source.GetLocalizedText(sourceCulture).Equals(destination.GetLocalizedText(sourceCulture)))
                {
                    changes.Add(string.Format(System.Globalization.CultureInfo.InvariantCulture, "Update localized text at {0}: {1},  {2} -> {3}", textName, sourceCulture.Name, destination.GetLocalizedText(sourceCulture), source.GetLocalizedText(sourceCulture)));
                    destination.SetLocalizedText(sourceCulture, source.GetLocalizedText(sourceCulture));
                }
            }

            // Enumerates a copy because RemoveLocalizedText changes destination.Cultures during
            // the loop.
            foreach (var destinationCulture in new List<System.Globalization.CultureInfo>(destination.Cultures))
            {
                // Membership uses CultureInfo equality against the copied source culture list.
                if (!sourceCultures.Contains(destinationCulture))
                {
                    changes.Add(string.Format(System.Globalization.CultureInfo.InvariantCulture, "Remove localized text at {0}: {1},  {2}", textName, destinationCulture.Name, destination.GetLocalizedText(destinationCulture)));
                    destination.RemoveLocalizedText(destinationCulture);
                }
            }

            return changes;
        }

        /// <summary>
        /// Returns the Base64 form of the MD5 digest of the whole file. The value is only compared
        /// for equality between the exported source and destination files.
        /// </summary>
        private static string CalculateFileHash(System.IO.FileInfo file)
        {
            // MD5 is used only to detect changed module content, not for security.
            using (MD5 md5 = MD5.Create())
            {
                using (var stream = file.OpenRead())
                {
                    return Convert.ToBase64String(md5.ComputeHash(stream));
                }
            }
        }
    }
}
