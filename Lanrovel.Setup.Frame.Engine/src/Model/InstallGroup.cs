/*
 * Groups packages under a numeric id and group type, with a name and description resolved through
 * translation keys instead of stored text. The package list is created at construction and also
 * exposed through the IPackage contract as the same instance. IsSelected is the only settable
 * state.
 */
using System.Collections.Generic;
using System.Globalization;

using Lanrovel.Setup.Frame.Contracts;
using Lanrovel.Setup.Frame.Engine.Controller.WiX.Readers;

namespace Lanrovel.Setup.Frame.Engine.Model
{
    public class InstallGroup : IInstallGroup
    {
        private readonly IWxlTranslations translations;
        private readonly string nameKey;
        private readonly string descKey;

        public InstallGroup(IWxlTranslations translations, int id, string nameKey, string descKey, InstallGroupType groupType)
        {
            PackageCollection = new List<Package>();

            Id = id;
            GroupType = groupType;
            this.translations = translations;
            this.nameKey = nameKey;
            this.descKey = descKey;
        }

        /// <summary>
        /// Resolved on every read for the current UI culture; if no translation table was given,
        /// null is returned instead of an exception.
        /// </summary>
        public string Description => translations?[CultureInfo.CurrentUICulture][descKey];
        public int Id { get; }
        public string Name => translations?[CultureInfo.CurrentUICulture][nameKey];
        public List<Package> PackageCollection { get; }
        /// <summary>
        /// Same list instance as PackageCollection, typed for the contract.
        /// </summary>
        public IEnumerable<IPackage> Packages => PackageCollection;
        public InstallGroupType GroupType { get; }

        public bool IsSelected { get; set; }
    }
}
