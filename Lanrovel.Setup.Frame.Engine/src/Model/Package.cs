/*
 * Data holder for one package: identity, version and related version, sizes, current and requested
 * states, flags and settings. Features are kept in a list created at construction, and Features
 * exposes that same list as IFeature.
 */
using System.Collections.Generic;

using Lanrovel.Setup.Frame.Contracts;

namespace Lanrovel.Setup.Frame.Engine.Model
{
    public class Package : IPackage
    {
        public Package()
        {
            FeatureCollection = new List<Feature>();
        }
        public PackageStateType CurrentState { get; set; }
        public string Description { get; set; }
        public string DisplayName { get; set; }
        public long DownloadSize { get; set; }
        public List<Feature> FeatureCollection { get; }
        public IEnumerable<IFeature> Features => FeatureCollection;
        public PackageFlags Flags { get; set; }
        public bool HasInstallCondition { get; set; }
        public string Id { get; set; }
        public long InstalledSize { get; set; }
        public bool IsDone { get; set; }
        public long PackageSize { get; set; }
        public string PackageType { get; set; }
        public RelatedOperationType RelatedOperation { get; set; }
        public string RelatedVersion { get; set; }
        public RequestStateType RequestedState { get; set; }
        /// <summary>
        /// Not set by the constructor, so it stays null until assigned.
        /// </summary>
        public IPackageSettings Settings { get; set; }
        public string Version { get; set; }
    }
}
