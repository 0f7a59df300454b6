/*
 * Maps a module description's encoded type text to a ModuleType by parsing it as an integer and
 * looking it up in a fixed table of codes. A null description, text that does not parse as an
 * integer, or a number missing from the table all yield null, so callers must treat null as an
 * unrecognized module. Some module types accept more than one code: EPMS207 accepts two, while
 * EPMS640 and EPMS650 accept three each. The class keeps no state, so one instance can serve any
 * number of lookups.
 */
namespace Lanrovel.Implementations.SliceIO.Controls.IO1000EtherCAT.ModuleIdentification
{
    using Lanrovel.Model.Device;

    /// <summary>
    /// Implements IModuleIdentification with no fields; each result depends only on the description
    /// passed to GetModuleType.
    /// </summary>
    internal class C5xxModuleIdentification : IModuleIdentification
    {
        /// <summary>
        /// Returns null instead of throwing when the description is missing or its code is unknown,
        /// so a caller can fall back to showing nothing for that module.
        /// </summary>
        public ModuleType? GetModuleType(IDeviceModuleDescription moduleDescription)
        {
            if (moduleDescription == null)
            {
                return null;
            }

            // TryParse uses default integer rules: text "106370" parses to 106370 and matches the
            // first case below, while text with a decimal point, letters, or a value above
            // int.MaxValue fails and returns null here.
            if (!int.TryParse(moduleDescription.Identity.EncodedType, out int type))
            {
                return null;
            }

            // Starting from null matters because the switch has no default branch; any parsed
            // number without a matching case leaves this value unchanged and is returned as null.
            ModuleType? moduleType = null;
            switch (type)
            {
                case 106370:
                    moduleType = ModuleType.EPMS200;
                    break;
                case 237444:
                    moduleType = ModuleType.EPMS201;
                    break;
                case 368577:
                    moduleType = ModuleType.EPMS202;
                    break;
                case 565124:
                    moduleType = ModuleType.EPMS203;
                    break;
                case 171906:
                    moduleType = ModuleType.EPMS204;
                    break;
                case 302980:
                    moduleType = ModuleType.EPMS205;
                    break;
                case 499649:
                    moduleType = ModuleType.EPMS206;
                    break;
                // Stacked case labels let two different codes share one assignment, so either
                // 251742145 or 520177601 resolves to EPMS207.
                case 251742145:
                case 520177601:
                    moduleType = ModuleType.EPMS207;
                    break;
                case 16887696:
                    moduleType = ModuleType.EPMS300;
                    break;
                case 17084320:
                    moduleType = ModuleType.EPMS301;
                    break;
                case 17215432:
                    moduleType = ModuleType.EPMS302;
                    break;
                case 17018768:
                    moduleType = ModuleType.EPMS303;
                    break;
                case 17149856:
                    moduleType = ModuleType.EPMS304;
                    break;
                case 17280968:
                    moduleType = ModuleType.EPMS305;
                    break;
                case 16953232:
                    moduleType = ModuleType.EPMS306;
                    break;
                case 17411984:
                    moduleType = ModuleType.EPMS308;
                    break;
                case 17346464:
                    moduleType = ModuleType.EPMS309;
                    break;
                // Same pattern as EPMS207: two distinct codes resolve to EPMS310.
                case 255940577:
                case 524376033:
                    moduleType = ModuleType.EPMS310;
                    break;
                case 67179971:
                    moduleType = ModuleType.EPMS400;
                    break;
                case 67376580:
                    moduleType = ModuleType.EPMS401;
                    break;
                case 67245507:
                    moduleType = ModuleType.EPMS402;
                    break;
                case 67442116:
                    moduleType = ModuleType.EPMS403;
                    break;
                // From here on, most types list a second code that resolves to the same ModuleType
                // as the first.
                case 67507524:
                case 335942980:
                    moduleType = ModuleType.EPMS404;
                    break;
                case 67310915:
                case 335746371:
                    moduleType = ModuleType.EPMS405;
                    break;
                case 67900739:
                case 336336195:
                    moduleType = ModuleType.EPMS406;
                    break;
                case 67835203:
                case 336270659:
                    moduleType = ModuleType.EPMS408;
                    break;
                case 83961304:
                case 352396760:
                    moduleType = ModuleType.EPMS500;
                    break;
                case 84092384:
                case 352527840:
                    moduleType = ModuleType.EPMS501;
                    break;
                case 84026840:
                case 352462296:
                    moduleType = ModuleType.EPMS502;
                    break;
                case 84157920:
                case 352593376:
                    moduleType = ModuleType.EPMS503;
                    break;
                case 146880512:
                case 415315968:
                    moduleType = ModuleType.EPMS600;
                    break;
                case 147011594:
                case 415447050:
                    moduleType = ModuleType.EPMS601;
                    break;
                case 146946049:
                case 415381505:
                    moduleType = ModuleType.EPMS602;
                    break;
                case 147077259:
                case 415512715:
                    moduleType = ModuleType.EPMS603;
                    break;
                case 163674112:
                case 432109568:
                    moduleType = ModuleType.EPMS604;
                    break;
                case 151079040:
                case 419514496:
                    moduleType = ModuleType.EPMS620;
                    break;
                // Three codes share this branch, so any of 167844879, 234948352 or 503383808 gives
                // EPMS640.
                case 167844879:
                case 234948352:
                case 503383808:
                    moduleType = ModuleType.EPMS640;
                    break;
                // EPMS650 likewise accepts three codes.
                case 172039199:
                case 239146752:
                case 507582208:
                    moduleType = ModuleType.EPMS650;
                    break;
            }

            // Holds either the matched type or null when no case applied.
            return moduleType;
        }
    }
}
