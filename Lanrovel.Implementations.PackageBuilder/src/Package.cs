/*
 * Wraps an LPK package object as an IPackage so callers work through the model interfaces instead
 * of the LPK types. The manifest and the module list are not cached. Each read builds new wrapper
 * objects over the live LPK data.
 */
#region Using Directives

using System.Collections.Generic;

using Lanrovel.Model.PackageBuilder;

using LanrovelPackage;
using LanrovelPackage.Manifest;

#endregion

namespace Lanrovel.Implementations.PackageBuilder
{
    internal class Package : IPackage
    {
        #region constructor section

        public Package(LPK lpk)
        {
            this.Lpk = lpk;
        }

        #endregion

        #region IPackage Members

        /// <summary>
        /// Set only by the constructor. PackageBuilder casts an IPackage back to Package to reach
        /// this object when it adds, removes, saves or exports modules.
        /// </summary>
        public LPK Lpk
        {
            get; private set;
        }

        public IPackageManifest PackageManifest
        {
            get
            {
                if (this.Lpk != null)
                {
                    // Builds a new wrapper on every read; each writes through to the LPK's manifest.
                    return new PackageManifest(this.Lpk.PackageManifest);
                }
                return null;
            }
        }

        public IEnumerable<IPackageModule> PackageModules
        {
            get
            {
                // The iterator is lazy, so every enumeration walks the LPK's current module list
                // and yields a new PackageModule wrapper for each entry.
                foreach (LanrovelPackage.Manifest.PackageModule module in this.Lpk.Modules)
                {
                    yield return new PackageModule(module);
                }
            }
        }

        #endregion
    }
}
