/*
 * Turns four-part dotted strings into LanrovelVersion values and picks the version to display for
 * a setup configuration. When packages are present and the mode is not Manual, it takes the
 * highest version among the main packages. Otherwise, or when that maximum equals Empty, it parses
 * the configured Version string instead.
 */
using System;
using System.Linq;
using Contracts=Lanrovel.Setup.Frame.Contracts;
using Lanrovel.Setup.Frame.Gui.Common.Services;
using Lanrovel.Setup.Frame.Contracts.Gui;

namespace Lanrovel.Setup.Frame.Gui.Common
{
    public class VersionHelper : Contracts.IVersionHelper
    {
        private readonly Converter<string, int> versionConverter;

        public VersionHelper()
        {
            // Non-numeric parts become 0, so "1.x.3.4" parses as 1.0.3.4.
            this.versionConverter = s => int.TryParse(s, out int val) ? val : 0;
        }
        public Contracts.LanrovelVersion GetDisplayVersion(Contracts.ISetupConfig cfg)
        {
            if (cfg == null)
                return Contracts.LanrovelVersion.Empty;

            if (cfg.Content?.Packages == null || cfg.VersionMode == VersionHandlingMode.Manual)
                return Parse(cfg.Version);

            var versions = cfg.Content.Packages.Where(c => c.IsMainPackage()).Select(c => c.Version).Distinct();
            var max = this.GetMaxVersion(versions);

            // A maximum equal to Empty falls back to the configured version.
            return max == Contracts.LanrovelVersion.Empty ? Parse(cfg.Version) : max;

        }

        public Contracts.LanrovelVersion Parse(string version)
        {
            if (string.IsNullOrWhiteSpace(version))
                return Contracts.LanrovelVersion.Empty;

            var parts = version.Split(new[] { '.' }, StringSplitOptions.RemoveEmptyEntries);

            if (parts.Length != 4)
                return Contracts.LanrovelVersion.Empty;

            var converted = Array.ConvertAll(parts, this.versionConverter);

            return new Contracts.LanrovelVersion(converted[0], converted[1], converted[2], converted[3]);
        }

        private Contracts.LanrovelVersion GetMaxVersion(System.Collections.Generic.IEnumerable<string> versions)
        {
            return versions.Select(Parse)
                .OrderBy(c => c.Major)
                .ThenBy(c => c.Minor)
                .ThenBy(c => c.ServicePack)
                .ThenBy(c => c.BuildNumber)
                .LastOrDefault();
        }
    }
}
