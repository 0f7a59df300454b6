/*
 * Maps a module description's encoded type identifier to a Slice IO module type, or to null when
 * no type applies. GetModuleType reads the identity's EncodedType text, parses it as an integer
 * and matches it against a fixed table of known encodings in the switch. Most encodings name a
 * single module type, while EPMS 640 and EPMS 650 are each matched by two encodings. A null
 * description, unparsable text and an unknown encoding all give the same null result, so callers
 * cannot tell these cases apart. The class holds no state, so calls are independent of each other
 * and of call order.
 */
using Lanrovel.Model.Device;

namespace  Lanrovel.Implementations.SliceIO.Controls.IO1000EtherCAT.ModuleIdentification
{
    /// <summary>
    /// Identifies Slice IO modules connected via EtherCAT.
    /// </summary>
    public class EtherCATModuleIdentification : IModuleIdentification
    {
        /// <summary>
        /// Determines the type of the etherCAT module.
        /// </summary>
        /// <param name="moduleDescription">Description of the device module.</param>
        /// <returns>Type of the identified Slice IO module.</returns>
        public ModuleType? GetModuleType(IDeviceModuleDescription moduleDescription)
        {         
            // Checking for null before Identity is read means a missing description yields null
            // rather than throwing.
            if (moduleDescription == null)
            {
                return null;
            }

            int encoding;
            // EncodedType is held as text, so it must parse as an int first. Text that is not a
            // number, or a number beyond the int range such as "4294967296", makes TryParse fail,
            // and the method reports no type instead of raising an exception.
            if (!int.TryParse(moduleDescription.Identity.EncodedType, out encoding))
            {
                return null;
            }

            // Starting from null means any encoding without a case label below falls through to
            // default and is returned as null.
            ModuleType? returnValue = null;

            // Each case is an exact match on the whole parsed integer, with no masking of bits.
            // For example, the text "106370" parses to 106370, hits the first case and returns
            // EPMS200, whereas 106371 matches nothing and returns null.
            switch (encoding)
            {
                // EPMS 200
                case 106370:
                    returnValue = ModuleType.EPMS200;
                    break;

                // EPMS 201
                case 237444:
                    returnValue = ModuleType.EPMS201;
                    break;

                // EPMS 202
                case 368577:
                    returnValue = ModuleType.EPMS202;
                    break;

                // EPMS 203
                case 565124:
                    returnValue = ModuleType.EPMS203;
                    break;

                // EPMS 204
                case 171906:
                    returnValue = ModuleType.EPMS204;
                    break;

                // EPMS 205
                case 302980:
                    returnValue = ModuleType.EPMS205;
                    break;

                // EPMS 206
                case 499649:
                    returnValue = ModuleType.EPMS206;
                    break;

                // EPMS 207
                case 251742145:
                    returnValue = ModuleType.EPMS207;
                    break;

                // EPMS 300
                case 16887696:
                    returnValue = ModuleType.EPMS300;
                    break;

                // EPMS 301
                case 17084320:
                    returnValue = ModuleType.EPMS301;
                    break;

                // EPMS 302
                case 17215432:
                    returnValue = ModuleType.EPMS302;
                    break;

                // EPMS 303
                case 17018768:
                    returnValue = ModuleType.EPMS303;
                    break;

                // EPMS 304
                case 17149856:
                    returnValue = ModuleType.EPMS304;
                    break;

                // EPMS 305
                case 17280968:
                    returnValue = ModuleType.EPMS305;
                    break;

                // EPMS 306
                case 16953232:
                    returnValue = ModuleType.EPMS306;
                    break;

                // EPMS 308
                case 17411984:
                    returnValue = ModuleType.EPMS308;
                    break;

                // EPMS 309
                case 17346464:
                    returnValue = ModuleType.EPMS309;
                    break;

                // EPMS 310
                case 255940577:
                    returnValue = ModuleType.EPMS310;
                    break;

                // EPMS 400
                case 67179971:
                    returnValue = ModuleType.EPMS400;
                    break;

                // EPMS 401
                case 67376580:
                    returnValue = ModuleType.EPMS401;
                    break;

                // EPMS 402
                case 67245507:
                    returnValue = ModuleType.EPMS402;
                    break;

                // EPMS 403
                case 67442116:
                    returnValue = ModuleType.EPMS403;
                    break;

                // EPMS 404
                case 67507524:
                    returnValue = ModuleType.EPMS404;
                    break;

                // EPMS 405
                case 67310915:
                    returnValue = ModuleType.EPMS405;
                    break;

                // EPMS 406
                case 67900739:
                    returnValue = ModuleType.EPMS406;
                    break;

                // EPMS 408
                case 67835203:
                    returnValue = ModuleType.EPMS408;
                    break;

                // EPMS 500
                case 83961304:
                    returnValue = ModuleType.EPMS500;
                    break;

                // EPMS 501
                case 84092384:
                    returnValue = ModuleType.EPMS501;
                    break;

                // EPMS 502
                case 84026840:
                    returnValue = ModuleType.EPMS502;
                    break;

                // EPMS 503
                case 84157920:
                    returnValue = ModuleType.EPMS503;
                    break;

                // EPMS 600
                case 146880512:
                    returnValue = ModuleType.EPMS600;
                    break;

                // EPMS 601
                case 147011594:
                    returnValue = ModuleType.EPMS601;
                    break;

                // EPMS 602
                case 146946049:
                    returnValue = ModuleType.EPMS602;
                    break;

                // EPMS 603
                case 147077259:
                    returnValue = ModuleType.EPMS603;
                    break;

                // EPMS 604
                case 163674112:
                    returnValue = ModuleType.EPMS604;
                    break;

                // EPMS 620
                case 151079040:
                    returnValue = ModuleType.EPMS620;
                    break;

                // EPMS 640
                case 167844879:
                // This is a second encoding for the same type. Both labels share one assignment,
                // so either value returns EPMS640.
                case 234948352:
                    returnValue = ModuleType.EPMS640;
                    break;

                // EPMS 650
                case 172039199:
                // Similarly, either of these two encodings identifies EPMS650.
                case 239146752:
                    returnValue = ModuleType.EPMS650;
                    break;

                // To recognise another module, add a case label that maps its encoding to the
                // matching ModuleType value. Otherwise the encoding lands here and returnValue
                // stays null.
                default:
                    break;
            }           
            // Every path through the switch ends at this single return, which yields the matched
            // type or null.
            return returnValue;
        }
    }
}
