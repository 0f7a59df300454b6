/*
 * Per-package settings: icon path, ids, mode flags and a list of feature title translations,
 * created at construction and exposed unchanged as ITranslation.
 */
using System.Collections.Generic;

using Lanrovel.Setup.Frame.Contracts;

namespace Lanrovel.Setup.Frame.Engine.Model
{
    public class PackageSettings : IPackageSettings
    {
        public PackageSettings()
        {
            FeatureTitleList = new List<Translation>();
        }

        public List<Translation> FeatureTitleList { get; }
        public IEnumerable<ITranslation> FeatureTitles => FeatureTitleList;
        public string IconFilepath { get; set; }
        public string MasterId { get; set; }
        public string TranslationForId { get; set; }
        public PackageModeFlags Mode { get; set; }
    }
}
