/*
 * Parses the comment block of an lfw header into identifier, version, variant name, free comment
 * text and per-file firmware entries, depending on the target device. The constructor moves one
 * read position through the byte array in a fixed order: identifier, version, an optional variant,
 * a format tag, a content field, an optional file count, and then entries separated by ';'
 * characters that TagCheck verifies. ReadSection decodes each entry into an LfwFileExtended bound
 * to a controller taken from the Content bit mask. The highest variant number seen per controller
 * is kept for GetMaxNumberOfVariantsForController. Any missing separator or short block makes the
 * constructor return early, leaving later properties at their defaults and FileEntries null.
 */
using System;

namespace Lanrovel.Implementations.Firmware
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Text;
    using Lanrovel.Engineering;
    using Lanrovel.Model.Firmware;

    using ReadOnlyFileList = Lanrovel.Engineering.ReadOnlyCollection<Lanrovel.Model.Firmware.ILfwFileSingle>;

    /// <summary>
    /// Extends comment data.
    /// </summary>
    public class ExtendedCommentData
    {
        #region Private fields

        /// <summary>
        /// Length of C9400EX.
        /// </summary>
        private const int C9400EkzSize = 6;

        /// <summary>
        /// Length of a C9400 version.
        /// </summary>
        private const int C9400VersionSize = 11;

        /// <summary>
        /// Size of Identification string.
        /// </summary>
        private const int CIdentStringLength = 2;

        /// <summary>
        /// Identification of bin-file information in comment tag.
        /// </summary>
        private const string C8400HeaderInfoTag = "8400 Bin-File-Info";

        /// <summary>
        /// Identification of bin-file information for the case of more used controller in comment tag.
        /// </summary>
        public const string CExHeaderInfoTag = "Ext. Bin-File-Info";

        /// <summary>
        /// Length of tag '8400 Bin-File-Info' at begin of comment area.
        /// </summary>
        private const int C8400HeaderInfoTagLen = 18;

        /// <summary>
        /// Length of information block content.
        /// </summary>
        private const int CContentLength = 4;

        /// <summary>
        /// Length of information block number of files.
        /// </summary>
        private const int CNumFilesLength = 4;

        /// <summary>
        /// Length of of comment entry for one file.
        /// </summary>
        private const int C8400ExEntryLength = 33;

        /// <summary>
        /// Length of of comment entry for one file in the old format.
        /// </summary>
        private const int C8400OldFormatExEntryLength = 53;

        /// <summary>
        /// The bit mask for getting used bit fields.
        /// </summary>
        private const uint CMaskContentInfo = 8191;

        /// <summary>
        /// The indicator for new format.
        /// </summary>
        private const uint CNew8400Format = 4096;

        /// <summary>
        /// Maximum useable bits.
        /// </summary>
        private const int CMaxUsableBits = 12;

        /// <summary>
        /// Stores max variant no for every controller.
        /// </summary>
        private IDictionary<uint, uint> MaxVariantsOfController;
        #endregion

        /// <summary>
        /// Standard constructor
        /// </summary>
        /// <param name="comment">block comment section.</param>
        /// <param name="initialVersion">initial version from lfw header</param>
        /// <param name="initialVariant">initial variant from lfw header</param>
        /// <param name="target">the target device</param>
        public ExtendedCommentData(byte[] comment, string initialVersion, string initialVariant, TargetType target)
        {
            // True when the header variant is non-empty and contains neither "_EX_" nor "_EY_".
            // Only when it is false is a variant name read from the comment bytes, so an empty or
            // null header variant always takes the comment path.
            bool containsSidInformation = !string.IsNullOrEmpty(initialVariant) && !initialVariant.Contains("_EX_") && !initialVariant.Contains("_EY_");
            // All text fields are decoded as UTF-8 while the offsets below count bytes. Offsets
            // and characters line up only for single-byte content.
            var encoding = new UTF8Encoding();
            // Only the listed targets are parsed; any other target leaves every property null or
            // zero.
            switch (target)
            {
                // 8400 EDS files carry no structured block: version and variant come straight from
                // the header, and the whole comment is kept as text.
                case TargetType.Drive8400Eds:
                    FullVersion = initialVersion;
                    VariantName = initialVariant;
                    Comment = encoding.GetString(comment);
                    break;
                case TargetType.DriveSynco:
                case TargetType.DriveSynqNet:
                case TargetType.DriveMaster:
                case TargetType.DriveScAxi:
                case TargetType.DriveScEk3:
                   // the comment area contains information about the extended file format.
                    {
                        // Layout starts with the identifier in bytes 0-5 and an 11-character
                        // version in bytes 6-16.
                        Identifier = encoding.GetString(comment, 0, C9400EkzSize);     // 6 = C9400EX-Zaehler.
                        var pos = C9400EkzSize;
                        // 11 = 9400 software version.
                        FullVersion = encoding.GetString(comment, pos, C9400VersionSize);
                        pos += C9400VersionSize;
                        if (FullVersion.Split(new[] { '.' }).Length != 4)
                        {
                            return;
                        }

                        VariantName = initialVariant;
                        if (!containsSidInformation)
                        {
                            // Variant of version can differ from variant of lfw header.
                            // 2 is the length of the two digits identifier string which defines the length of the variant name string.
                            var lenVarName = Convert.ToInt32(encoding.GetString(comment, pos, 2), CultureInfo.InvariantCulture);
                            pos += 2;
                            var variant = encoding.GetString(comment, pos, lenVarName);
                            var fullVersionSplitted = this.FullVersion.Replace('.', '_');
                            this.VariantName = string.Format(CultureInfo.InvariantCulture, "{0}_{1}", variant, fullVersionSplitted.Substring(0, 5));
                            pos += lenVarName;
                        }

                        var formatTag = string.Empty;
                        // The tag is read only when more than 18 bytes remain. If the comment ends
                        // exactly after 18 more bytes, the tag stays empty and those bytes fall to
                        // the unknown-format branch as plain text.
                        if (pos + C8400HeaderInfoTagLen < comment.Length)
                        {
                            formatTag = encoding.GetString(comment, pos, C8400HeaderInfoTagLen);
                        }

                        // Both known tags are 18 characters long, which is why
                        // C8400HeaderInfoTagLen advances pos for either one.
                        switch (formatTag)
                        {
                            case C8400HeaderInfoTag:
                                pos += C8400HeaderInfoTagLen;
                                // Each tag must be followed by a ';' byte; the increment after the
                                // check steps over it.
                                if (!TagCheck(comment, pos))
                                {
                                    return;
                                }
                                ++pos;
                                // The 8400 tag implies info version 0 with fixed 33-byte entries.
                                this.InfoVersion = 0;
                                this.InfoSectionLength = C8400ExEntryLength;
                                break;

                            case CExHeaderInfoTag:
                                pos += C8400HeaderInfoTagLen;
                                if (!TagCheck(comment, pos))
                                {
                                    return;
                                }
                                ++pos;

                                // Version number of info section format.
                                var verNumber = comment[pos];
                                ++pos;

                                // Length of one comment sequence
                                this.InfoSectionLength = (ushort)(comment[pos] << 8);
                                ++pos;
                                this.InfoSectionLength |= comment[pos];
                                ++pos;

                                // Version 0 selects the 33-character entry layout in ReadSection.
                                // Any other value selects the layout with hardware ident and
                                // bootloader strings, which reads up to index 59 of each entry.
                                this.InfoVersion = verNumber;
                                break;

                            default:
                                // unknown format
                                this.Comment = encoding.GetString(comment, pos, comment.Length - pos);
                                return;
                        }

                        // Content is four ASCII decimal digits, e.g. "4099"; if they do not parse,
                        // Content stays 0.
                        var binInfo = encoding.GetString(comment, pos, CContentLength);
                        pos += CContentLength;
                        if (ushort.TryParse(binInfo, NumberStyles.Integer, CultureInfo.InvariantCulture, out var value))
                        {
                            this.Content = value;
                        }

                        // The CNew8400Format bit marks the layout that carries an explicit file
                        // count. With "4099" it is set, since 4099 & 4096 equals 4096.
                        var anyformat = (this.Content & CNew8400Format) == CNew8400Format;
                        if (!TagCheck(comment, pos))
                        {
                            return;
                        }
                        ++pos;

                        // In that layout a four-digit decimal file count and another ';' follow.
                        // If the count does not parse, NumberOfFiles stays 0 and no entries are
                        // read.
                        if (anyformat)
                        {
                            // New format.
                            var numFiles = encoding.GetString(comment, pos, CNumFilesLength);
                            pos += CNumFilesLength;
                            if (ushort.TryParse(numFiles, NumberStyles.Integer, CultureInfo.InvariantCulture, out ushort valueNo))
                            {
                                this.NumberOfFiles = valueNo;
                            }

                            if (!TagCheck(comment, pos))
                            {
                                return;
                            }
                            ++pos;
                        }

                        List<ILfwFileSingle> fileEntries = new List<ILfwFileSingle>();
                        // The tag read earlier decides how the remaining bytes are split into file
                        // entries.
                        switch (formatTag)
                        {
                            case C8400HeaderInfoTag:
                                if (anyformat)
                                {
                                    // Process 8400 comment.
                                    // Check we have the complete file info block.
                                    if ((this.NumberOfFiles * C8400ExEntryLength) > (comment.Length - pos))
                                    {
                                        return;
                                    }

                                    // Everything after NumberOfFiles × 33 bytes of entries is free
                                    // comment text. For example, 2 files at pos 60 in a 200-byte
                                    // comment give a Comment starting at byte 126 and 74 bytes
                                    // long.
                                    this.Comment = encoding.GetString(comment, pos + (((int)this.NumberOfFiles) * C8400ExEntryLength), (int)(comment.Length - pos - (this.NumberOfFiles * C8400ExEntryLength)));

                                    var firstController = true;
                                    uint workingController = 0;
             
                                    // The mask is built from Content, so its set bits decide which
                                    // controllers the entries are assigned to, in the order
                                    // GetNextUsedController yields them.
                                    var maskController = new BitField();
                                    maskController.FillField();
                                    maskController.Mask = this.Content;

                                    // Recreated on each parse and given one entry each time the
                                    // loop closes a controller group.
                                    this.MaxVariantsOfController = new Dictionary<uint, uint>();
                                    // New independend information block.
                                    for (int i = 0; i < this.NumberOfFiles; i++)
                                    {
                                        var restComment = encoding.GetString(comment, pos + (i * C8400ExEntryLength), C8400ExEntryLength);
                                        if (firstController)
                                        {
                                            // A controller is fetched only at the start of a
                                            // group, passing the previous controller; the first
                                            // call passes 0.
                                            workingController = LfwExtended.GetNextUsedController(maskController, workingController);
                                            firstController = false;
                                        }

                                        // A null result means a separator was missing. The whole
                                        // parse then stops and FileEntries is not set.
                                        var partialResult = ReadSection(workingController, restComment, this.InfoVersion);
                                        if (partialResult == null)
                                        {
                                            return;
                                        }

                                        uint nextVariantNumber = 0;
                                        // For every entry except the last, the next entry's
                                        // leading variant number is peeked. For the last entry it
                                        // stays 0, which always closes the group.
                                        if (i < (this.NumberOfFiles - 1))
                                        {
                                            var previewVariant = encoding.GetString(comment, pos + ((i + 1) * C8400ExEntryLength), C8400ExEntryLength);
                                            nextVariantNumber = this.GetVariantNumberOfNextFile(previewVariant);
                                        }

                                        // A group ends when this entry has variant 0 or the next
                                        // variant does not increase, and the current variant is
                                        // then recorded as the maximum. Example: variants
                                        // 1,2,3,1,2 store 3 for the first controller and 2 for the
                                        // second. Dictionary.Add throws if one controller closes
                                        // two groups.
                                        if (partialResult.VariantNo == 0 || nextVariantNumber <= partialResult.VariantNo)
                                        {
                                            this.MaxVariantsOfController.Add(workingController, partialResult.VariantNo);
                                            firstController = true;
                                        }

                                        fileEntries.Add(partialResult);
                                    }
                                    FileEntries = new ReadOnlyFileList(fileEntries);
                                }
                                else
                                {
                                    // Process old, extended 9400, format.
                                    if (C8400OldFormatExEntryLength > (comment.Length - pos))
                                    {
                                        return;
                                    }

                                    // The old layout holds one 53-character block of entries
                                    // followed by free comment text.
                                    this.Comment = encoding.GetString(comment, pos + C8400OldFormatExEntryLength, comment.Length - pos - C8400OldFormatExEntryLength);
                                    var restComment = encoding.GetString(comment, pos, C8400OldFormatExEntryLength);

                                    // There are three fixed 18-character blocks: 8 hex digits of
                                    // size, ';', 8 hex digits of checksum, ';'. The third block
                                    // omits its final ';', so 2 × 18 + 17 gives the 53-character
                                    // length.
                                    for (int i = 0; i < 3; i++)
                                    {
                                        uint controller = 0;
                                        // The first and third entries get controller 0x01 and the
                                        // second gets 0x02.
                                        switch (i)
                                        {
                                            case 0:
                                                controller = 0x01;
                                                break;
                                            case 1:
                                                controller = 0x02;
                                                break;
                                            case 2: // SC axi.
                                                controller = 0x01;
                                                break;
                                        }

                                        var partialResult = new LfwFileExtended(controller);
                                        // A hex value that fails to parse leaves FirmwareSize or
                                        // FirmwareChecksum unset instead of aborting; only a
                                        // missing ';' aborts.
                                        if (uint.TryParse(restComment.Substring(i * C8400HeaderInfoTagLen, 8), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out uint firmwareSize))
                                        {
                                            partialResult.FirmwareSize = firmwareSize;
                                        }

                                        if (!TagCheck(restComment.Substring(8 + (i * C8400HeaderInfoTagLen), 1)))
                                        {
                                            return;
                                        }

                                        if (uint.TryParse(restComment.Substring(9 + (i * C8400HeaderInfoTagLen), 8), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out uint firmwareChecksum))
                                        {
                                            partialResult.FirmwareChecksum = firmwareChecksum;
                                        }

                                        // The trailing ';' is checked only for the first two
                                        // blocks, because the third block ends the 53-character
                                        // area.
                                        if ((i < 2) && !TagCheck(restComment.Substring(17 + (i * C8400HeaderInfoTagLen), 1)))
                                        {
                                            return;
                                        }

                                        fileEntries.Add(partialResult);
                                    }

                                    FileEntries = new ReadOnlyFileList(fileEntries);
                                }

                                break;
                            
                            case CExHeaderInfoTag:
                                {
                                    // The extended tag is accepted only together with the
                                    // new-format bit, since the number of entries comes from the
                                    // file count field.
                                    if (!anyformat)
                                    {
                                        return;
                                    }

                                    // Check we have the complete file info block.
                                    if ((this.NumberOfFiles * this.InfoSectionLength) > (comment.Length - pos))
                                    {
                                        return;
                                    }

                                    // Same split as in the 8400 case, but using the entry length
                                    // read from the header instead of the fixed 33.
                                    this.Comment = encoding.GetString(comment, pos + (((int)this.NumberOfFiles) * this.InfoSectionLength), (int)(comment.Length - pos - (this.NumberOfFiles * this.InfoSectionLength)));

                                    var firstController = true;
                                    uint workingController = 0;

                                    var maskController = new BitField();
                                    maskController.FillField();
                                    maskController.Mask = this.Content;

                                    this.MaxVariantsOfController = new Dictionary<uint, uint>();
                                    for (int i = 0; i < this.NumberOfFiles; i++)
                                    {
                                        // Each slice is InfoSectionLength characters long.
                                        // ReadSection reads at fixed indices inside it, up to 32
                                        // for version 0 and up to 59 otherwise.
                                        var restComment = encoding.GetString(comment, pos + (i * this.InfoSectionLength), this.InfoSectionLength);
                                        if (firstController)
                                        {
                                            workingController = LfwExtended.GetNextUsedController(maskController, workingController);
                                            firstController = false;
                                        }

                                        var partialResult = ReadSection(workingController, restComment, this.InfoVersion);
                                        if (partialResult == null)
                                        {
                                            return;
                                        }

                                        uint nextVariantNumber = 0;
                                        if (i < (this.NumberOfFiles - 1))
                                        {
                                            var previewVariant = encoding.GetString(comment, pos + ((i + 1) * this.InfoSectionLength), this.InfoSectionLength);
                                            nextVariantNumber = this.GetVariantNumberOfNextFile(previewVariant);
                                        }

                                        if (partialResult.VariantNo == 0 || nextVariantNumber <= partialResult.VariantNo)
                                        {
                                            this.MaxVariantsOfController.Add(workingController, partialResult.VariantNo);
                                            firstController = true;
                                        }

                                        fileEntries.Add(partialResult);
                                    }

                                    FileEntries = new ReadOnlyFileList(fileEntries);
                                }

                                break;
                        }                        
                    }

                    break;
            }
        }

        #region Respective members
        /// <summary>
        /// Reads the leading three-digit decimal variant number of an entry. A non-numeric prefix
        /// yields 0, which closes the current controller group.
        /// </summary>
        private uint GetVariantNumberOfNextFile(string preview)
        {
            uint.TryParse(preview.Substring(0, 3), NumberStyles.Integer, CultureInfo.InvariantCulture, out uint variantNumberOfNextFile);
            return variantNumberOfNextFile;
        }

        /// <summary>
        /// Tries to read a section of comments.
        /// </summary>
        /// <param name="controller">current controller.</param>
        /// <param name="restComment">Comment section.</param>
        /// <param name="infoVersion">Version of information section.</param>
        /// <returns>Returns read section or null.</returns>
        private static ILfwFileSingle ReadSection(uint controller, string restComment,
            byte infoVersion)
        {
            // Entry layout by character index: 0-2 decimal variant, 3 ';', 4-11 hex size, 12 ';',
            // 13-20 hex checksum, 21 ';', then a version-dependent tail. Numbers that do not parse
            // are skipped, but a missing ';' returns null.
            var section = new LfwFileExtended(controller);

            // Variante of CPU code.
            if (uint.TryParse(restComment.Substring(0, 3), NumberStyles.Integer, CultureInfo.InvariantCulture, out uint variantNo))
            {
                section.VariantNo = variantNo;
            }

            if (!TagCheck(restComment.Substring(3, 1)))
            {
                return null;
            }

            if (uint.TryParse(restComment.Substring(4, 8), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out uint firmwareSize))
            {
                section.FirmwareSize = firmwareSize;
            }

            // CMaxUsableBits is used here only as index 12, the separator after the size.
            if (!TagCheck(restComment.Substring(CMaxUsableBits, 1)))
            {
                return null;
            }

            if (uint.TryParse(restComment.Substring(13, 8), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out uint firmwareChecksum))
            {
                section.FirmwareChecksum = firmwareChecksum;
            }

            if (!TagCheck(restComment.Substring(21, 1)))
            {
                return null;
            }

            // Id String of hardware and minimum Version of bootloader to update.
            if (0 == infoVersion)
            {
                // Version 0 has ten decimal digits at 22-31 and ';' at 32, ending exactly at the
                // 33-character entry length. HardwareIdentString is set to empty only when the id
                // parses.
                if (uint.TryParse(restComment.Substring(22, 10), NumberStyles.Integer, CultureInfo.InvariantCulture, out uint hardwareInterfaceId))
                {
                    section.HardwareInterfaceId = hardwareInterfaceId;
                    section.HardwareIdentString = string.Empty;
                }

                if (!TagCheck(restComment.Substring(32, 1)))
                {
                    return null;
                }
            }
            else
            {
                // Other versions have an 18-character hardware ident string at 22-39, ';' at 40,
                // an 18-character bootloader version at 41-58 and ';' at 59.
                section.HardwareIdentString = restComment.Substring(22, C8400HeaderInfoTagLen);
                if (!TagCheck(restComment.Substring(40, 1)))
                {
                    return null;
                }

                section.MinBootLoaderVersion = restComment.Substring(41, C8400HeaderInfoTagLen);
                if (!TagCheck(restComment.Substring(59, 1)))
                {
                    return null;
                }
            }

            return section;
        }

        /// <summary>
        /// Check current comment entry and its length of elements.
        /// </summary>
        /// <param name="comment">Comment area of lfw file.</param>
        /// <param name="pos">Actual reading position.</param>
        /// <returns>Returns true on success.</returns>
        private static bool TagCheck(byte[] comment, int pos)
        {
            // Decodes the single byte at pos and returns true only when it is ';'. The
            // case-insensitive comparison acts as an exact match for this character.
            var retStr = new UTF8Encoding().GetString(comment, pos, 1);

            if (string.Compare(retStr, ";", StringComparison.OrdinalIgnoreCase) == 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Check current comment entry and its length of elements.
        /// </summary>
        /// <param name="tag">Comment area of lfw file.</param>
        /// <returns>Returns true on success.</returns>
        private static bool TagCheck(string tag)
        {
            // Check end of block.
            if (string.Compare(tag, ";", StringComparison.OrdinalIgnoreCase) == 0)
            {
                // Any input other than exactly ";", whether longer, empty or null, reports false.
                return true;
            }

            return false;
        }
        #endregion
        #region Public properties

        /// <summary>
        /// Gets comment area.
        /// </summary>
        public string Comment { get; internal set; }

        /// <summary>
        /// Gets string of identification.
        /// </summary>
        public string Identifier { get; internal set; }

        /// <summary>
        /// Gets full version.
        /// </summary>
        public string FullVersion { get; internal set; }

        /// <summary>
        /// Gets 9400 variant name.
        /// </summary>
        public string VariantName { get; internal set; }

        /// <summary>
        /// Gets version of information section.
        /// </summary>
        public byte InfoVersion { get; internal set; }

        /// <summary>
        /// Gets length information section.
        /// </summary>
        public ushort InfoSectionLength { get; internal set; }

        /// <summary>
        /// Gets content information.
        /// </summary>
        public ushort Content { get; internal set; }

        /// <summary>
        /// Gets value of identification tag.
        /// </summary>
        public uint NumberOfFiles { get; internal set; }

        /// <summary>
        /// Gets extended comment file entries.
        /// </summary>
        public Lanrovel.Engineering.IReadOnlyCollection<ILfwFileSingle> FileEntries { get; internal set; }

        /// <summary>
        /// Max number of variants.
        /// </summary>
        public uint GetMaxNumberOfVariantsForController(uint currentController)
        {
            // Returns 0 when no counted entries were parsed, so the dictionary is null, or when
            // the controller never closed a group.
            if (this.MaxVariantsOfController != null && this.MaxVariantsOfController.Any()
                                                     && this.MaxVariantsOfController.ContainsKey(currentController))
            {
                return this.MaxVariantsOfController[currentController];
            }

            return 0;
        }
        #endregion
    }
}
