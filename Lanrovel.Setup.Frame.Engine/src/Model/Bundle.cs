/*
 * Holds one setup bundle: its title, id, related operation, and lists of packages, install groups
 * and prerequisites. The concrete lists are for filling the model, while the IEnumerable
 * properties expose those same list instances through the contract interfaces, so later additions
 * show up there as well.
 */
using System.Collections.Generic;

using Lanrovel.Setup.Frame.Contracts;

namespace Lanrovel.Setup.Frame.Engine.Model
{
    public class Bundle : IBundle
    {
        public Bundle()
        {
            // Created here and getter-only, so the lists are never null and cannot be swapped.
            PackageCollection = new List<Package>();
            InstallGroupCollection = new List<IInstallGroup>();
            PrerequirementCollection = new List<Prerequirement>();
        }

        public string SetupTitle { get; set; }
        public string Id { get; set; }

        public RelatedOperationType Operation { get; set; }

        public List<Package> PackageCollection { get; }
        public List<IInstallGroup> InstallGroupCollection { get; }
        public List<Prerequirement> PrerequirementCollection { get; }


        public IEnumerable<IPackage> Packages => PackageCollection;

        public IEnumerable<IInstallGroup> InstallGroups => InstallGroupCollection;

        public IEnumerable<IPrerequirement> Prerequirements => PrerequirementCollection;
    }
}
