/*
 * Converts a parsed PDB parameter description into an LXD element tree. Convert resets the per-run
 * state, sets schema version and language, adds description information, and then builds either a
 * device or a device module. The device path fills adapter services, strategies, identity,
 * inverter partition, help, codes, write-first list, menu, monitor windows and slots in that
 * order, each reading the shared pdb field. The module path converts identity, codes and menu,
 * then groups IF segments by condition into base-device-specific blocks. Every resource id passes
 * through MakeUniqueRIDStringFrom, which keeps ids unique for the whole run.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using DorsaVo;
using JalmeNia;

namespace SelleVik
{
    /// <summary>
    /// Converts a PDB to a LXD
    /// </summary>
    public class PDB2LXDConverter
    {
        #region Private Classes

        /// <summary>
        /// Holds one IF condition in normalized form: a 14-character slice of the MASK expression,
        /// the comparison operator and a 14-character slice of the comparand. Instances are the
        /// keys of the two base-device-specific maps. The class defines no Equals or GetHashCode,
        /// so the Hashtable compares keys by reference, and RegisterIF_Segment looks for an
        /// existing equal condition with IsIdenticalWith instead.
        /// </summary>
        internal class EkzCondition
        {
            #region Private Fields

            internal string FirstExpression;
            internal string Operator;
            internal string SecondExpression;

            #endregion Private Fields

            #region Internal Constructors

            internal EkzCondition()
            {
            }

            /// <summary>
            /// Builds the condition from an IF segment. Throws ApplicationException unless the
            /// first expression starts, case-insensitively, with MASK(DRIVE.SWID_B[0], or
            /// MASK(DRIVE.SWID_F[0], and the operator is exactly != or ==.
            /// </summary>
            internal EkzCondition(PDBSegment_IF PDBSegment_IF)
            {
                if (PDBSegment_IF.FirstExpression.ToUpper().StartsWith("MASK(DRIVE.SWID_B[0],")
                    || PDBSegment_IF.FirstExpression.ToUpper().StartsWith("MASK(DRIVE.SWID_F[0],"))
                {
                    // Both accepted prefixes are 21 characters long. The slice starts at index 23,
                    // two characters past the prefix, and takes 14 characters from the
                    // original-case string, so a shorter expression makes Substring throw
                    // ArgumentOutOfRangeException.
                    FirstExpression = PDBSegment_IF.FirstExpression.Substring(23, 14);
                }
                else
                {
                    throw new ApplicationException("Unexpected first expression in IF statement");
                }

                if (PDBSegment_IF.Operator.Equals("!=") || PDBSegment_IF.Operator.Equals("=="))
                {
                    Operator = PDBSegment_IF.Operator;
                }
                else
                {
                    throw new ApplicationException("Unexpected operator in IF statement");
                }

                // Skips the first character of the comparand and keeps the next 14, which
                // WriteBaseDeviceSpecific later turns into a code value pattern. A comparand
                // shorter than 15 characters throws ArgumentOutOfRangeException here.
                SecondExpression = PDBSegment_IF.SecondExpression.Substring(1, 14);
            }

            #endregion Internal Constructors

            #region Internal Methods

            /// <summary>
            /// True only when all three parts equal those of the other condition under ordinal,
            /// case-sensitive comparison. RegisterIF_Segment relies on it to merge IF segments that
            /// test the same condition into one map entry. A null argument throws
            /// NullReferenceException.
            /// </summary>
            internal bool IsIdenticalWith(EkzCondition EKZCondition)
            {
                if (EKZCondition.FirstExpression.Equals(FirstExpression))
                {
                    if (EKZCondition.Operator.Equals(Operator))
                    {
                        if (EKZCondition.SecondExpression.Equals(SecondExpression))
                        {
                            return true;
                        }
                    }
                }
                return false;
            }

            /// <summary>
            /// Compares the segment's own FirstExpression, Operator and SecondExpression strings
            /// directly with the stored parts; all three must match exactly.
            /// </summary>
            internal bool FitsToSegment(PDBSegment_IF PDBSegment_IF)
            {
                if (PDBSegment_IF.FirstExpression.Equals(FirstExpression))
                {
                    if (PDBSegment_IF.Operator.Equals(Operator))
                    {
                        if (PDBSegment_IF.SecondExpression.Equals(SecondExpression))
                        {
                            return true;
                        }
                    }
                }
                return false;
            }

            #endregion Internal Methods
        }

        /// <summary>
        /// Kind of value a parameter holds. ConvertCode and ConvertCodeTemplates choose it, and
        /// ConvertCodeElementsGroup uses it to decide whether a display factor, limits and step are
        /// written.
        /// </summary>
        internal enum PDBParameterType
        {
            LinearValue,
            AllowedValueList,
            BitField,
            String,
        }

        #endregion Private Classes

        #region Public Constructors

        /// <summary>
        /// Creates LXD from PDB
        /// </summary>
        public PDB2LXDConverter()
        {
            // The collections are created once per converter and reused. Convert clears them at
            // the start of every run, so one instance can convert several PDBs in sequence, but it
            // holds per-run state and its Convert calls must not overlap.
            usedRIDStrings = new StringCollection();
            baseDeviceSpecificSegmentList = new Hashtable();
            baseDeviceSpecificRedefineSegmentList = new Hashtable();
            orderedBDS_EKZs = new ArrayList();
            orderedBDSRedefine_EKZs = new ArrayList();
        }

        #endregion Public Constructors

        #region Public Methods

        /// <summary>
        /// Converts the PDB to a LXD
        /// </summary>
        /// <param name="pdbToConvert">PDB to be converted</param>
        public LXD Convert(PDB pdbToConvert)
        {
            // Kept in a field because every Convert helper reads the source from here instead of
            // taking it as a parameter.
            pdb = pdbToConvert;

            // ConvertCodeList writes the code list once per parameter set and offsets code numbers
            // by 2000 for each further set.
            parameterSetCount = pdb.ParameterSetCount;

            // Needed when the instance is reused. Otherwise ids from an earlier run would force x
            // suffixes onto new ids, and conditions from an earlier PDB would reappear in the
            // base-device-specific blocks.
            usedRIDStrings.Clear();
            baseDeviceSpecificSegmentList.Clear();
            baseDeviceSpecificRedefineSegmentList.Clear();
            orderedBDS_EKZs.Clear();
            orderedBDSRedefine_EKZs.Clear();
            lxdDevice = null;
            lxdDeviceModule = null;

            lxd = new LXD();

            lxd.SchemaVersion = "1.0";

            // Only language id 049 maps to de-DE; every other id falls back to en-US.
            if (pdb.PDBHeader.LanguageId.AsString.Equals("049"))
            {
                lxd.Lang = "de-DE";
            }
            else
            {
                lxd.Lang = "en-US";
            }

            // SWID_B is checked for null first because module PDBs may carry only SWID_F. A device
            // whose control unit starts with X8 or X1 stops with NotImplementedException before
            // any device element is built.
            if (pdb.Drive.SWIdB != null)
            {
                if (pdb.Drive.SWIdB.ControlUnit.StartsWith("X8") ||
                    pdb.Drive.SWIdB.ControlUnit.StartsWith("X1"))
                {
                    throw new NotImplementedException("PDB to LXD conversion is currently not implemented for IO system IP20!");
                }
            }

            ConvertDescriptionInformation(lxd);

            // IsModule selects between the two trees. A run sets exactly one of lxdDevice and
            // lxdDeviceModule; the other stays null from the reset above.
            if (pdb.IsModule)
            {
                ConvertActiveDeviceModule(lxd);
            }
            else
            {
                ConvertDevice(lxd);
            }

            return lxd;
        }

        #endregion Public Methods

        #region Internal Methods

        /// <summary>
        /// A DateTimeFormatInfo created with new is culture-independent, so SortableDateTimePattern
        /// gives the form yyyy-MM-ddTHH:mm:ss regardless of the machine's culture.
        /// </summary>
        internal static readonly DateTimeFormatInfo InvariantDateTimeFormat = new DateTimeFormatInfo();

        #endregion Internal Methods

        #region Private Methods

        // Prepare the LanrovelDescriptionInformation
        private void ConvertDescriptionInformation(LXDElement lxdParent)
        {
            // The description element is attached to the root before the device or module child,
            // so it comes first in the output.
            LXDDescriptionInfo di = new LXDDescriptionInfo(lxdParent);

            Version dv = new Version("1.0.0.0");
            di.DocumentVersion = dv.ToString();
            // The creation stamp is the current UTC time in sortable form without a zone suffix.
            // Two conversions of the same PDB therefore differ in this value.
            di.Creation = DateTime.UtcNow.ToString(InvariantDateTimeFormat.SortableDateTimePattern);
            di.PDBID = pdb.PDBHeader.Id.AsString;
        }

        // Converts LXD Device specific data
        private void ConvertDevice(LXDElement lxdParent)
        {
            // invalid PDB ? - no conversion
            if (pdb.PDBHeader == null || pdb.Drive == null || pdb.Drive.SWIdB == null ||
                pdb.Drive.SWIdB.ControlUnit == null)
                return;

            // Created only after the header, drive, SWID_B and control unit are known to exist.
            // Without them ConvertDevice returns and the root gets no device element.
            lxdDevice = new LXDDevice(lxdParent);

            //The class has to be determined by SWID_B. An ECS-Inverter has "93C" as its class. The keyword "RemoteMaintenance" is used for device type "ACCESS"
            if (pdb.Drive.SWIdB.ControlUnit.ToUpperInvariant().Contains("93CEM"))
            {
                // The order of the tests matters. 93CEM is tested first. Then any control unit
                // ending in I, except 93CAI, counts as PLC, so 9300I and 9391I give PLC. 93CAI
                // falls through to the header checks and, with no I/O or remote-access match, ends
                // as DriveController.
                lxdDevice.CatalogContentType = "PowerSupply";
            }
            else //PLC devices.
            if (pdb.Drive.SWIdB.ControlUnit.ToUpperInvariant().EndsWith("I")
                && !(pdb.Drive.SWIdB.ControlUnit.ToUpperInvariant().Equals("93CAI")))  // This is no PLC but a Servo Inverter 1:1 with Inverter Drives.
            {
                lxdDevice.CatalogContentType = "PLC";
            }
            else
            if (pdb.PDBHeader.Classification != null && pdb.PDBHeader.Classification.AsString.ToUpperInvariant().Contains("I/O SYSTEM"))
            {
                // Classification and DeviceType are header texts compared upper-cased with
                // Contains, so the match ignores case and position within the text.
                lxdDevice.CatalogContentType = "IOInterface";
            }
            else
            if (pdb.PDBHeader.DeviceType != null && pdb.PDBHeader.DeviceType.AsString.ToUpperInvariant().Contains("REMOTE ACCESS"))
            {
                lxdDevice.CatalogContentType = "RemoteMaintenance";
            }
            else
            {
                lxdDevice.CatalogContentType = "DriveController";
            }

            // The order of these calls fixes the order of the child elements under the device.
            // Several helpers add nothing when their PDB section is absent.
            ConvertAdapterUsing(lxdDevice);
            ConvertStrategyList(lxdDevice);
            ConvertIdentity(lxdDevice);
            ConvertInverter(lxdDevice);
            ConvertHelp(lxdDevice);
            ConvertCodeList(lxdDevice);
            ConvertWriteFirst(lxdDevice);
            ConvertMenu(lxdDevice);
            ConvertMonitorWindowsConfiguration(lxdDevice);
            ConvertSlotList(lxdDevice);
        }

        //Convert the Description of the Used Adapters (right now: LECOM-A)
        private void ConvertAdapterUsing(LXDElement lxdParent)
        {
            // Services are added in a fixed sequence. Some are unconditional; the others depend on
            // the SWID_B control unit, compared by exact value, prefix or suffix.
            LXDAdapterUsing adapterUsing = new LXDAdapterUsing(lxdParent);
            //-----------------
            // Parameter Adapter in all devices
            //-----------------

            // Identification
            if (pdb.Drive.SubClass != null)
            {
                // A SubClass entry in the drive segment selects the identification implementation
                // named with SubClass instead of the plain one.
                adapterUsing.AddService("IIdentification", "IdDevEkzSubClass");
            }
            else
            {
                adapterUsing.AddService("IIdentification", "IdDevEkz");
            }
            // Lanrovel Module Identification
            adapterUsing.AddService("IDeviceModuleIdentification", "IdDevModAifFif");

            // Controller State
            adapterUsing.AddService("IControllerState", "ControllerStateC40");

            // Parameter Observation
            if (pdb.Drive.SWIdB.ControlUnit.ToUpperInvariant().StartsWith("93") && pdb.Drive.SWIdB.ControlUnit.ToUpperInvariant().EndsWith("I"))
            {
                adapterUsing.AddService("IParameterObservation", "CodeObservationC150C2108");
            }
            else
            {
                adapterUsing.AddService("IParameterObservation", "CodeObservationC150");
            }

            // Save Parameter Set
            List<string> devicesSaveParamet = new List<string>(new string[] { "93CAI", "93CEM", "9300M", "9300I" });
            // Exact, case-sensitive match against the four listed control units; any other
            // spelling gets no save service.
            if (devicesSaveParamet.Contains(pdb.Drive.SWIdB.ControlUnit))
            {
                adapterUsing.AddService("ISaveParameterSet", "SaveParameterSetC3");
            }

            // Parameter Set Upload
            adapterUsing.AddService("IParameterSetUpload", "ParameterSetUploadDefault");

            // Parameter Set Download
            adapterUsing.AddService("IParameterSetDownload", "ParameterSetDownloadDefault");

            // User Menu Parameterized
            // Availability is only checked for devices where Parameter Set Management is working
            //(Please check parameter_set_management.psi at PT if you change the list of devices)
            if (pdb.Drive.SWIdB.ControlUnit.Equals("9300I") ||
                pdb.Drive.SWIdB.ControlUnit.Equals("93CAI") ||
                pdb.Drive.SWIdB.ControlUnit.Equals("93CEM") ||
                pdb.Drive.SWIdB.ControlUnit.Equals("9300M") ||
                pdb.Drive.SWIdB.ControlUnit.Equals("8212V") ||
                pdb.Drive.SWIdB.ControlUnit.Equals("8213V") ||
                pdb.Drive.SWIdB.ControlUnit.Equals("8215V"))
            {
                // Besides belonging to the device list, the PDB must contain code 517 in its
                // Params section. A listed device without that code gets no user menu service.
                if (pdb.Params.HasCodeSegmentWithCodeNumber(517))
                {
                    adapterUsing.AddService("IUserMenu", "UserMenuParameterizedC517");
                }
            }

            // ProgramBinFile Download
            if (pdb.Drive.SWIdB.ControlUnit.ToUpperInvariant().StartsWith("93") && pdb.Drive.SWIdB.ControlUnit.ToUpperInvariant().EndsWith("I"))
            {
                adapterUsing.AddService("IProgramBinFileDownload", "ProgramBinFileDownloadDefault");
            }

            // Curve LC7File Download
            if (pdb.PDBHeader.DeviceType != null && pdb.PDBHeader.DeviceType.AsString.ToUpperInvariant().Contains("CAM")
                && pdb.Drive.SWIdB.ControlUnit.Equals("9300M")
                && pdb.Drive.SWIdB.DeviceVariant.ToUpperInvariant().Equals("60"))
            {
                // Requires all three conditions: a device type containing CAM, control unit 9300M
                // and device variant 60.
                adapterUsing.AddService("ICurveLC7FileDownload", "CurveLC7FileDownloadDefault");
            }

            // Application State
            if (pdb.Drive.SWIdB.ControlUnit.ToUpperInvariant().StartsWith("93") && pdb.Drive.SWIdB.ControlUnit.ToUpperInvariant().EndsWith("I"))
            {
                adapterUsing.AddService("IApplicationState", "ApplicationStateC2108");
            }

            //Complete Parameter Downoad
            if (pdb.Drive.SWIdB.ControlUnit.ToUpperInvariant().Equals("9300M"))
            {
                // For 9300M, memory type and device variant pick the download implementation. For
                // example, memory type V with variant 02 gets the four-set variant, and memory
                // type _ with variant 20 gets the one-set variant. Combinations not listed get no
                // complete download service.
                if (pdb.Drive.SWIdB.MemoryType.ToUpperInvariant().Equals("_"))
                {
                    if (pdb.Drive.SWIdB.DeviceVariant.ToUpperInvariant().Equals("00") ||
                        pdb.Drive.SWIdB.DeviceVariant.ToUpperInvariant().Equals("40") ||
                        pdb.Drive.SWIdB.DeviceVariant.ToUpperInvariant().Equals("01"))
                    {
                        adapterUsing.AddService("ICompleteParameterSetDownload", "ParameterSetDownloadC465C358FourPs");
                    }
                }
                if (pdb.Drive.SWIdB.MemoryType.ToUpperInvariant().Equals("V"))
                {
                    if (pdb.Drive.SWIdB.DeviceVariant.ToUpperInvariant().Equals("00") ||
                        pdb.Drive.SWIdB.DeviceVariant.ToUpperInvariant().Equals("02"))
                    {
                        adapterUsing.AddService("ICompleteParameterSetDownload", "ParameterSetDownloadC465C358FourPs");
                    }
                }
                if (pdb.Drive.SWIdB.MemoryType.ToUpperInvariant().Equals("H"))
                {
                    if (pdb.Drive.SWIdB.DeviceVariant.ToUpperInvariant().Equals("10"))
                    {
                        adapterUsing.AddService("ICompleteParameterSetDownload", "ParameterSetDownloadC465C358FourPs");
                    }
                }
                if (pdb.Drive.SWIdB.MemoryType.ToUpperInvariant().Equals("_"))
                {
                    if (pdb.Drive.SWIdB.DeviceVariant.ToUpperInvariant().Equals("20") ||
                        pdb.Drive.SWIdB.DeviceVariant.ToUpperInvariant().Equals("60"))
                    {
                        adapterUsing.AddService("ICompleteParameterSetDownload", "ParameterSetDownloadC465C358OnePs");
                        return;
                    }
                }
            }
            else
            {
                if ((pdb.Drive.SWIdB.ControlUnit.ToUpperInvariant().StartsWith("93") && pdb.Drive.SWIdB.ControlUnit.ToUpperInvariant().EndsWith("I")) ||
                    pdb.Drive.SWIdB.ControlUnit.ToUpperInvariant().Equals("93CEM"))
                {
                    adapterUsing.AddService("ICompleteParameterSetDownload", "ParameterSetDownloadC465C358OnePs");
                    return;
                }
                if (pdb.Drive.SWIdB.ControlUnit.ToUpperInvariant().StartsWith("82"))
                {
                    adapterUsing.AddService("ICompleteParameterSetDownload", "ParameterSetDownloadC465C358OnePs");
                }
            }
        }

        // Converts the LanrovelDeviceStrategies to LXD
        private void ConvertStrategyList(LXDElement lxdParent)
        {
            // Only 9300-prefixed units, 93CAI and 93CEM get a strategy list, holding a single
            // ILogbookReader strategy with the LogbookReaderParameters implementation. Other units
            // get no strategy list element at all.
            if (pdb.Drive.SWIdB.ControlUnit.StartsWith("9300") || pdb.Drive.SWIdB.ControlUnit.StartsWith("93CAI") || pdb.Drive.SWIdB.ControlUnit.StartsWith("93CEM"))
            {
                LXDStrategy strategy = lxdParent.CreateChild<LXDStrategyList>().CreateChild<LXDStrategy>();
                strategy.Name = "ILogbookReader";

                LXDImplementation implementaion = strategy.CreateChild<LXDImplementation>();
                implementaion.Name = "LogbookReaderParameters";
            }
        }

        private void ConvertIdentity(LXDElement lxdParent)
        {
            // Shared by devices and modules. OrderNumber and ProductNumber both come from the
            // header Order entry, with --- as placeholder when it is missing.
            LXDIdentity identity = new LXDIdentity(lxdParent);

            LXDElement element = new LXDElement(identity, "OrderNumber");
            if (pdb.PDBHeader.Order != null)
            {
                element.CDATA = pdb.PDBHeader.Order.AsString;
            }
            else
            {
                element.CDATA = "---";
            }

            element = new LXDElement(identity, "VendorName");
            element.CDATA = "Lanrovel";

            // DeviceFamily starts as --- and is overwritten by the first matching control-unit
            // rule; a unit matching none of them keeps ---. Modules always get Device modules.
            LXDLocalizedElement locelement = new LXDLocalizedElement(identity, "DeviceFamily");
            locelement.RID = "DeviceFamily";
            locelement.CDATA = "---";
            if (!pdb.IsModule)
            {
                if (pdb.Drive.SWIdB != null)
                {
                    // 9300M counts as Inverter only with memory type V. Any other 9300M memory
                    // type reaches the Servo Inverter branch below.
                    if (pdb.Drive.SWIdB.ControlUnit.StartsWith("7100M") ||
                        pdb.Drive.SWIdB.ControlUnit.StartsWith("82") ||
                        (pdb.Drive.SWIdB.ControlUnit.StartsWith("9300M") && (pdb.Drive.SWIdB.MemoryType.ToUpperInvariant().Equals("V"))))
                    {
                        locelement.CDATA = "Inverter";
                    }
                    else
                        if (pdb.Drive.SWIdB.ControlUnit.Equals("9391I"))
                        {
                            locelement.CDATA = "PLC";
                        }
                        else
                            if (pdb.Drive.SWIdB.ControlUnit.StartsWith("9300M") ||
                                pdb.Drive.SWIdB.ControlUnit.StartsWith("9300I") ||
                                pdb.Drive.SWIdB.ControlUnit.StartsWith("93CAI"))
                            {
                                locelement.CDATA = "Servo Inverter";
                            }
                            else
                                if (pdb.Drive.SWIdB.ControlUnit.StartsWith("X") && pdb.Drive.SWIdB.ControlUnit.EndsWith("T"))
                                {
                                    locelement.CDATA = "I/O system";
                                }
                                else
                                    if (pdb.Drive.SWIdB.ControlUnit.StartsWith("218"))
                                    {
                                        locelement.CDATA = "Remote maintenance";
                                    }
                                    else
                                        if (pdb.Drive.SWIdB.ControlUnit.StartsWith("93CEM"))
                                        {
                                            locelement.CDATA = "Power supply modules";
                                        }
                }
            }
            else
            {
                locelement.CDATA = "Device modules";
            }

            // ProductFamily is taken from SWID_B when present. Without SWID_B, a module falls back
            // to its Module Type, where a trimmed, case-insensitive AIF or FIF selects the module
            // family text; anything else keeps ---.
            LXDLocalizedElement productnameelement = new LXDLocalizedElement(identity, "ProductFamily");
            productnameelement.CDATA = "---";
            if (pdb.Drive.SWIdB != null)
            {
                if (pdb.Drive.SWIdB.ControlUnit.StartsWith("7100M") || pdb.Drive.SWIdB.ControlUnit.StartsWith("82"))
                {
                    productnameelement.CDATA = "8200";
                }
                else
                    if (pdb.Drive.SWIdB.ControlUnit.StartsWith("9300"))
                    {
                        productnameelement.CDATA = "9300";
                    }
                    else
                        if (pdb.Drive.SWIdB.ControlUnit.StartsWith("93C"))
                        {
                            productnameelement.CDATA = "ECS";
                        }
                        else
                            if (pdb.Drive.SWIdB.ControlUnit.Equals("9391I"))
                            {
                                // 9391I starts with 93 but matches neither the 9300 nor the 93C
                                // prefix, so only this check names it.
                                productnameelement.CDATA = "DrivePLC";
                            }
                            else
                                if (pdb.Drive.SWIdB.ControlUnit.StartsWith("X") && pdb.Drive.SWIdB.ControlUnit.EndsWith("T"))
                                {
                                    productnameelement.CDATA = "I/O system IP20";
                                }
                                else
                                    if (pdb.Drive.SWIdB.ControlUnit.StartsWith("2180"))
                                    {
                                        productnameelement.CDATA = "EthernetCAN";
                                    }
                                    else
                                        if (pdb.Drive.SWIdB.ControlUnit.StartsWith("2181"))
                                        {
                                            productnameelement.CDATA = "ModemCAN";
                                        }
            }
            else if (pdb.IsModule && pdb.Drive.Module != null && !string.IsNullOrEmpty(pdb.Drive.Module.Type))
            {
                if (pdb.Drive.Module.Type.Trim().ToUpperInvariant().Equals("AIF"))
                {
                    productnameelement.CDATA = "AIF modules";
                }

                if (pdb.Drive.Module.Type.Trim().ToUpperInvariant().Equals("FIF"))
                {
                    productnameelement.CDATA = "FIF modules";
                }
            }

            productnameelement.RID = "ProductFamily";

            LXDLocalizedElement productInfoTextElement = new LXDLocalizedElement(identity, "ProductInfoText");
            productInfoTextElement.CDATA = "---";

            productInfoTextElement.RID = "ProductInfoText";

            LXDLocalizedElement productnelement = new LXDLocalizedElement(identity, "ProductName"); //fill with Name
            // CorrectProductName removes a trailing version marker such as V2.1 and collapses
            // repeated spaces, leaving the base name.
            productnelement.CDATA = CorrectProductName(pdb.Drive.Name.AsString); // The rest is contained in the version number...
            productnelement.RID = "ProductName";

            element = new LXDElement(identity, "ProductNumber");
            if (pdb.PDBHeader.Order != null)
            {
                element.CDATA = pdb.PDBHeader.Order.AsString;
            }
            else
            {
                element.CDATA = "---";
            }

            element = new LXDElement(identity, "ProductRevision");
            // ProductRevision uses VersionValidity when present and 1.0 otherwise.
            if (pdb.Drive.VersionValidity != null)
            {
                element.CDATA = pdb.Drive.VersionValidity.AsString;
            }
            else
            {
                element.CDATA = "1.0"; // PDB has no real product revision, so use default
            }

            // The software id comes from SWID_B for devices and from SWID_F for modules, and a
            // missing one throws ApplicationException. EncodedType joins control unit and memory
            // type, so 9300M and _ give 9300M_. Version pads the main and sub revision to two
            // digits, so 1 and 5 give 01.05.00.00.
            LXDLanrovelSoftwareIdentification swid = new LXDLanrovelSoftwareIdentification(identity);
            if (!pdb.IsModule)
            {
                if (pdb.Drive.SWIdB == null)
                {
                    throw new ApplicationException("Missing SWID_B entry in Segment Drive");
                }
                else
                {
                    swid.EncodedType = pdb.Drive.SWIdB.ControlUnit + pdb.Drive.SWIdB.MemoryType;
                    swid.Version = pdb.Drive.SWIdB.SWRevisionMain.PadLeft(2, '0') + "." + pdb.Drive.SWIdB.SWRevisionSub.PadLeft(2, '0') + ".00.00";
                    swid.AddProperty("DeviceVariant", pdb.Drive.SWIdB.DeviceVariant);
                }
            }
            else
            {
                if (pdb.Drive.SWIdF == null)
                {
                    throw new ApplicationException("Missing SWID_F entry in Segment Drive");
                }

                swid.EncodedType = pdb.Drive.SWIdF.ControlUnit + pdb.Drive.SWIdF.MemoryType;
                swid.Version = pdb.Drive.SWIdF.SWRevisionMain.PadLeft(2, '0') + "." + pdb.Drive.SWIdF.SWRevisionSub.PadLeft(2, '0') + ".00.00";
                swid.AddProperty("DeviceVariant", pdb.Drive.SWIdF.DeviceVariant);
            }
            // The SWID_E entry becomes a ProjectName property under the software identification
            // only when it is present.
            if (pdb.Drive.SWIdE != null)
            {
                LXDProperty projectName = new LXDProperty(swid);
                projectName.Name = "ProjectName";
                projectName.Value = pdb.Drive.SWIdE;
            }

            // SubClass is added only for devices, matching the identification service chosen in
            // ConvertAdapterUsing.
            if (!pdb.IsModule && pdb.Drive.SubClass != null)
            {
                swid.AddProperty("SubClass", pdb.Drive.SubClass.AsString);
            }
        }

        private void ConvertInverter(LXDElement lxdParent)
        {
            // Without SWID_B, for example in modules, no inverter element is written.
            if (pdb.Drive.SWIdB == null)
            {
                return;
            }

            // partitionName stays null for units outside 9300M, 82xx and 93CAI. It also stays null
            // for 9300M with a memory type other than _, V or H. In those cases no inverter
            // element is created.
            string partitionName = null;
            if (pdb.Drive.SWIdB.ControlUnit.StartsWith("9300M"))
            {
                if (pdb.Drive.SWIdB.MemoryType.Equals("_"))
                {
                    partitionName = "9300 Servo";
                }
                else
                    if (pdb.Drive.SWIdB.MemoryType.Equals("V") || pdb.Drive.SWIdB.MemoryType.Equals("H"))
                    {
                        partitionName = "9300 Vector";
                    }
            }
            else
                if (pdb.Drive.SWIdB.ControlUnit.StartsWith("82"))
                {
                    partitionName = "8200 Vector, 400V";
                }
                else
                    if (pdb.Drive.SWIdB.ControlUnit.StartsWith("93CAI"))
                    {
                        partitionName = "ECS, 400V";
                    }
            if (partitionName != null)
            {
                LXDInverter inverter = new LXDInverter(lxdParent);
                inverter.LanrovelMotorDataPartition = partitionName;
            }
        }

        private void ConvertHelp(LXDElement lxdParent)
        {
            if (pdb.Help == null)
            {
                return;
            }

            string filename = null;

            // Help entry 1 takes precedence over entry 0. Only the bare file name is stored, so a
            // path ending in help.hlp gives help. With neither entry, no help element is written.
            if (pdb.Help.HasEntry(1))
            {
                filename = pdb.Help.GetHelpEntry(1).AsString;
            }
            else
                if (pdb.Help.HasEntry(0))
                {
                    filename = pdb.Help.GetHelpEntry(0).AsString;
                }

            if (filename == null)
            {
                return;
            }

            LXDHelp help = new LXDHelp(lxdParent);
            help.Name = Path.GetFileNameWithoutExtension(filename);
        }

        // returns true if conversion is needed
        private static bool AttributesDifferFromTemplate(PDBSegment_Code code)
        {
            // We should only be called for PDB Code segments in PDB Params segments,
            // however, we have to deal with the PDB 2.0-entries in DefaultParamTypes segments
            if (code.ReferencedDefaultParamType == null)
            {
                // A code without a template always needs its own attributes.
                return true;
            }

            // Each check clears the flag when the code sets an attribute that the template lacks
            // or sets differently, compared case-insensitively. Once the flag is cleared, later
            // checks are skipped. The negated flag is returned, so the result is true when Access,
            // RSP_dependent or WriteAll deviates or ParamSet2 is present, and false otherwise. For
            // example, Access RW against template R returns true.
            bool differs = true;

            if (code.Access != null)
            {
                if (code.ReferencedDefaultParamType.Access == null
                    || code.Access.AsString.ToUpperInvariant().Equals(code.ReferencedDefaultParamType.Access.AsString.ToUpperInvariant()) == false)
                {
                    differs = false;
                }
            }

            if (differs)
            {
                if (code.RSPDependent != null)
                {
                    if (code.ReferencedDefaultParamType.RSPDependent == null
                        || code.RSPDependent.AsString.ToUpper().Equals(code.ReferencedDefaultParamType.RSPDependent.AsString.ToUpper()) == false)
                    {
                        differs = false;
                    }
                }
            }

            if (differs)
            {
                if (code.WriteAll != null)
                {
                    if (code.ReferencedDefaultParamType.WriteAll == null
                        || code.WriteAll.AsString.ToUpper().Equals(code.ReferencedDefaultParamType.WriteAll.AsString.ToUpper()) == false)
                    {
                        differs = false;
                    }
                }
            }

            // Any ParamSet2 entry, whatever its value, forces explicit attributes, since the
            // template comparison above does not look at it.
            if (code.ParamSet2 != null)
            {
                differs = false;
            }

            return !differs;
        }

        // the value candidate has to be corrected if its value range is
        // different from the caller data type
        private static double CheckDefaultValue(string dataType,
            double defaultValue,
            double loLimitValue,
            double hiLimitValue,
            SortedList<int, string> allowedSelectValues,
            PDBParameter pdbParameter,
            int correctedCodeNumber)
        {
            // String types come back unchanged. Numeric defaults are clamped into the limits;
            // callers pass double.MinValue or double.MaxValue for an absent limit so that side has
            // no effect. For example, limits 0 to 100 and default 150 give 100.
            if (dataType.ToUpper().Contains("STRING"))
            {
                return defaultValue;
            }

            // 1) check against loLimit and hiLimit
            if (defaultValue < loLimitValue)
            {
                defaultValue = loLimitValue;
            }

            if (defaultValue > hiLimitValue)
            {
                defaultValue = hiLimitValue;
            }

            // 2) check against ValueList
            if (allowedSelectValues.Count > 0)
            {
                // Convert.ToInt32 rounds halves to even before the key lookup. A value that is not
                // a key is replaced by the smallest key, so keys 0, 1, 2 and default 5 give 0.
                // This runs after clamping and can override a clamped value.
                Int32 valueToCheck = System.Convert.ToInt32(defaultValue);
                int lowestKeyValue = allowedSelectValues.Keys[0]; // first in a sorted list
                if (!allowedSelectValues.ContainsKey(valueToCheck))
                {
                    defaultValue = System.Convert.ToDouble(lowestKeyValue);
                }
            }
            return defaultValue;
        }

        // the value candidate has to be corrected if its value range is
        // different from the caller data type
        private static double CheckValueRangeAndCorrectDeviceValue(double candidate, string dataType)
        {
            // Clamps a device value into the range of its integer data type. Unknown names,
            // including the empty string and string types, leave the value unchanged. Callers
            // divide a limit by the display factor before the call and multiply after it. For
            // example, factor 0.1, UNSIGNED_8 and HiLimit 7000 give 70000, clamped to 255, so the
            // limit becomes 25.5.
            switch (dataType.ToUpperInvariant())
            {
                case "UNSIGNED_8":
                    if (candidate > 0xFF)
                    {
                        candidate = 0xFF;
                    }
                    if (candidate < 0)
                    {
                        candidate = 0;
                    }
                    break;

                case "UNSIGNED_16":
                    if (candidate > 0xFFFF)
                    {
                        candidate = 0xFFFF;
                    }

                    if (candidate < 0)
                    {
                        candidate = 0;
                    }
                    break;

                case "UNSIGNED_32":
                    if (candidate > 0xFFFFFFFF)
                    {
                        candidate = 0xFFFFFFFF;
                    }
                    if (candidate < 0)
                    {
                        candidate = 0;
                    }
                    break;

                case "UNSIGNED_64":
                    if (candidate > 0xFFFFFFFFFFFFFFFF)
                    {
                        candidate = 0xFFFFFFFFFFFFFFFF;
                    }
                    if (candidate < 0)
                    {
                        candidate = 0;
                    }
                    break;

                case "INTEGER_8":
                    if (candidate > sbyte.MaxValue)
                    {
                        candidate = sbyte.MaxValue;
                    }
                    if (candidate < sbyte.MinValue)
                    {
                        candidate = sbyte.MinValue;
                    }
                    break;

                case "INTEGER_16":
                    if (candidate > short.MaxValue)
                    {
                        candidate = short.MaxValue;
                    }
                    if (candidate < short.MinValue)
                    {
                        candidate = short.MinValue;
                    }
                    break;

                case "INTEGER_32":
                    if (candidate > int.MaxValue)
                    {
                        candidate = int.MaxValue;
                    }
                    if (candidate < int.MinValue)
                    {
                        candidate = int.MinValue;
                    }
                    break;

                case "INTEGER_64":
                    if (candidate > long.MaxValue)
                    {
                        candidate = long.MaxValue;
                    }
                    if (candidate < long.MinValue)
                    {
                        candidate = long.MinValue;
                    }
                    break;
            }
            return candidate;
        }

        /// <summary>
        /// Writes a code attributes element. Each flag comes from the parameter's own entry or from
        /// its template's, whichever GetOwnOrReferencedEntry returns. Flags without a matching
        /// entry keep the defaults set here: false for all of them except ParamSet2, which defaults
        /// to true.
        /// </summary>
        private static void ConvertAttributes(LXDElement lxdParent, PDBParameter pdbParameter)
        {
            LXDCodeAttributes codeAttributes = new LXDCodeAttributes(lxdParent);

            codeAttributes.AccessRead = false;

            PDBEntry e = pdbParameter.GetOwnOrReferencedEntry("Access");
            if (e != null)
            {
                // Read access needs an Access value starting with R. Write access needs one of the
                // six listed forms. So RWA gives read and write, RW gives read only, and a bare W
                // gives neither.
                if (e.AsString.ToUpper().StartsWith("R"))
                {
                    codeAttributes.AccessRead = true;
                }
            }

            codeAttributes.AccessWrite = false;

            if (e != null)
            {
                if (e.AsString.ToUpper().Equals("WA") || e.AsString.ToUpper().Equals("RWA") ||
                    e.AsString.ToUpper().Equals("WG") || e.AsString.ToUpper().Equals("RWG") ||
                    e.AsString.ToUpper().Equals("WP") || e.AsString.ToUpper().Equals("RWP"))
                {
                    codeAttributes.AccessWrite = true;
                }
            }

            codeAttributes.CinhDependend = false;
            e = pdbParameter.GetOwnOrReferencedEntry("RSP_dependent");
            // Only the exact string 1 sets CinhDependend, and only the exact string 0 for WriteAll
            // excludes the code from download; other values keep the defaults.
            if (e != null && e.AsString.Equals("1"))
            {
                codeAttributes.CinhDependend = true;
            }

            codeAttributes.PlcStopDependend = false;

            codeAttributes.ExcludeFromDownload = false;

            e = pdbParameter.GetOwnOrReferencedEntry("WriteAll");
            if (e != null && e.AsString.Equals("0"))
            {
                codeAttributes.ExcludeFromDownload = true;
            }

            codeAttributes.Invisible = false;

            codeAttributes.ParamSet2 = true;

            // ParamSet2 is read from the parameter itself, not through the template lookup, and
            // only the value 0 turns the flag off.
            if (pdbParameter.ParamSet2 != null)
            {
                if (pdbParameter.ParamSet2.AsString.Equals("0"))
                {
                    codeAttributes.ParamSet2 = false;
                }
            }
        }

        /// <summary>
        /// Writes one code element: number, localized name, template references and parameter type,
        /// then hands the value description to ConvertCodeElementsGroup. correctedCodeNumber
        /// already includes any parameter-set offset. additionalRIDFragment keeps ids of redefine
        /// and base-device-specific copies of a code apart from the plain ones.
        /// </summary>
        private void ConvertCode(LXDElement lxdParent, PDBSegment_Code code, int correctedCodeNumber, string additionalRIDFragment)
        {
            string ridString;

            LXDCode codeout = new LXDCode(lxdParent);
            codeout.Number = correctedCodeNumber;

            LXDLocalizedElement name = new LXDLocalizedElement(codeout, "Name");
            // Produces ids such as C12_N for a plain code or C12_N_Rdf inside a redefine; a
            // repeated id gets an x appended.
            ridString = MakeUniqueRIDStringFrom("C" + correctedCodeNumber.ToString() + "_N" + additionalRIDFragment);
            name.RID = ridString;

            // The name falls back from text 0 to the bare code name for arrays, then to text 1 for
            // other codes, and then to the bare code name. Arrays never take text 1 as their name,
            // because ConvertCodeElementsGroup uses it for array element 1.
            if (code.HasText(0))
            {
                name.CDATA = code.GetText(0);
            }
            else
                if (code.IsArray)
                {
                    name.CDATA = "C" + correctedCodeNumber.ToString();
                }
                else
                    if (code.HasText(1))
                    {
                        name.CDATA = code.GetText(1);
                    }
                    else
                    {
                        name.CDATA = "C" + correctedCodeNumber.ToString(); // no PDB name -> no LXD name -> mirror of pdb behaviour
                    }

            // A code can reference both a default param type and a select text group, which yields
            // two RefTemplate children.
            if (code.ReferencedDefaultParamType != null)
            {
                LXDRefTemplate templ = new LXDRefTemplate(codeout);
                templ.AddAttribute("Name", code.ReferencedDefaultParamType.IdName);
            }

            if (code.HasSelTxtRef)
            {
                LXDRefTemplate templ = new LXDRefTemplate(codeout);
                templ.AddAttribute("Name", code.SelTxtRef.AsString);
            }

            LXDParameterType parameterType = new LXDParameterType(codeout);
            parameterType.Value = "LinearValue";
            PDBParameterType pdbParameterType = PDBParameterType.LinearValue;

            // Precedence: any own or referenced select texts make an allowed value list.
            // Otherwise, bit texts or BitCoded 1 make a bit field, a DataType containing STRING
            // makes a string, and everything else stays a linear value.
            if (code.SelTxtCount > 0 || code.HasSelTxtRef)
            {
                pdbParameterType = PDBParameterType.AllowedValueList;
                parameterType.Value = "AllowedValueList";
            }
            else
                if (code.BitTxtCount > 0
                    || (code.BitCoded != null && code.BitCoded.AsString.Equals("1")))
                {
                    pdbParameterType = PDBParameterType.BitField;
                    parameterType.Value = "BitField";
                }
                else
                    if (code.GetOwnOrReferencedEntry("DataType").AsString.ToUpper().Contains("STRING"))
                    {
                        pdbParameterType = PDBParameterType.String;
                        parameterType.Value = "String";
                    }

            ConvertCodeElementsGroup(codeout, code, pdbParameterType, correctedCodeNumber, additionalRIDFragment);
        }

        /// <summary>
        /// Writes the value description, from data type through limits, select list, default, unit,
        /// bit texts and post change function to attributes and array elements, under a code or a
        /// code template. When the parameter is not a PDBSegment_Code, isCode stays false, and the
        /// default, unit, bit text and array sections are skipped.
        /// </summary>
        private void ConvertCodeElementsGroup(LXDElement lxdParent, PDBParameter pdbParameter, PDBParameterType pdbParameterType, int correctedCodeNumber, string additionalRIDFragment)
        {
            const string BASE_RID_ARRAY_ENTRY = "S";

            bool isCode = false;
            string ridString;

            PDBSegment_Code pdbCode = pdbParameter as PDBSegment_Code;
            if (pdbCode != null)
            {
                isCode = true;
            }

            string dataTypeOfCode = string.Empty;
            PDBEntry entry = pdbParameter.GetOwnOrReferencedEntry("DataType");

            if (entry != null)
            {
                // Maps the PDB type name by prefix after upper-casing, so Unsigned16 becomes
                // UNSIGNED_16. A name matching none leaves the empty string, which turns off range
                // clamping and string detection later in the method.
                if (entry.AsString.ToUpper().StartsWith("UNSIGNED8"))
                {
                    dataTypeOfCode = "UNSIGNED_8";
                }
                else
                    if (entry.AsString.ToUpper().StartsWith("UNSIGNED16"))
                    {
                        dataTypeOfCode = "UNSIGNED_16";
                    }
                    else
                        if (entry.AsString.ToUpper().StartsWith("UNSIGNED32"))
                        {
                            dataTypeOfCode = "UNSIGNED_32";
                        }
                        else
                            if (entry.AsString.ToUpper().StartsWith("INTEGER8"))
                            {
                                dataTypeOfCode = "INTEGER_8";
                            }
                            else
                                if (entry.AsString.ToUpper().StartsWith("INTEGER16"))
                                {
                                    dataTypeOfCode = "INTEGER_16";
                                }
                                else
                                    if (entry.AsString.ToUpper().StartsWith("INTEGER32"))
                                    {
                                        dataTypeOfCode = "INTEGER_32";
                                    }
                                    else
                                        if (entry.AsString.ToUpper().StartsWith("VISIBLE-STRING"))
                                        {
                                            dataTypeOfCode = "VISIBLE_STRING";
                                        }
                                        else
                                            if (entry.AsString.ToUpper().StartsWith("OCTET-STRING"))
                                            {
                                                dataTypeOfCode = "OCTET_STRING";
                                            }

                // A data type element is written only when the parameter's own DataType property
                // is set. ByteLength is parsed as an integer and reprinted, so 04 becomes 4, and
                // non-numeric text throws FormatException.
                if (pdbParameter.DataType != null)
                {
                    LXDDataType dataType = new LXDDataType(lxdParent);
                    PDBEntry dataTypeLen = pdbParameter.DataTypeLen;
                    if (dataTypeLen != null)
                    {
                        int dl = int.Parse(dataTypeLen.AsString);
                        dataType.ByteLength = dl.ToString();
                    }

                    dataType.Value = dataTypeOfCode;
                }
            }

            int displayFactorNum = 1;
            entry = pdbParameter.GetOwnOrReferencedEntry("DisplayFactorNum");
            if (entry != null)
            {
                displayFactorNum = int.Parse(entry.AsString);
            }

            int displayFactorDenom = 1;
            entry = pdbParameter.GetOwnOrReferencedEntry("DisplayFactorDenom");
            if (entry != null)
            {
                displayFactorDenom = int.Parse(entry.AsString);
            }

            // Scale between device value and displayed value. For example, numerator 1 and
            // denominator 10 give 0.1; without entries both default to 1, giving factor 1.
            double lxdConversionFactor = (double)displayFactorNum / displayFactorDenom;

            if (pdbParameterType == PDBParameterType.LinearValue || pdbParameterType == PDBParameterType.AllowedValueList)
            {
                // The factor element is written for linear and list types only, and only when the
                // parameter itself has a numerator or denominator property, even though the values
                // above may come from the template.
                if (pdbParameter.DisplayFactorNumerator != null || pdbParameter.DisplayFactorDenominator != null)
                {
                    LXDDisplayFactor display = new LXDDisplayFactor(lxdParent);
                    display.Numerator = displayFactorNum.ToString(LXD.NUMERICFORMATPROVIDER);
                    display.Denominator = displayFactorDenom.ToString(LXD.NUMERICFORMATPROVIDER);
                }
            }

            PDBEntry loLimitPDBEntry = pdbParameter.GetOwnOrReferencedEntry("LoLimit");
            double loLimit = 0.0;

            // the candidate has to be corrected if its value range is
            // different from the data type (calling a method)
            if (loLimitPDBEntry != null)
            {
                // CutUselessAfterCommaDigits handles both separators, so truncation runs before
                // commas are turned into dots for parsing. The parsed limit is then clamped in
                // device units and scaled back.
                loLimit = double.Parse(CutUselessAfterCommaDigits(pdbParameter, loLimitPDBEntry.AsString).Replace(",", "."), LXD.NUMERICFORMATPROVIDER);
                loLimit = CheckValueRangeAndCorrectDeviceValue(loLimit / lxdConversionFactor, dataTypeOfCode) * lxdConversionFactor;
            }

            PDBEntry hiLimitPDBEntry = pdbParameter.GetOwnOrReferencedEntry("HiLimit");
            double hiLimit = 0.0;

            // the candidate has to be corrected if its value range is
            // different from the data type (calling a method)
            if (hiLimitPDBEntry != null)
            {
                hiLimit = double.Parse(CutUselessAfterCommaDigits(pdbParameter, hiLimitPDBEntry.AsString).Replace(",", "."), LXD.NUMERICFORMATPROVIDER);
                hiLimit = CheckValueRangeAndCorrectDeviceValue(hiLimit / lxdConversionFactor, dataTypeOfCode) * lxdConversionFactor;
            }

            // The step applies to linear values only. AfterCommaMax n gives 10 to the power -n, a
            // Step entry gives its own value, and the smaller one wins: AfterCommaMax 2 with Step
            // 0.5 gives 0.01. With neither entry, both candidates are 1, so the step is 1.
            double step = 0.0;
            if (pdbParameterType == PDBParameterType.LinearValue)
            {
                double afterCommaMaxValueConcrete = 1.0;
                double stepValueConcrete;

                // We must calculate the parameter step size from AfterCommaMax or Step
                if (pdbParameter.AfterCommaMax != null)
                {
                    string afterCommaMax = pdbParameter.AfterCommaMax.AsString.Replace(",", ".");
                    afterCommaMaxValueConcrete = 1.0 / Math.Pow(10.0, int.Parse(afterCommaMax, LXD.CiEnUs));
                }

                stepValueConcrete = 1.0;
                if (pdbParameter.Step != null)
                {
                    stepValueConcrete = double.Parse(pdbParameter.Step.AsString.Replace(",", "."), LXD.CiEnUs);
                }

                // If a conversion factor is used then the smaller of the two calculated values is the one for .lxd
                step = Math.Min(afterCommaMaxValueConcrete, stepValueConcrete);
            }

            // A linear value has a positive step unless Step is zero or negative. So linear codes
            // without select texts or bit coding get a limits element even when LoLimit and
            // HiLimit are missing, and a missing limit is then written as 0.
            if ((loLimitPDBEntry != null) || (hiLimitPDBEntry != null) || (step > 0.0))
            {
                if (pdbParameter.SelTxtRef == null && pdbParameter.SelTxtCount == 0)
                {
                    if (pdbParameter.BitCoded == null
                        || pdbParameter.BitCoded.AsString.Equals("0"))
                    {
                        LXDLimits limits = new LXDLimits(lxdParent);

                        limits.LowLimit = GetStringRepresentationOfValue(loLimit, step);
                        limits.HighLimit = GetStringRepresentationOfValue(hiLimit, step);

                        if (step > 0.0)
                        {
                            limits.Step = step.ToString(LXD.NUMERICFORMATPROVIDER);
                        }
                    }
                }
            }

            // Keys of the select texts, used to validate defaults. SortedList keeps them
            // ascending, so CheckDefaultValue can take the first key as the smallest.
            SortedList<int, string> allowedValuesUnconverted = new SortedList<int, string>();

            // Own select texts are written as a list and fed into the key set. A code that only
            // references a text group contributes that group's keys without writing a list here,
            // since ConvertSelTxtGroup already wrote the list into the referenced template.
            if (pdbParameter.SelTxtCount > 0)
            {
                LXDSelectList selectlist = new LXDSelectList(lxdParent);

                for (int a = 0; a < pdbParameter.SelTxtCount; a++)
                {
                    int value = pdbParameter.GetSelTxtKey(a);

                    // Produces ids such as C12_V_3 for key 3, followed by any fragment.
                    ridString = MakeUniqueRIDStringFrom("C" + correctedCodeNumber.ToString() + "_V_" + pdbParameter.GetSelTxtKey(a).ToString() + additionalRIDFragment);

                    LXDSelectText stext = new LXDSelectText(selectlist);
                    stext.RID = ridString;
                    stext.Value = value.ToString();
                    stext.CDATA = pdbParameter.GetSelTxtByIndex(a);

                    // On a duplicate key, the later text replaces the earlier one instead of
                    // making SortedList.Add throw.
                    if (allowedValuesUnconverted.ContainsKey(value))
                    {
                        allowedValuesUnconverted.Remove(value);
                    }
                    allowedValuesUnconverted.Add(value, pdbParameter.GetSelTxtByIndex(a));
                }
            }
            else
                if (isCode
                    && pdbCode.HasSelTxtRef
                    && pdbCode.ReferencedSelTxtGroup != null
                    && pdbCode.ReferencedSelTxtGroup.SelTxtCount > 0)
                {
                    for (int a = 0; a < pdbCode.ReferencedSelTxtGroup.SelTxtCount; a++)
                    {
                        int value = pdbCode.ReferencedSelTxtGroup.GetSelTxtKey(a);
                        if (allowedValuesUnconverted.ContainsKey(value))
                        {
                            allowedValuesUnconverted.Remove(value);
                        }
                        allowedValuesUnconverted.Add(value, pdbCode.ReferencedSelTxtGroup.GetSelTxtByIndex(a));
                    }
                }

            // Defaults are written only for non-array, non-string codes. The own value 0 wins over
            // the template's value 0. Blank or whitespace values count as missing, and when
            // neither exists an ApplicationException names the code. ReferencedDefaultParamType is
            // dereferenced whenever the own value is missing.
            if (isCode && !pdbCode.IsArray && !dataTypeOfCode.ToUpper().Contains("STRING"))
            {
                string defaultValue = null;

                if (pdbCode.HasValue(0) && !pdbCode.GetValue(0).Trim().Equals(""))
                {
                    defaultValue = pdbCode.GetValue(0);
                }
                else
                    if (pdbCode.ReferencedDefaultParamType.HasValue(0) && !pdbCode.ReferencedDefaultParamType.GetValue(0).Trim().Equals(""))
                    {
                        defaultValue = pdbCode.ReferencedDefaultParamType.GetValue(0);
                    }
                    else
                    {
                        throw new ApplicationException("No valid DefaultValue found for Code " + correctedCodeNumber.ToString());
                    }

                // Truncation comes before parsing, so AfterCommaMax 1 and a default of 2,75 give
                // 2.7, not a rounded 2.8.
                defaultValue = CutUselessAfterCommaDigits(pdbParameter, defaultValue.Replace(",", "."));

                double convertedDefaultValue = double.Parse(defaultValue, LXD.NUMERICFORMATPROVIDER);
                // the value has to be corrected if its value range is
                // different from the caller data type (calling a method)
                convertedDefaultValue = CheckDefaultValue(dataTypeOfCode, convertedDefaultValue, loLimitPDBEntry != null ? loLimit : double.MinValue, hiLimitPDBEntry != null ? hiLimit : double.MaxValue, allowedValuesUnconverted, pdbCode, correctedCodeNumber);

                LXDElement defaultElement = new LXDElement(lxdParent, "Default");

                // GetStringRepresentationOfValue pads to the decimals of the step, so 3 with step
                // 0.01 is written as 3.00.
                defaultElement.AddAttribute("Value", GetStringRepresentationOfValue(convertedDefaultValue, step));
            }

            if (isCode)
            {
                entry = pdbParameter.GetOwnOrReferencedEntry("Unit");
                if (entry != null)
                {
                    LXDLocalizedElement unit = new LXDLocalizedElement(lxdParent, "Unit");
                    // Produces ids such as C12_U; units are written only for codes, never for
                    // templates.
                    ridString = MakeUniqueRIDStringFrom("C" + correctedCodeNumber.ToString() + "_U" + additionalRIDFragment);
                    unit.RID = ridString;
                    unit.CDATA = entry.AsString;
                }
            }

            if (isCode && pdbParameter.BitTxtCount > 0)
            {
                LXDBitTextList bitlist = new LXDBitTextList(lxdParent);

                for (int a = 0; a < pdbParameter.BitTxtCount; a++)
                {
                    // Produces ids such as C12_B_3 for bit 3. byte.Parse throws OverflowException
                    // for a bit key above 255.
                    ridString = MakeUniqueRIDStringFrom("C" + correctedCodeNumber.ToString() + "_B_" + pdbParameter.GetBitTxtKey(a).ToString() + additionalRIDFragment);

                    LXDBitText bitt = new LXDBitText(bitlist);
                    bitt.RID = ridString;
                    bitt.BitPos = byte.Parse(pdbParameter.GetBitTxtKey(a).ToString());
                    bitt.CDATA = pdbParameter.GetBitTxtByIndex(a);
                }
            }

            if (pdbParameter.PostChangeFunction != null)
            {
                // Only the pair-of-numbers form is converted, with the first number as Lib and the
                // second as Call. Any other entry kind writes nothing.
                if (pdbParameter.PostChangeFunction is PDBPairOfNumbers)
                {
                    PDBPairOfNumbers pdbPairOfNumbers = pdbParameter.PostChangeFunction as PDBPairOfNumbers;
                    LXDPostChangeFunction postChangeFunction = new LXDPostChangeFunction(lxdParent);
                    postChangeFunction.Lib = pdbPairOfNumbers.FirstNumber.ToString();
                    postChangeFunction.Call = pdbPairOfNumbers.SecondNumber.ToString();
                }
            }

            // convert attributes if they differ from template or if parameter is no code
            if (isCode == false || AttributesDifferFromTemplate(pdbCode))
            {
                // Templates always get attributes. Codes get them only when
                // AttributesDifferFromTemplate reports a deviation or there is no template.
                ConvertAttributes(lxdParent, pdbParameter);
            }

            if (isCode && pdbCode.IsArray)
            {
                LXDSubCodeArray lxdArray = new LXDSubCodeArray(lxdParent);

                // Array elements are numbered from 1 to ArrayElementCount. Each default falls back
                // from the own value at that index to the template value at that index, then to
                // the own value 0 and the template value 0. With none, an ApplicationException
                // names the code and index.
                int count = int.Parse(pdbCode.ArrayElementCount.AsString);
                lxdArray.Count = count;

                for (int index = 1; index <= count; index++)
                {
                    ridString = MakeUniqueRIDStringFrom("C" + correctedCodeNumber.ToString() + "_" + BASE_RID_ARRAY_ENTRY + "_" + index.ToString() + additionalRIDFragment);

                    string arrayDefaultValue = null;

                    if (pdbCode.HasValue(index) && !pdbCode.GetValue(index).Trim().Equals(""))
                    {
                        arrayDefaultValue = pdbCode.GetValue(index);
                    }
                    else
                        if (pdbCode.ReferencedDefaultParamType.HasValue(index) && !pdbCode.ReferencedDefaultParamType.GetValue(index).Trim().Equals(""))
                        {
                            arrayDefaultValue = pdbCode.ReferencedDefaultParamType.GetValue(index);
                        }
                        else
                            if (pdbCode.HasValue(0) && !pdbCode.GetValue(0).Trim().Equals(""))
                            {
                                arrayDefaultValue = pdbCode.GetValue(0);
                            }
                            else
                                if (pdbCode.ReferencedDefaultParamType.HasValue(0) && !pdbCode.ReferencedDefaultParamType.GetValue(0).Trim().Equals(""))
                                {
                                    arrayDefaultValue = pdbCode.ReferencedDefaultParamType.GetValue(0);
                                }
                                else
                                {
                                    throw new ApplicationException("No valid DefaultValue found for Code " + correctedCodeNumber.ToString() + " : " + index.ToString());
                                }

                    arrayDefaultValue = CutUselessAfterCommaDigits(pdbParameter, arrayDefaultValue.Replace(",", "."));

                    double convertedArrayDefaultValue = double.Parse(arrayDefaultValue, LXD.CiEnUs);
                    // candidate has to be checked against its value range
                    convertedArrayDefaultValue = CheckDefaultValue(dataTypeOfCode, convertedArrayDefaultValue, loLimitPDBEntry != null ? loLimit : double.MinValue, hiLimitPDBEntry != null ? hiLimit : double.MaxValue, allowedValuesUnconverted, pdbCode, correctedCodeNumber);

                    string arrayText;

                    // Text fallback: the element's own text, then the generic text 0. If neither
                    // exists, the array is cut short. For example, a count of 5 with texts only at
                    // indices 1 and 2 and no text 0 stops at index 3, leaving Count 2.
                    if (pdbParameter.HasText(index))
                    {
                        // we have a specific text for this element index
                        arrayText = pdbParameter.GetText(index);
                    }
                    else
                        if (pdbParameter.HasText(0))
                        {
                            // we have no specific text for this element index, but we have a generic text (= element #0)
                            arrayText = pdbParameter.GetText(0);
                        }
                        else
                        {
                            // As of "Incomplete LXD Specification" #7.2.2.1 SubCodes/SubCode an array with count=0 is valid.
                            lxdArray.Count = index - 1;
                            // Returning ends the whole method, not just the loop. Any step placed
                            // after the array block would therefore be skipped for such arrays.
                            return;
                        }

                    LXDSingleArraySubCode lxdArrayElement = new LXDSingleArraySubCode(lxdArray);
                    lxdArrayElement.RID = ridString;
                    lxdArrayElement.Number = index;
                    lxdArrayElement.DefaultValue = GetStringRepresentationOfValue(convertedArrayDefaultValue, step);
                    lxdArrayElement.CDATA = arrayText;
                }
            }
        }

        /// <summary>
        /// Without Params codes nothing is written, not even templates. Templates are written
        /// before the parameter-set check, so a PDB reporting zero parameter sets gets templates
        /// but no codes.
        /// </summary>
        private void ConvertCodeList(LXDElement lxdParent)
        {
            //Getting all codes
            if (pdb.Params == null || pdb.Params.ChildSegmentCount == 0)
            {
                return;
            }

            // generate codelist as container for templates and codes
            // as far as template names are unique inside PDB we can place them
            // in one container as in LXD
            LXDCodeList codeList = new LXDCodeList(lxdParent);

            //templates are generated once
            ConvertCodeTemplates(codeList);

            // possible parameter sets: 1, 2, 4
            if (parameterSetCount == 0)
            {
                return;
            }

            // we have multiple parametersets
            for (int i = 1; i <= parameterSetCount; i++)
            {
                // Set 1 keeps the code numbers. Each further set adds another 2000, so with four
                // sets code 12 appears as 12, 2012, 4012 and 6012.
                int valueForCodeCountDifference = (i - 1) * 2000;

                for (int index = 0; index < pdb.Params.ChildSegmentCount; index++)
                {
                    // Direct cast: every child of Params must be a code segment, or
                    // InvalidCastException stops the conversion.
                    PDBSegment_Code pdbargetcode = (PDBSegment_Code)pdb.Params.GetChildSegmentByIndex(index);

                    // A code whose ParamSet2 is 0 appears only in set 1. A missing ParamSet2 or
                    // any other value repeats the code in every set.
                    if ((i <= 1) || (pdbargetcode.ParamSet2 == null) || (pdbargetcode.ParamSet2.AsString.ToUpper().Equals("0") == false))
                    {
                        // No id fragment is needed here, because the offset numbers already make
                        // the ids of each set differ, for example C12_N and C2012_N.
                        ConvertCode(codeList, pdbargetcode, valueForCodeCountDifference + pdbargetcode.Code, "");
                    }
                }
            }
        }

        private void ConvertCodeTemplates(LXDElement lxdParent)
        {
            // Select text groups and default param types are written as templates into the same
            // code list, since their names are unique within the PDB. With both sections missing
            // or empty, nothing is written.
            if ((pdb.SelTxtGroups == null || pdb.SelTxtGroups.ChildSegmentCount <= 0)
                &&
                (pdb.DefaultParamTypes == null || pdb.DefaultParamTypes.ChildSegmentCount <= 0))
            {
                return;
            }

            int count = 0;

            if (pdb.SelTxtGroups != null && pdb.SelTxtGroups.ChildSegmentCount > 0)
            {
                // Make codetemplates
                for (int txtGroupIndex = 0; txtGroupIndex < pdb.SelTxtGroups.ChildSegmentCount; txtGroupIndex++)
                {
                    PDBSegment_TxtGroup pdbtxtgrp = pdb.SelTxtGroups.GetChildSegmentByIndex(txtGroupIndex) as PDBSegment_TxtGroup;
                    // Each select text group is counted, so a non-empty group section alone is
                    // enough to avoid the exception below.
                    ConvertSelTxtGroup(lxdParent, pdbtxtgrp);
                    count++;
                }
            }

            if (pdb.DefaultParamTypes != null && pdb.DefaultParamTypes.ChildSegmentCount > 0)
            {
                for (int m = 0; m < pdb.DefaultParamTypes.ChildSegmentCount; m++)
                {
                    PDBSegment_ParamType p_paramtype = pdb.DefaultParamTypes.GetChildSegmentByIndex(m) as PDBSegment_ParamType;
                    if (p_paramtype != null)
                    {
                        LXDCodeTemplate tempclass = new LXDCodeTemplate(lxdParent);
                        tempclass.Name = p_paramtype.IdName;
                        PDBParameterType pdbParameterType = PDBParameterType.LinearValue;
                        // A template is typed only as linear or string. Select lists for templates
                        // come only from ConvertSelTxtGroup, never from this type choice.
                        if (p_paramtype.DataType.AsString.ToUpper().Contains("STRING"))
                        {
                            pdbParameterType = PDBParameterType.String;
                        }

                        ConvertCodeElementsGroup(tempclass, p_paramtype, pdbParameterType, 0, "");

                        count++;
                    }
                }
            }

            if (count == 0)
            {
                // Reached only when select text groups are absent or empty and no child of
                // DefaultParamTypes is a PDBSegment_ParamType.
                throw new ApplicationException("Could not convert templates");
            }
        }

        private void ConvertSelTxtGroup(LXDElement lxdParent, PDBSegment_TxtGroup txtGroup)
        {
            // Creates one template per select text group, named by its IdName, which codes
            // reference through SelTxtRef. Value ids take the form name_V_key, made unique across
            // the run.
            LXDCodeTemplate tempclass = new LXDCodeTemplate(lxdParent);
            tempclass.Name = txtGroup.IdName;

            LXDSelectList selectlist = new LXDSelectList(tempclass);

            for (int i = 0; i < txtGroup.SelTxtCount; i++)
            {
                int value = txtGroup.GetSelTxtKey(i);
                string ridString = MakeUniqueRIDStringFrom(txtGroup.IdName + "_V_" + txtGroup.GetSelTxtKey(i).ToString());

                LXDSelectText stext = new LXDSelectText(selectlist);
                stext.RID = ridString;
                stext.Value = value.ToString();
                stext.CDATA = txtGroup.GetSelTxtByIndex(i);
            }
        }

        // returns the valueToCheck datum with the digits after the separator
        // cut off to AfterCommaMax
        private static string CutUselessAfterCommaDigits(PDBParameter pdbParameter, string valueToCheck)
        {
            // Digits are cut, not rounded. With AfterCommaMax 2, the value 12.3456 becomes 12.34,
            // and with 0 it becomes 12. A dot is tried first and a comma only when there is no
            // dot. Values with no separator, or with more than one of the same kind, are returned
            // unchanged.
            string cleanedString = valueToCheck;

            if (pdbParameter.AfterCommaMax != null)
            {
                int afterCommaMax = int.Parse(pdbParameter.AfterCommaMax.AsString);

                bool separatorIsDot = true;

                string[] parts = valueToCheck.Split(new char[] { '.' });

                if (parts.Length < 2)
                {
                    parts = valueToCheck.Split(new char[] { ',' });
                    separatorIsDot = false;
                }

                if (parts.Length == 2)
                {
                    if (parts[1].Length > afterCommaMax)
                    {
                        cleanedString = parts[0];
                        if (afterCommaMax > 0)
                        {
                            if (separatorIsDot)
                            {
                                cleanedString += "." + parts[1].Substring(0, afterCommaMax);
                            }
                            else
                            {
                                cleanedString += "," + parts[1].Substring(0, afterCommaMax);
                            }
                        }
                    }
                }
            }
            return cleanedString;
        }

        private static string GetStringRepresentationOfValue(double numericValue, double stepValue)
        {
            // Only steps exactly equal to 0.1 through 0.00001 get fixed decimals; step 0.01 and
            // value 5 give 5.00. Any other step, such as 1 or 0.5, uses the default formatting, so
            // 5 stays 5. LXD.NUMERICFORMATPROVIDER fixes the decimal separator independent of the
            // machine culture.
            string valueAsStringWithCommaDigits = numericValue.ToString(LXD.NUMERICFORMATPROVIDER);

            if (stepValue == 0.1)
            {
                valueAsStringWithCommaDigits = numericValue.ToString("#0.0", LXD.NUMERICFORMATPROVIDER);
            }
            else
                if (stepValue == 0.01)
                {
                    valueAsStringWithCommaDigits = numericValue.ToString("#0.00", LXD.NUMERICFORMATPROVIDER);
                }
                else
                    if (stepValue == 0.001)
                    {
                        valueAsStringWithCommaDigits = numericValue.ToString("#0.000", LXD.NUMERICFORMATPROVIDER);
                    }
                    else
                        if (stepValue == 0.0001)
                        {
                            valueAsStringWithCommaDigits = numericValue.ToString("#0.0000", LXD.NUMERICFORMATPROVIDER);
                        }
                        else
                            if (stepValue == 0.00001)
                            {
                                valueAsStringWithCommaDigits = numericValue.ToString("#0.00000", LXD.NUMERICFORMATPROVIDER);
                            }

            return valueAsStringWithCommaDigits;
        }

        private void ConvertWriteFirst(LXDElement lxdParent)
        {
            if (pdb.WriteFirst == null)
            {
                return;
            }

            // Writes code references in PDB order, code number first and subcode second. Entries
            // that are not number pairs are skipped.
            LXDWriteFirst wf = new LXDWriteFirst(lxdParent);

            for (int a = 0; a < pdb.WriteFirst.EntryCount; a++)
            {
                PDBPairOfNumbers par = pdb.WriteFirst.GetEntryByIndex(a) as PDBPairOfNumbers;

                if (par != null)
                {
                    LXDCodeRef lref = new LXDCodeRef(wf);
                    // The numbers are converted to text and parsed back into integers for the code
                    // reference.
                    lref.Number = int.Parse(par.FirstNumber.ToString());
                    lref.SubCode = int.Parse(par.SecondNumber.ToString());
                }
            }
        }

        private void ConvertMenu(LXDElement lxdParent)
        {
            if (pdb.Menue == null)
            {
                return;
            }

            // Reset per menu conversion, so each menu counts its converted submenus from zero.
            menueRIDCounter = 0;

            LXDMenu menu = new LXDMenu(lxdParent);

            ConvertPDBMenue(menu, pdb.Menue, null, "");

            if (menu.ChildCount == 0)
            {
                // The empty menu is removed so that no menu element without children remains.
                lxdParent.RemoveChild(menu); //Caused by System Bars with no Parameters.
            }
        }

        /// <summary>
        /// Walks one menu level and recurses into submenus. Each converted item gets index 100, 200
        /// and so on within its level, and skipped items do not use up an index. Top-level ids look
        /// like M100, and a child's id appends its own index to the parent's, so the first child of
        /// M200 is M200100.
        /// </summary>
        private void ConvertPDBMenue(LXDElement lxdParent, PDBSegment_Menue pdbormenu, string parentRID, string additionalRIDFragment)
        {
            const string BASE_RID_SUB_MENU = "M";
            int currentindex = 100;

            for (int m = 0; m < pdbormenu.ChildSegmentCount; m++)
            {
                PDBSegment_MenueItem pdbitem = pdbormenu.GetChildSegmentByIndex(m) as PDBSegment_MenueItem;

                if (pdbitem != null
                    && !pdbitem.Name.StartsWith("-----"))
                {
                    // Items with none of parameter references, All, a submenu or a range produce
                    // no submenu. Items whose name starts with ----- are skipped earlier.
                    if (pdbitem.HasParameterReferences || pdbitem.All || pdbitem.HasSubMenue || pdbitem.Range != null)
                    {
                        LXDSubMenu submenu = new LXDSubMenu(lxdParent);
                        submenu.Index = currentindex;

                        LXDLocalizedElement statictxt = new LXDLocalizedElement(submenu, "Name");

                        string remainingRID;
                        if (parentRID == null)
                        {
                            remainingRID = MakeUniqueRIDStringFrom(BASE_RID_SUB_MENU + currentindex.ToString() + additionalRIDFragment);
                        }
                        else
                        {
                            remainingRID = MakeUniqueRIDStringFrom(parentRID + currentindex.ToString() + additionalRIDFragment);
                        }

                        currentindex += 100;

                        statictxt.RID = remainingRID;

                        statictxt.CDATA = pdbitem.Name;
                        menueRIDCounter++;

                        // Precedence: parameter references win over All, All over Range, and Range
                        // over a nested menu. So an item with references and a nested menu never
                        // has its nested menu converted.
                        if (pdbitem.HasParameterReferences)
                        {
                            // iterate over all entries of the sub menu segment (in this context: parameter references)
                            for (int b = 0; b < pdbitem.EntryCount; b++)
                            {
                                PDBEntry pdbitementry = pdbitem.GetEntryByIndex(b);
                                // A pair of numbers becomes a code reference with code and
                                // subcode. A hex-string pair becomes an object reference whose
                                // index is the hex value read as a decimal number.
                                if (pdbitementry is PDBPairOfNumbers)
                                {
                                    PDBPairOfNumbers pdbpnmelem = pdbitementry as PDBPairOfNumbers;
                                    LXDCodeRef referenceCode = new LXDCodeRef(submenu);
                                    referenceCode.Number = pdbpnmelem.FirstNumber;
                                    referenceCode.SubCode = pdbpnmelem.SecondNumber;
                                }

                                if (pdbitementry is PDBHexStringNumberPair)
                                {
                                    PDBHexStringNumberPair pdbhsnmpair = pdbitementry as PDBHexStringNumberPair;
                                    LXDObjectRef oref = new LXDObjectRef(submenu);
                                    oref.Index = pdbhsnmpair.DecimalValueOfHexString;
                                    oref.SubIndex = System.Convert.ToInt32(pdbhsnmpair.Number);
                                }
                            }
                        }
                        else
                            if (pdbitem.All)
                            {
                                // Extremely important: We are working heure with PDB input data and so CodeRanges.
                                // The playload data (codes) have to be generated seperatly
                                LXDCodeRange range = new LXDCodeRange(submenu);

                                // Codes all codes.
                                range.MinCodeNumber = 0;
                                // All is expressed as the code range 0 to 99999 instead of listing
                                // codes; the codes themselves are written separately by
                                // ConvertCodeList.
                                range.MaxCodeNumber = 99999;
                            }
                            else
                                if (pdbitem.Range != null)
                                {
                                    // Extremely important: We are working heure with PDB input data and so CodeRanges.
                                    // The playload data (codes) have to be generated seperatly
                                    LXDCodeRange range = new LXDCodeRange(submenu);

                                    range.MinCodeNumber = pdbitem.Range.FirstNumber;
                                    range.MaxCodeNumber = pdbitem.Range.SecondNumber;
                                }
                                else
                                    if (pdbitem.HasSubMenue)
                                    {
                                        // Passing remainingRID as prefix makes nested ids extend
                                        // the parent's id.
                                        ConvertPDBMenue(submenu, pdbitem.Menue, remainingRID, additionalRIDFragment);
                                    }
                    }
                }
            }
        }

        private static string CorrectStringForMenuSN(string inputString)
        {
            // Turns a menu text into a system name by mapping separators and brackets to
            // underscores and transliterating German letters. For example, Motor data (1) becomes
            // Motor_data__1_, and Größe becomes Groesse. Characters not listed pass through
            // unchanged.
            string w = inputString;

            w = w.Replace(" ", "_");
            w = w.Replace(".", "_");
            w = w.Replace(";", "_");
            w = w.Replace(":", "_");
            w = w.Replace("-", "_");
            w = w.Replace("=", "_");
            w = w.Replace("/", "_");
            w = w.Replace(@"\", "_");
            w = w.Replace("(", "_");
            w = w.Replace(")", "_");

            w = w.Replace("ß", "ss");
            w = w.Replace("ä", "ae").Replace("ö", "oe").Replace("ü", "ue");
            w = w.Replace("Ä", "Ae").Replace("Ö", "Oe").Replace("Ü", "Ue");

            return w;
        }

        /// <summary>
        /// Assigns system names to a finished menu tree, recursing through
        /// CreateSystemNameForSingleSubMenu. A null menu is ignored. Convert does not run this
        /// step, so callers apply it to a menu themselves.
        /// </summary>
        public static void CreateSystemNamesForSubMenues(LXDMenu lxdMenu)
        {
            if (lxdMenu == null)
            {
                return;
            }

            foreach (LXDSubMenu submenu in lxdMenu.SubMenus)
            {
                CreateSystemNameForSingleSubMenu(submenu);
            }
        }

        private static void CreateSystemNameForSingleSubMenu(LXDSubMenu lxdSubMenu)
        {
            // The system name is always derived from the en-US text, so it does not depend on the
            // PDB's language.
            lxdSubMenu.SystemName = CorrectStringForMenuSN(lxdSubMenu.NameElement.GetLocalizedCDATA(LXD.CiEnUs));

            foreach (LXDSubMenu submenu in lxdSubMenu.SubMenus)
            {
                CreateSystemNameForSingleSubMenu(submenu);
            }
        }

        /// <summary>
        /// Writes one code monitor per monitor position whose code entry is all digits. Missing Min
        /// or Max values fall back to the code's LoLimit or HiLimit from the Params section.
        /// </summary>
        private void ConvertMonitorWindowsConfiguration(LXDElement lxdParent)
        {
            if (pdb.MonitorData == null)
            {
                return;
            }

            LXDMonitorWindowsConfiguration monitorWindowsConfiguration = new LXDMonitorWindowsConfiguration(lxdParent);

            for (int index = 0; index < pdb.MonitorData.ChildSegmentCount; index++)
            {
                PDBSegment_MonitorPos pdbMonitorPos = pdb.MonitorData.GetChildSegmentByIndex(index) as PDBSegment_MonitorPos;

                if (pdbMonitorPos != null)
                {
                    // the pdb may be corrupted
                    // entry "ParDispPos" is not always a code, sometimes it is a string
                    bool isOnlyDigit = true;
                    // An empty code string passes this test, and int.Parse then throws
                    // FormatException. Non-digit entries skip the position entirely.
                    for (int i = 0; i < pdbMonitorPos.Code.AsString.Length; i++)
                    {
                        if (char.IsDigit(pdbMonitorPos.Code.AsString[i]) == false)
                        {
                            isOnlyDigit = false;
                            break;
                        }
                    }

                    if (isOnlyDigit)
                    {
                        LXDCodeMonitor svConfig = new LXDCodeMonitor(monitorWindowsConfiguration);
                        svConfig.Number = int.Parse(pdbMonitorPos.Code.AsString);

                        // The code segment is needed only for the limit fallbacks below. Without
                        // Min or Max and without a matching code, dereferencing it throws.
                        PDBSegment_Code pdbcode = pdb.Params.GetCodeSegmentByCodeNumber(svConfig.Number);

                        // pdb subcode is always 0
                        svConfig.SubCode = int.Parse(pdbMonitorPos.SubCode.AsString);

                        if (pdbMonitorPos.Min != null)
                        {
                            // These use the same number format as the limit parsing above.
                            svConfig.LowerLimit = double.Parse(pdbMonitorPos.Min.AsString.Replace(",", "."), LXD.NUMERICFORMATPROVIDER);
                        }
                        else
                        {
                            svConfig.LowerLimit = double.Parse(pdbcode.GetOwnOrReferencedEntry("LoLimit").AsString.Replace(",", "."), LXD.NUMERICFORMATPROVIDER);
                        }

                        if (pdbMonitorPos.Max != null)
                        {
                            svConfig.UpperLimit = double.Parse(pdbMonitorPos.Max.AsString.Replace(",", "."), LXD.NUMERICFORMATPROVIDER);
                        }
                        else
                        {
                            svConfig.UpperLimit = double.Parse(pdbcode.GetOwnOrReferencedEntry("HiLimit").AsString.Replace(",", "."), LXD.NUMERICFORMATPROVIDER);
                        }

                        // The time base is fixed at 20 for every monitor and is not read from the
                        // PDB.
                        svConfig.TimeBase = 20;

                        // Make decision for instrument type
                        switch (pdbMonitorPos.DisplayType.AsString.ToUpper())
                        {
                            case "METER":
                                svConfig.InstrumentType = "pointer";
                                break;

                            case "BAR":
                                svConfig.InstrumentType = "bargraph";
                                break;

                            case "HISTOGRAMM":
                                svConfig.InstrumentType = "log";
                                break;

                            case "STANDARD":
                                svConfig.InstrumentType = "text";
                                break;
                        }

                        // Make decision for display type
                        switch (pdbMonitorPos.DisplayData.AsString.ToUpper())
                        {
                            // AVERAGE and LAST both map to actual, so the two PDB settings cannot
                            // be told apart in the output.
                            case "AVERAGE":
                                svConfig.DisplayType = "actual";
                                break;

                            case "MIN":
                                svConfig.DisplayType = "min";
                                break;

                            case "MAX":
                                svConfig.DisplayType = "max";
                                break;

                            case "LAST":
                                svConfig.DisplayType = "actual";
                                break;
                        }
                    }
                }
            }
        }

        private void ConvertSlotList(LXDElement lxdParent)
        {
            // Created up front and removed again when no AIF or FIF slot was found, so the device
            // never keeps an empty slot list.
            LXDSlotList lxdSlotList = new LXDSlotList(lxdParent);

            int counter = 0;

            if (pdb.Slots != null)
            {
                for (int index = 0; index < pdb.Slots.ChildSegmentCount; index++)
                {
                    // Direct cast: every child of Slots must be a single-slot segment, or
                    // InvalidCastException stops the conversion.
                    PDBSegment_SingleSlot pdbssSS = (PDBSegment_SingleSlot)pdb.Slots.GetChildSegmentByIndex(index);

                    // only AIF- and FIF-modules exists
                    if (pdbssSS.Type.ToUpper().StartsWith("AIF") == true
                        || pdbssSS.Type.ToUpper().StartsWith("FIF") == true)
                    {
                        // labelVar serves as slot name, as id and as display text. The slot offset
                        // is always 0.
                        LXDLocalizedElement cdatatxt = new LXDLocalizedElement(new LXDSlot(lxdSlotList) { SlotName = pdbssSS.labelVar, SlotType = pdbssSS.Type, Offset = 0 }, "Name");
                        cdatatxt.RID = pdbssSS.labelVar;
                        cdatatxt.CDATA = pdbssSS.labelVar;
                        counter++;
                    }
                }
            }

            if (counter == 0)
            {
                lxdParent.RemoveChild(lxdSlotList);
            }
        }

        /// <summary>
        /// Module path. FindConditionedSegments must run before WriteBaseDeviceSpecific, since it
        /// fills both condition maps. ConvertRedefine writes only the unconditioned contents of the
        /// redefine section. Drive.Module must be present, or the slot type check throws.
        /// </summary>
        private void ConvertActiveDeviceModule(LXDElement lxdParent)
        {
            //Getting all codes
            lxdDeviceModule = new LXDDeviceModule(lxdParent);
            lxdDeviceModule.SlotType = "FIF";// so it's a FIF or an AIF at least
            // The slot type becomes AIF when the Classes entry contains AIF anywhere,
            // case-sensitively; otherwise it stays FIF.
            if (pdb.Drive.Module.HasEntry("Classes") &&
                pdb.Drive.Module.GetEntry("Classes").AsString.Contains("AIF")) // so it's an AIF for sure.
            {
                lxdDeviceModule.SlotType = "AIF";
            }
            ConvertIdentity(lxdDeviceModule);
            ConvertCodeList(lxdDeviceModule);
            ConvertMenu(lxdDeviceModule);

            FindConditionedSegments();

            if (pdb.Redefine != null)
            {
                ConvertRedefine(lxdDeviceModule);
            }

            if (baseDeviceSpecificRedefineSegmentList.Count > 0 || baseDeviceSpecificSegmentList.Count > 0)
            {
                WriteBaseDeviceSpecific(lxdDeviceModule);
            }
        }

        private void ConvertRedefine(LXDElement lxdParent)
        {
            // Each Params child becomes a code list, with the raw code numbers and the _Rdf id
            // fragment so its ids differ from the main code list. Each menu child becomes a menu,
            // dropped again when empty. Other child kinds are ignored.
            LXDRedefine lxdRedefine = new LXDRedefine(lxdParent);
            for (int i = 0; i < pdb.Redefine.ChildSegmentCount; i++)
            {
                PDBSegment_Params pdbParams = pdb.Redefine.GetChildSegmentByIndex(i) as PDBSegment_Params;
                if (pdbParams != null)
                {
                    LXDCodeList lxdParams = new LXDCodeList(lxdRedefine);
                    for (int j = 0; j < pdbParams.ChildSegmentCount; j++)
                    {
                        PDBSegment_Code pdbParam = pdbParams.GetChildSegmentByIndex(j) as PDBSegment_Code;
                        if (pdbParam != null)
                        {
                            ConvertCode(lxdParams, pdbParam, pdbParam.Code, "_Rdf");
                        }
                    }
                }
                else
                {
                    PDBSegment_Menue pdbMenu = pdb.Redefine.GetChildSegmentByIndex(i) as PDBSegment_Menue;
                    if (pdbMenu != null)
                    {
                        LXDMenu lxdMenu = new LXDMenu(lxdRedefine);
                        ConvertPDBMenue(lxdMenu, pdbMenu, null, "");

                        if (lxdMenu.ChildCount == 0)
                        {
                            lxdRedefine.RemoveChild(lxdMenu); //Caused by System Bars with no Parameters.
                        }
                    }
                }
            }
        }

        private void WriteBaseDeviceSpecific(LXDElement lxdParent)
        {
            // It's important to keep the sequence in which the Expressions appear in the PDB.
            ArrayList allExpressions = new ArrayList();
            // allExpressions refers to the same list object as orderedBDS_EKZs. The redefine
            // conditions appended below therefore also end up in that field, which Convert clears
            // at the start of each run.
            allExpressions = orderedBDS_EKZs;

            for (int i = 0; i < orderedBDSRedefine_EKZs.Count; i++)
            {
                EkzCondition ekz = orderedBDSRedefine_EKZs[i] as EkzCondition;
                // Contains compares by reference. A condition registered in both sections is held
                // as two separate objects and so yields two blocks with the same pattern: one
                // holding the codes and one holding the redefine.
                if (ekz != null && !allExpressions.Contains(ekz))
                {
                    allExpressions.Add(ekz);
                }
            }

            for (int i = 0; i < allExpressions.Count; i++)
            {
                EkzCondition ekz = allExpressions[i] as EkzCondition;
                if (ekz != null)
                {
                    // Write the specific section.
                    LXDBaseDeviceSpecific bds = new LXDBaseDeviceSpecific(lxdParent);
                    LXDCodeValuePattern cvpattern =
                        new LXDCodeValuePattern(
                            new LXDConstraints(bds)
                        );
                    // Every block constrains code 200, subcode 0, to the comparand slice. The
                    // block position i becomes the id fragment, for example _Bds0 and _Bds1.
                    cvpattern.Code = 200;
                    cvpattern.SubCode = 0;
                    cvpattern.Pattern = ekz.SecondExpression.Replace("x", "."); // EKZ2 can contain an x for any character.

                    // Write the codes and redefinitions.
                    ArrayList segmentsList = baseDeviceSpecificSegmentList[ekz] as ArrayList;
                    // Map lookup is by reference. A condition from the redefine ordering finds no
                    // entry in the plain map and writes only its redefine part, and the reverse
                    // holds too.
                    if (segmentsList != null)
                    {
                        foreach (PDBSegment_IF pdbsegment_if in segmentsList)
                        {
                            WriteChildSegmentsOf(bds, pdbsegment_if, "_Bds" + i.ToString());
                        }
                    }
                    ArrayList redefineSegmentsList = baseDeviceSpecificRedefineSegmentList[ekz] as ArrayList;
                    if (redefineSegmentsList != null)
                    {
                        LXDRedefine redefine = new LXDRedefine(bds);
                        foreach (PDBSegment_IF pdbsegment_if in redefineSegmentsList)
                        {
                            WriteChildSegmentsOf(redefine, pdbsegment_if, "_Bds" + i.ToString());
                        }
                    }
                }
            }
        }

        private void FindConditionedSegments()
        {
            // Direct cast: conditioned children must be IF segments. Params must be present here,
            // unlike in ConvertCodeList. Plain conditions are registered before redefine
            // conditions, which fixes the block order.
            for (int i = 0; i < pdb.Params.ConditionedChildSegmentCount; i++)
            {
                PDBSegment_IF if_statement = (PDBSegment_IF)pdb.Params.GetConditionedChildSegmentByIndex(i);
                RegisterIF_Segment(if_statement, false);
            }

            if (pdb.Redefine != null)
            {
                for (int i = 0; i < pdb.Redefine.ChildSegmentCount; i++)
                {
                    PDBSegment_Params redParams = pdb.Redefine.GetChildSegmentByIndex(i) as PDBSegment_Params;
                    if (redParams != null)
                    {
                        for (int j = 0; j < redParams.ConditionedChildSegmentCount; j++)
                        {
                            PDBSegment_IF if_statement = (PDBSegment_IF)redParams.GetConditionedChildSegmentByIndex(j);
                            RegisterIF_Segment(if_statement, true);
                        }
                    }
                }
            }
        }

        private void RegisterIF_Segment(PDBSegment_IF PDBSegment_IF, bool isRedefine)
        {
            // We need to distinguish between segments that contain codes/redefines and those that don't.
            // Furthermore, we must not miss any specific sections.
            // Foremost the goal is to generate an almost readable LXD.
            // Less readable but functional results are also sometimes produced by this approach.

            ArrayList orderedKeyList;
            Hashtable usedBaseDeviceSpecificList;
            if (isRedefine)
            {
                usedBaseDeviceSpecificList = baseDeviceSpecificRedefineSegmentList;
                orderedKeyList = orderedBDSRedefine_EKZs;
            }
            else
            {
                usedBaseDeviceSpecificList = baseDeviceSpecificSegmentList;
                orderedKeyList = orderedBDS_EKZs;
            }
            // The constructor throws for unsupported expressions or operators, so one bad IF stops
            // the whole module conversion.
            EkzCondition newEKZ = new EkzCondition(PDBSegment_IF);

            // For an IF with content only in ELSE, the operator is inverted so the stored
            // condition describes when that content applies: a == test becomes !=. An IF with both
            // parts empty is stored as written.
            if (PDBSegment_IF.ChildSegmentCount == 0 && PDBSegment_IF.ElseSegment != null)
            {
                if (newEKZ.Operator.Equals("!="))
                {
                    newEKZ.Operator = "==";
                }
                else
                    if (newEKZ.Operator.Equals("=="))
                    {
                        newEKZ.Operator = "!=";
                    }
                    else
                    {
                        throw new ApplicationException("Current implementation only supports operator \"==\" and operator \"!=\"");
                    }
            }

            if (PDBSegment_IF.ChildSegmentCount > 0 && PDBSegment_IF.ElseSegment != null)
            {
                throw new ApplicationException(
                    "Current implementation only supports \n"
                    + " either filled THEN segment \n"
                    + " or \n"
                    + " filled ELSE segment");
            }
            bool isNewKey = true;
            // Linear scan with IsIdenticalWith, because Hashtable lookup would compare keys by
            // reference. The first equal condition collects the segment.
            foreach (EkzCondition registeredEKZ in usedBaseDeviceSpecificList.Keys)
            {
                if (registeredEKZ.IsIdenticalWith(newEKZ))
                {
                    (usedBaseDeviceSpecificList[registeredEKZ] as ArrayList).Add(PDBSegment_IF);
                    isNewKey = false;
                    break;
                }
            }
            if (isNewKey)
            {
                ArrayList segments = new ArrayList();
                segments.Add(PDBSegment_IF);
                usedBaseDeviceSpecificList.Add(newEKZ, segments);
                // The Hashtable does not keep insertion order, so this list records the order in
                // which conditions first appear.
                orderedKeyList.Add(newEKZ); // Lookup table for the original sequence of EKZ conditions
            }
        }

        /// <summary>
        /// Writes the codes of the THEN and ELSE parts, each into its own code list and only when
        /// that part holds at least one code segment. Non-code children are ignored. Since
        /// RegisterIF_Segment rejects IFs with both parts filled, a registered segment yields at
        /// most one list.
        /// </summary>
        private void WriteChildSegmentsOf(LXDElement lxdParent, PDBSegment_IF PDBSegment_IF, string additionalRIDFragment)
        {
            bool containsCodes = false;
            for (int i = 0; i < PDBSegment_IF.ChildSegmentCount; i++)
            {
                if (PDBSegment_IF.GetChildSegmentByIndex(i) is PDBSegment_Code)
                {
                    containsCodes = true;
                    break;
                }
            }

            // Write codes segments.
            if (containsCodes)
            {
                LXDCodeList lxdParams = new LXDCodeList(lxdParent);
                for (int j = 0; j < PDBSegment_IF.ChildSegmentCount; j++)
                {
                    PDBSegment_Code pdbParam = PDBSegment_IF.GetChildSegmentByIndex(j) as PDBSegment_Code;
                    if (pdbParam != null)
                    {
                        ConvertCode(lxdParams, pdbParam, pdbParam.Code, additionalRIDFragment);
                    }
                }
            }

            // Handle ElseSegment similar to previous loop, because both can occur in one kind of EKZ.
            if (PDBSegment_IF.ElseSegment != null)
            {
                containsCodes = false;
                for (int i = 0; i < PDBSegment_IF.ElseSegment.ChildSegmentCount; i++)
                {
                    if (PDBSegment_IF.ElseSegment.GetChildSegmentByIndex(i) is PDBSegment_Code)
                    {
                        containsCodes = true;
                        break;
                    }
                }

                if (containsCodes)
                {
                    LXDCodeList lxdParams = new LXDCodeList(lxdParent);
                    for (int j = 0; j < PDBSegment_IF.ElseSegment.ChildSegmentCount; j++)
                    {
                        PDBSegment_Code pdbParam = PDBSegment_IF.ElseSegment.GetChildSegmentByIndex(j) as PDBSegment_Code;
                        if (pdbParam != null)
                        {
                            ConvertCode(lxdParams, pdbParam, pdbParam.Code, additionalRIDFragment);
                        }
                    }
                }
            }
        }

        private static string CorrectProductName(string candidate)
        {
            // Removes a version marker of the form V, digit, dot, digit, together with the
            // character before the V. For example, 9300 Servo V2.1 finds V at index 11, keeps the
            // first 10 characters and appends the rest after index 14, giving 9300 Servo. A V at
            // index 0, or fewer than three characters after it, leaves the name as is.
            string result = candidate;
            // correct the end of name string
            int indexOfSlash = candidate.LastIndexOf(@"V");
            if (indexOfSlash >= 1 && indexOfSlash + 3 < candidate.Length)
            {
                if (Char.IsDigit(candidate[indexOfSlash + 1]))
                {
                    if (candidate[indexOfSlash + 2] == '.')
                    {
                        if (Char.IsDigit(candidate[indexOfSlash + 3]))
                        {
                            result = candidate.Substring(0, indexOfSlash - 1)
                                + candidate.Substring(indexOfSlash + 4);
                        }
                    }
                }
            }
            // resolve double spaces
            while (result.Contains("  "))
            {
                result = result.Replace("  ", " ");
            }
            return result.Trim();
        }

        // essentially xml id must occur only once in a lxd file,
        // but SERCOS and PDB masters do not take much care about it
        // we adjust the conversion to handle this and construct unique ids
        // in a way they are still somewhat readable and repeatable if program run
        // twice with the same input
        private string MakeUniqueRIDStringFrom(string ridString)
        {
            // Appends x until the id is unused, so a second C12_N becomes C12_Nx and a third
            // C12_Nxx. Every returned id is recorded for the rest of the run. The result depends
            // only on the order of requests, so the same input yields the same ids.
            string uniqueRidString = ridString;
            while (usedRIDStrings.Contains(uniqueRidString))
            {
                uniqueRidString += "x";
            }
            usedRIDStrings.Add(uniqueRidString);
            return uniqueRidString;
        }

        #endregion Private Methods

        #region Private Fields

        /// <summary>
        /// Maps each condition from the redefine section to the ArrayList of IF segments that test
        /// it.
        /// </summary>
        private readonly Hashtable baseDeviceSpecificRedefineSegmentList;

        /// <summary>
        /// Maps each condition from the Params section to the ArrayList of IF segments that test
        /// it.
        /// </summary>
        private readonly Hashtable baseDeviceSpecificSegmentList;

        // all BDS are held in sequential ascending order as they appear in the pdb file
        private readonly ArrayList orderedBDSRedefine_EKZs;

        /// <summary>
        /// First-appearance order of the Params conditions, mirroring orderedBDSRedefine_EKZs;
        /// WriteBaseDeviceSpecific also appends redefine conditions to it.
        /// </summary>
        private readonly ArrayList orderedBDS_EKZs;
        /// <summary>
        /// Root of the tree being built, replaced on each Convert call.
        /// </summary>
        private LXD lxd;
        private LXDDevice lxdDevice;
        private LXDDeviceModule lxdDeviceModule;
        private int menueRIDCounter;
        private PDB pdb;
        /// <summary>
        /// Copied from the PDB at the start of Convert; ConvertCodeList repeats the codes once per
        /// set and writes none when it is 0.
        /// </summary>
        private int parameterSetCount;
        /// <summary>
        /// Every id issued during the current run, consulted by MakeUniqueRIDStringFrom and cleared
        /// by Convert.
        /// </summary>
        private readonly StringCollection usedRIDStrings;

        #endregion Private Fields
    }
}
