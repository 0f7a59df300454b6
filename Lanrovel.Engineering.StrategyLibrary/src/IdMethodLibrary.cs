/*
 * Static helpers that decide whether an online device matches a device description (LXD) by
 * reading code values through IOnlineIdentification on a given IConnection. A code is first read
 * as a string, and if that fails or is empty it is rebuilt from consecutive integer subcodes. A
 * 14-character EKZ is checked against the description's encoded type, device variant and minimum
 * version, and every version check accepts any online version equal to or newer than the
 * description's. Pattern checks apply the description's regular expressions to read values. For
 * devices without an EKZ, Check82009300Specific infers type and version from which codes can be
 * read, and the first decisive probe wins.
 */
using DorsaVo;
using Lanrovel.Model.Communication;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Device;
using Lanrovel.Services.ErrorTexts;
using Lanrovel.SystemFacade.Communication;

namespace Lanrovel.Engineering.StrategyLibrary
{
    using System.Globalization;

    internal class IdMethodLibrary
    {
        /// <summary>
        /// Property key that CheckSubClass looks up in the description; the three constants below
        /// are the subclass values it compares against.
        /// </summary>
        private const string Subclass = "SubClass";
        private const string MotecM1M3 = "M1-M3";
        private const string MotecM4 = "M4";
        private const string Vector = "vector";

        /// <summary>
        /// The constructor is private and every member is static, so no instance can be created
        /// from outside the class.
        /// </summary>
        private IdMethodLibrary()
        {
        }

        #region CheckFwTypeKeyAndVersion

        internal static System.Version ParseOnlineVersionString(string onlineVersionString)
        {
            if (string.IsNullOrEmpty(onlineVersionString))
            {
                return null;
            }

            string[] parts = onlineVersionString.Split('.');
            string majorString = parts[0];
            if (majorString.StartsWith("V", System.StringComparison.OrdinalIgnoreCase))
            {
                majorString = majorString.Substring(1);
            }

            string minorString = "0";
            if (parts.Length > 1)
            {
                minorString = parts[1];
            }

            string buildString = "0";
            if (parts.Length > 2)
            {
                buildString = parts[2];
            }

            string revisionString = "0";
            if (parts.Length > 3)
            {
                revisionString = parts[3];
            }

            int major, minor, build, revision;
            if (!int.TryParse(majorString, out major))
            {
                return null;
            }

            if (!int.TryParse(minorString, out minor))
            {
                return null;
            }

            if (!int.TryParse(buildString, out build))
            {
                return null;
            }

            // Unlike the other parts, an unparsable revision falls back to 0 instead of failing,
            // so "1.2.3.x" still yields 1.2.3.0.
            if (!int.TryParse(revisionString, out revision))
            {
                revision = 0;
            }

            return new System.Version(major, minor, build, revision);
        }

        /// <summary>
        /// The whole description chain down to LanrovelSoftwareIdentification must be present; a
        /// missing link or a null type key gives false rather than an exception.
        /// </summary>
        internal static bool CheckFwTypeKeyAndVersion(string onlineFwTypeKey, string onlineFwVersion, LXD lxd)
        {
            if (lxd == null || lxd.Device == null || lxd.Device.Identity == null || lxd.Device.Identity.LanrovelSoftwareIdentification == null)
            {
                return false;
            }

            // Now let's check Type Key and Version
            // Type key
            if (onlineFwTypeKey == null)
            {
                return false;
            }

            // The online type key only has to begin with the description's EncodedType, compared
            // case-insensitively, so extra trailing characters online are accepted.
            if (!onlineFwTypeKey.StartsWith(
                    lxd.Device.Identity.LanrovelSoftwareIdentification.EncodedType,
                    System.StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }

            // Version
            return IsCompatibleFirmwareVersion(
                onlineFwVersion,
                lxd.Device.Identity.LanrovelSoftwareIdentification.TypedVersion);
        }

        internal static bool IsCompatibleFirmwareVersion(string onlineVersionString, System.Version descriptionVersion)
        {
            if (string.IsNullOrEmpty(onlineVersionString))
            {
                return false;
            }

            System.Version onlineVersion = ParseOnlineVersionString(onlineVersionString);
            if (onlineVersion == null)
            {
                return false;
            }

            if (onlineVersion < descriptionVersion)
            {
                return false;
            }

            return true;
        }
        #endregion

        #region Check EKZ

        /// <summary>
        /// Validates a 14-character EKZ against the description. Characters 3 to 8 must equal
        /// EncodedType exactly and case-sensitively. Characters 11 and 12 must equal the
        /// DeviceVariant property when the description has one. The one-digit major and minor at
        /// positions 9 and 10 must form a version no older than TypedVersion.
        /// </summary>
        internal static bool CheckEkz(string ekzOnlineValue, LXDIdentity lxdIdentity)
        {
            if (lxdIdentity == null || lxdIdentity.LanrovelSoftwareIdentification == null)
            {
                return false;
            }

            // Length is checked before any Substring, so shorter or longer input returns false
            // instead of throwing.
            if (ekzOnlineValue == null || ekzOnlineValue.Length != 14)
            {
                return false;
            }

            if (ekzOnlineValue.Substring(3, 6) != lxdIdentity.LanrovelSoftwareIdentification.EncodedType)
            {
                return false;
            }

            string onlineDeviceVariant = ekzOnlineValue.Substring(11, 2);

            // If we have a value in the description, the reported value need to match
            string descriptionVariant = lxdIdentity.LanrovelSoftwareIdentification.GetPropertyValue("DeviceVariant");
            // An empty or missing DeviceVariant in the description accepts any online variant.
            if (!string.IsNullOrEmpty(descriptionVariant))
            {
                if (descriptionVariant != onlineDeviceVariant)
                {
                    return false;
                }
            }

            System.Version onlineVersion = GetVersionFromEkz(ekzOnlineValue);

            if (onlineVersion == null)
            {
                return false;
            }

            if (onlineVersion < lxdIdentity.LanrovelSoftwareIdentification.TypedVersion)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Reads a single-digit major and minor from positions 9 and 10, so the digits '1' and '2'
        /// there give 1.2.0.0. The input needs at least 11 characters, and a non-digit at either
        /// position gives null.
        /// </summary>
        internal static System.Version GetVersionFromEkz(string ekzOnlineValue)
        {
            string onlineMajor = ekzOnlineValue.Substring(9, 1);
            string onlineMinor = ekzOnlineValue.Substring(10, 1);

            int major, minor;
            if (!int.TryParse(onlineMajor, out major))
            {
                return null;
            }

            if (!int.TryParse(onlineMinor, out minor))
            {
                return null;
            }

            return new System.Version(major, minor, 0, 0);
        }
        #endregion

        #region Check CodeValuePatterns

        /// <summary>
        /// Reads each code named by the description's CodeValuePatterns as a string and tests it
        /// with that pattern's regular expression, stopping at the first failure. An empty pattern
        /// list means compatible. A read error, an empty value or a non-match makes the whole check
        /// false.
        /// </summary>
        internal static bool CheckCodeValuePatterns(
            IConnection connection,
            IOnlineIdentification onlineIdentification,
            LXDLanrovelSoftwareIdentification lxdLanrovelSoftwareIdentification)
        {
            if (lxdLanrovelSoftwareIdentification.CodeValuePatterns.Count == 0)
            {
                return true;
            }

            bool result = true;
            foreach (LXDCodeValuePattern lxdCodeValuePattern in lxdLanrovelSoftwareIdentification.CodeValuePatterns)
            {
                string codeValue = null;
                IResult<ParameterId, string> readResult = onlineIdentification.ReadString(
                    connection,
                    new CodeId(
                        lxdCodeValuePattern.Code,
                        lxdCodeValuePattern.SubCode));
                if (readResult.HasError)
                {
                    // Only pattern code 2113 subcode 0 has a fallback on a read error, where the
                    // value is rebuilt from code 2114 subcodes 1 to 13. For other codes codeValue
                    // stays null and the check fails below.
                    if (lxdCodeValuePattern.Code == 2113 && lxdCodeValuePattern.SubCode == 0)
                    {
                        // There are some firmware versions where C2113 is only implemented as integer subcontrolcodes.
                        codeValue = GetStringValueFromIntegerSubCodes(connection, onlineIdentification, 2114, 1, 13);
                    }
                }
                else
                {
                    codeValue = readResult.ResultObject;
                }

                if (string.IsNullOrEmpty(codeValue))
                {
                    result = false;
                    break;
                }

                // IsMatch succeeds when the pattern matches anywhere in the value, unless the
                // pattern itself is anchored.
                System.Text.RegularExpressions.Regex checkRegex =
                    new System.Text.RegularExpressions.Regex(lxdCodeValuePattern.Pattern);
                result = checkRegex.IsMatch(codeValue);
                if (!result)
                {
                    break;
                }
            }

            return result;
        }
        #endregion

        #region Check ObjectValuePatterns

        /// <summary>
        /// Follows the same rules as CheckCodeValuePatterns, but reads by object index and subindex
        /// (IndexId) and has no fallback read.
        /// </summary>
        internal static bool CheckObjectValuePatterns(
            IConnection connection,
            IOnlineIdentification onlineIdentification,
            LXDLanrovelSoftwareIdentification lxdLanrovelSoftwareIdentification)
        {
            if (lxdLanrovelSoftwareIdentification.ObjectValuePatterns.Count == 0)
            {
                return true;
            }

            bool result = true;
            foreach (LXDObjectValuePattern lxdObjectValuePattern in lxdLanrovelSoftwareIdentification.ObjectValuePatterns)
            {
                IResult<ParameterId, string> readResult = onlineIdentification.ReadString(
                    connection,
                    new IndexId(
                        lxdObjectValuePattern.Index,
                        lxdObjectValuePattern.SubIndex));
                // A failed read sets false and stops the loop.
                if (readResult.HasError)
                {
                    result = false;
                    break;
                }
                else
                {
                    string objectValue = readResult.ResultObject;
                    if (string.IsNullOrEmpty(objectValue))
                    {
                        result = false;
                        break;
                    }

                    System.Text.RegularExpressions.Regex checkRegex =
                        new System.Text.RegularExpressions.Regex(lxdObjectValuePattern.Pattern);
                    result = checkRegex.IsMatch(objectValue);
                    if (!result)
                    {
                        break;
                    }
                }
            }

            return result;
        }
        #endregion

        /// <summary>
        /// Compares a classification read from the device with the description's SubClass property.
        /// It writes 23000 to code 308, then reads code 309 as an integer; a missing property,
        /// failed write or failed read gives false. Code 93 is consulted only when the read value
        /// divided by 10000 has 0x01, 0x05 or 0x14 in bits 8 to 15 (mask 65280). Otherwise the
        /// subclass must be "vector".
        /// </summary>
        internal static bool CheckSubClass(IConnection connection,
            IOnlineIdentification onlineIdentification,
            LXDLanrovelSoftwareIdentification lxdLanrovelSoftwareIdentification)
        {
            string subClass = lxdLanrovelSoftwareIdentification.GetPropertyValue(Subclass);
            if (string.IsNullOrEmpty(subClass))
            {
                return false;
            }
            CodeId cat = new CodeId(308, 0);
            //Initialize Cat
            if(onlineIdentification.WriteInt(connection, cat, 23000).HasError)
            {
                return false;
            }
            CodeId erg = new CodeId(309, 0);
            IResult<ParameterId, int> resultOuData = onlineIdentification.ReadInt(connection, erg);
            if(resultOuData.HasError)
            {
                return false;
            }
            // Example: a reading of 2,560,000 gives 2,560,000 / 10000 = 256 = 0x0100, and 0x0100 &
            // 0xFF00 = 0x0100, so the branch is taken. Integer division drops the remainder before
            // the mask is applied.
            if(((resultOuData.ResultObject / 10000) & 65280) == 0x0100 || ((resultOuData.ResultObject / 10000) & 65280) == 0x0500 || ((resultOuData.ResultObject / 10000) & 65280) == 0x1400)
            {
                CodeId data = new CodeId(93, 0);
                IResult<ParameterId, int> resultBdata = onlineIdentification.ReadInt(connection, data);
                if(resultBdata.HasError)
                {
                    return false;
                }
                // Code 93 values in the first switch require "M1-M3" and those in the second
                // require "M4". Any other value falls through to the "vector" comparison, and all
                // comparisons are case-sensitive.
                switch (resultBdata.ResultObject)
                {
                    case 152:
                    case 222:
                    case 251:
                    case 371:
                    case 551:
                    case 751:
                        return subClass.Equals(MotecM1M3);
                }
                switch (resultBdata.ResultObject)
                {
                    case 302:
                    case 402:
                    case 552:
                    case 752:
                        return subClass.Equals(MotecM4);
                }
            }
            return subClass.Equals(Vector);
        }

        /// <summary>
        /// Reads a module EKZ from the given code as a string, falling back to integer subcodes 1
        /// to 4 of Code + 2, so code 1810 falls back to 1812. The result must be exactly 14
        /// characters before its version is taken; otherwise null is returned.
        /// </summary>
        internal static System.Version GetModuleFirmwareversion(CodeId codeId, IConnection connection,
            IOnlineIdentification onlineIdentification)
        {
            IResult<ParameterId, string> result = onlineIdentification.ReadString(
                connection,
                codeId);
            string ekzOnline;
            if (result.HasError || string.IsNullOrEmpty(result.ResultObject))
            {
                // some devices need read the Control Code value as integer subcodes.
                ekzOnline = GetStringValueFromIntegerSubCodes(connection, onlineIdentification, codeId.Code + 2, 1, 4);
            }
            else
            {
                ekzOnline = result.ResultObject;
            }

            if(string.IsNullOrEmpty(ekzOnline) || ekzOnline.Length != 14)
            {
                return null;
            }
            return GetVersionFromEkz(ekzOnline);
        }

        /// <summary>
        /// The module's EKZ comes from code 1810, or from code 1812 subcodes 1 to 4, and CheckEkz
        /// validates it against the identity of the module's description element. An empty EKZ, or
        /// a description element that is not an LXDDeviceModuleBase, gives false.
        /// </summary>
        internal static bool IsCompatibleAif(IConnection connection,
            IOnlineIdentification onlineIdentification, ILxdDescriptionManager lxdDescriptionManager, Model.Device.IDeviceModuleDescription deviceModuleDescription)
        {
            CodeId codeId = new CodeId(1810, 0);
            IResult<ParameterId, string> result = onlineIdentification.ReadString(
                connection,
                codeId);
            string ekzOnline;
            if (result.HasError || string.IsNullOrEmpty(result.ResultObject))
            {
                // some devices need read the Control Code value as integer subcodes.
                ekzOnline = GetStringValueFromIntegerSubCodes(connection, onlineIdentification, 1812, 1, 4);
            }
            else
            {
                ekzOnline = result.ResultObject;
            }
            if(string.IsNullOrEmpty(ekzOnline))
            {
                return false;
            }
            LXDDeviceModuleBase lxd = lxdDescriptionManager.GetLxdElement(deviceModuleDescription) as LXDDeviceModuleBase;
            if(lxd == null)
            {
                return false;
            }
            if(!CheckEkz(ekzOnline, lxd.Identity))
            {
                return false;
            }
            return true;

        }

        /// <summary>
        /// Same flow as IsCompatibleAif, reading code 1500 with fallback to code 1502 subcodes 1 to
        /// 4.
        /// </summary>
        internal static bool IsCompatibleFif(IConnection connection,
            IOnlineIdentification onlineIdentification, ILxdDescriptionManager lxdDescriptionManager, Model.Device.IDeviceModuleDescription deviceModuleDescription)
        {
            CodeId codeId = new CodeId(1500, 0);
            IResult<ParameterId, string> result = onlineIdentification.ReadString(
                connection,
                codeId);
            string ekzOnline;
            if (result.HasError || string.IsNullOrEmpty(result.ResultObject))
            {
                // some devices need read the Control Code value as integer subcodes.
                ekzOnline = GetStringValueFromIntegerSubCodes(connection, onlineIdentification, 1502, 1, 4);
            }
            else
            {
                ekzOnline = result.ResultObject;
            }
            if (string.IsNullOrEmpty(ekzOnline))
            {
                return false;
            }
            LXDDeviceModuleBase lxd = lxdDescriptionManager.GetLxdElement(deviceModuleDescription) as LXDDeviceModuleBase;
            if (lxd == null)
            {
                return false;
            }
            if (!CheckEkz(ekzOnline, lxd.Identity))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reads the EKZ from code 200 as a string; if that fails or is empty, it is rebuilt from
        /// code 202 subcodes 1 to 4. The result can be null when a fallback read fails, or any
        /// length. IdDevEkz treats null or empty as no EKZ, and CheckEkz rejects any length other
        /// than 14.
        /// </summary>
        internal static string ReadEkz(IConnection connection, IOnlineIdentification onlineIdentification)
        {
            CodeId codeId = new CodeId(200, 0);
            IResult<ParameterId, string> result = onlineIdentification.ReadString(
                connection,
                codeId);

            string ekzOnline;
            if (result.HasError || string.IsNullOrEmpty(result.ResultObject))
            {
                // there some device need read the Control Code value as integer subcodes.
                ekzOnline = GetStringValueFromIntegerSubCodes(connection, onlineIdentification, 202, 1, 4);
            }
            else
            {
                ekzOnline = result.ResultObject;
            }
            return ekzOnline;
        }

        /// <summary>
        /// Rebuilds a string from consecutive integer subcodes. Each int becomes its four bytes in
        /// the machine's byte order, decoded as ASCII, so subcodes 1 to 4 give 16 characters and 1
        /// to 13 give 52. Trailing NUL characters are then stripped, so a 14-character value padded
        /// with two zero bytes comes back as 14 characters.
        /// </summary>
        internal static string GetStringValueFromIntegerSubCodes(IConnection connection,
            IOnlineIdentification onlineIdentification, int code, int startSubCode, int endSubCode)
        {
            string ekzOnline = "";
            System.Text.ASCIIEncoding asc = new System.Text.ASCIIEncoding();
            for (int subCode = startSubCode; subCode <= endSubCode; subCode++)
            {
                CodeId newCodeId = new CodeId(code, subCode);
                IResult<ParameterId, int> resultIntData = onlineIdentification.ReadInt(
                    connection,
                    newCodeId);
                // A single failed subcode read makes the whole result null rather than a partial
                // string.
                if (resultIntData.HasError)
                {
                    return null;
                }
                // ASCIIEncoding turns bytes above 127 into '?' instead of failing.
                var byteValue = System.BitConverter.GetBytes(resultIntData.ResultObject);
                ekzOnline += asc.GetString(byteValue);
            }

            // Only trailing NULs are removed: a NUL in the middle stays, and an all-zero read
            // gives an empty string.
            while (ekzOnline.EndsWith("\0", System.StringComparison.OrdinalIgnoreCase))
            {
                ekzOnline = ekzOnline.Remove(ekzOnline.Length - 1);
            }

            return ekzOnline;
        }

        /// <summary>
        /// Identifies devices without a readable EKZ from the integer in code 93. When its decimal
        /// text starts with "93", the description type must start with "9300", the firmware version
        /// from code 99 must be new enough, and the first readable probe code decides the variant.
        /// Otherwise, if the description type starts with "82", the prefix of code 93 picks an
        /// expected type, and which optional codes answer sets an inferred version. Anything else
        /// gives false.
        /// </summary>
        internal static bool Check82009300Specific(IConnection connection,
            IOnlineIdentification onlineIdentification, LXDIdentity lxdIdentity)
        {
            CodeId codeId = new CodeId(93, 0);
            IResult<ParameterId, int> result = onlineIdentification.ReadInt(
                connection,
                codeId);

            if (result.HasError)
            {
                return false;
            }
            string value = result.ResultObject.ToString(CultureInfo.InvariantCulture);
            string deviceVariant = lxdIdentity.LanrovelSoftwareIdentification.GetPropertyValue("DeviceVariant");
            if (value.StartsWith("93", System.StringComparison.OrdinalIgnoreCase))
            {
                if (!lxdIdentity.LanrovelSoftwareIdentification.EncodedType.StartsWith("9300", System.StringComparison.OrdinalIgnoreCase))
                {
                    return false;
                }
                // check the firmware version of 9300
                codeId = new CodeId(99, 0);
                result = onlineIdentification.ReadInt(
                    connection,
                    codeId);
                if (result.HasError)
                {
                    return false;
                }
                var fwVerString =
                    (System.Convert.ToDouble(result.ResultObject) / System.Convert.ToDouble(10000)).ToString(
                        CultureSettings.InvariantSettings);
                if (!IsCompatibleFirmwareVersion(
                    fwVerString,
                    lxdIdentity.LanrovelSoftwareIdentification.TypedVersion))
                {
                    return false;
                }

                // Probes run in this order, and the first readable code returns: 1302/30, 1316/8,
                // 148, 102, 1300, 725. Each probe accepts an empty DeviceVariant in the
                // description; otherwise it requires a specific EncodedType and variant. If no
                // probe code can be read, the method ends with false.
                codeId = new CodeId(1302, 30);
                IResult<ParameterId, string> resultStr = onlineIdentification.ReadString(
                    connection,
                    codeId);
                if (!resultStr.HasError)
                {
                    return (string.IsNullOrEmpty(deviceVariant) ||
                        (lxdIdentity.LanrovelSoftwareIdentification.EncodedType.Equals("9300M_") &&
                         deviceVariant.Equals("20")));
                }
                codeId = new CodeId(1316, 8);
                resultStr = onlineIdentification.ReadString(
                    connection,
                    codeId);
                if (!resultStr.HasError)
                {
                    return (string.IsNullOrEmpty(deviceVariant) ||
                        (lxdIdentity.LanrovelSoftwareIdentification.EncodedType.Equals("9300M_") &&
                         deviceVariant.Equals("60")));
                }
                codeId = new CodeId(148, 0);
                resultStr = onlineIdentification.ReadString(
                    connection,
                    codeId);
                if (!resultStr.HasError)
                {
                    // A readable code 148 is split by code 1400: if 1400 is unreadable, 9300MV
                    // with variant "00" is required; if readable, 9300MH with variant "10".
                    codeId = new CodeId(1400, 0);
                    resultStr = onlineIdentification.ReadString(
                        connection,
                        codeId);
                    return resultStr.HasError
                        ? (string.IsNullOrEmpty(deviceVariant) ||
                            (lxdIdentity.LanrovelSoftwareIdentification.EncodedType.Equals("9300MV") &&
                             deviceVariant.Equals("00")))
                        : (string.IsNullOrEmpty(deviceVariant) ||
                            (lxdIdentity.LanrovelSoftwareIdentification.EncodedType.Equals("9300MH") &&
                             deviceVariant.Equals("10")));
                }
                codeId = new CodeId(102, 0);
                resultStr = onlineIdentification.ReadString(
                    connection,
                    codeId);
                // A readable code 102 rejects the device outright, before codes 1300 and 725 are
                // tried.
                if (!resultStr.HasError)
                {
                    return false;
                }
                codeId = new CodeId(1300, 0);
                resultStr = onlineIdentification.ReadString(
                    connection,
                    codeId);
                if (!resultStr.HasError)
                {
                    return (string.IsNullOrEmpty(deviceVariant) || (deviceVariant.Equals("40")));
                }
                codeId = new CodeId(725, 0);
                resultStr = onlineIdentification.ReadString(
                    connection,
                    codeId);
                if (!resultStr.HasError)
                {
                    return (string.IsNullOrEmpty(deviceVariant) ||
                        (lxdIdentity.LanrovelSoftwareIdentification.EncodedType.Equals("9300M_") &&
                         deviceVariant.Equals("00")));
                }
            }
            else if (lxdIdentity.LanrovelSoftwareIdentification.EncodedType.StartsWith("82", System.StringComparison.OrdinalIgnoreCase))
            {
                // This branch is chosen by the description's type, while the prefix of code 93
                // picks expectedType. An unknown prefix leaves expectedType null, so the Equals
                // below fails and false is returned.
                System.Version onlineVersion = new System.Version(0, 0, 0, 0);
                string expectedType = null;
                if (value.StartsWith("820", System.StringComparison.OrdinalIgnoreCase))
                {
                    expectedType = "8200M_";
                    codeId = new CodeId(120, 0);
                    result = onlineIdentification.ReadInt(
                        connection,
                        codeId);
                    if (result.HasError)
                    {
                        onlineVersion = new System.Version(1, 1, 0, 0);
                    }
                    else
                    {
                        onlineVersion = new System.Version(1, 2, 0, 0);
                    }
                }
                else if (value.StartsWith("821", System.StringComparison.OrdinalIgnoreCase))
                {
                    // For the 821 prefix two codes are probed: a readable code 70 gives 3.0;
                    // otherwise a readable code 127 gives 2.2, and neither gives 2.1.
                    expectedType = "8210M_";
                    codeId = new CodeId(70, 0);
                    result = onlineIdentification.ReadInt(
                        connection,
                        codeId);
                    if (result.HasError)
                    {
                        codeId = new CodeId(127, 0);
                        result = onlineIdentification.ReadInt(
                            connection,
                            codeId);
                        if (result.HasError)
                        {
                            onlineVersion = new System.Version(2, 1, 0, 0);
                        }
                        else
                        {
                            onlineVersion = new System.Version(2, 2, 0, 0);
                        }
                    }
                    else
                    {
                        onlineVersion = new System.Version(3, 0, 0, 0);
                    }
                }
                else if (value.StartsWith("822", System.StringComparison.OrdinalIgnoreCase))
                {
                    expectedType = "8220M_";
                    codeId = new CodeId(70, 0);
                    result = onlineIdentification.ReadInt(
                        connection,
                        codeId);
                    if (result.HasError)
                    {
                        onlineVersion = new System.Version(1, 6, 0, 0);
                    }
                    else
                    {
                        onlineVersion = new System.Version(3, 0, 0, 0);
                    }
                }
                else if (value.StartsWith("824", System.StringComparison.OrdinalIgnoreCase))
                {
                    expectedType = "8240M_";
                    codeId = new CodeId(70, 0);
                    result = onlineIdentification.ReadInt(
                        connection,
                        codeId);
                    if (result.HasError)
                    {
                        onlineVersion = new System.Version(1, 6, 0, 0);
                    }
                    else
                    {
                        onlineVersion = new System.Version(3, 0, 0, 0);
                    }
                }
                // Check the type key
                if (lxdIdentity.LanrovelSoftwareIdentification.EncodedType.Equals(expectedType) &&
                    onlineVersion >= lxdIdentity.LanrovelSoftwareIdentification.TypedVersion)
                {
                    // True needs both an exact, case-sensitive type match and an inferred version
                    // at least equal to TypedVersion; for example, an inferred 1.6 fails against
                    // 3.0.
                    return true;
                }
            }

            return false;
        }
        
        /// <summary>
        /// Compares the description's ProjectName property with a name read from code 2114 subcodes
        /// 1 to 13. No property means nothing to check and returns true, while a failed read gives
        /// false. The up to 52 read characters are cut to 50 before an exact, case-sensitive
        /// comparison.
        /// </summary>
        internal static bool ReadAndCheckPLCProjectName(IConnection connection,
            IOnlineIdentification onlineIdentification, LXDLanrovelSoftwareIdentification lxdLanrovelSoftwareIdentification)
        {
            string projectNameInLxd = lxdLanrovelSoftwareIdentification.GetPropertyValue("ProjectName");
            if (projectNameInLxd == null)
            {
                return true;
            }
            string projectNameOnline = GetStringValueFromIntegerSubCodes(connection, onlineIdentification, 2114, 1, 13);
            if (projectNameOnline == null)
            {
                return false;
            }

            if (projectNameOnline.Length > 50)
            {
                projectNameOnline = projectNameOnline.Substring(0, 50);
            }

            if (projectNameOnline.Equals(projectNameInLxd))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Tests only the character at index 7, accepting upper or lower case. The string needs at
        /// least eight characters, which any EKZ that passed CheckEkz has.
        /// </summary>
        internal static bool IsGlobalDriveDeviceWithPLC(string ekz)
        {
            //In EntryNumber the eigth digit tells if the device is equipped with PLC. I if it is, otherwise D.
            if (ekz[7].Equals('i') || ekz[7].Equals('I'))
            {
                return true;
            }
            return false;
        }
    }
}
