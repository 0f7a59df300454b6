/*
 * Maps application file kinds (ApplicationIndexes flags) to file extensions and reads values out
 * of a file's display data. The extension lookup and the known-types list carry the same six kind
 * and extension pairs; LdaXml and the flags above it get none. GetSingleApplicationDataIndexValue
 * scans a file's FileInfo for an ApplicationDataIndex key, and the two subtype methods convert
 * ApplicationArchiveSubType to and from fixed identifier strings, each inverting the other for the
 * three defined subtypes.
 */
namespace Lanrovel.Model.ApplicationData
{
    using System;
    using System.Collections.Generic;

    public class ApplicationDataType
    {
        /// <summary>
        /// The loop tries bits 0 to 6 (1 &lt;&lt; iType gives 1 to 64, so iType 4 yields 16, the
        /// GdcParameter case); 64 has no case and is dropped, leaving six entries.
        /// </summary>
        private const int NumberOfKnownTypes = 7;

        public string Name { get; set; }

        public ApplicationIndexes Index { get; set; }

        public ApplicationIndexes InternalIndex { get; set; }

        public string Extension { get; set; }

        /// <summary>
        /// Tests by equality, not by flag, so a combined value such as LflApplication | BinProgram
        /// (3) matches no branch and returns an empty string, as do None and LdaXml; aliases equal
        /// to 1, such as Lfl, return lfl.
        /// </summary>
        public static string GetExtensionForIndex(ApplicationIndexes applicationIndex)
        {
            if (ApplicationIndexes.LflApplication == applicationIndex)
            {
                return "lfl";
            }
            else if (ApplicationIndexes.GdcParameter == applicationIndex)
            {
                return "gdc";
            }
            else if (ApplicationIndexes.BinProgram == applicationIndex)
            {
                return "bin";
            }
            else if (ApplicationIndexes.LC9Curve == applicationIndex)
            {
                return "lc9";
            }
            else if (ApplicationIndexes.LC7Curve == applicationIndex)
            {
                return "lc7";
            }
            else if (ApplicationIndexes.LdaArchive == applicationIndex)
            {
                return "lda";
            }

            return string.Empty;
        }

        /// <summary>
        /// Builds a new list on every get; entries come out in bit order (lfl, bin, lc9, lc7, gdc,
        /// lda), not in the order the cases are written.
        /// </summary>
        public static System.Collections.ObjectModel.ReadOnlyCollection<ApplicationExtension> GetKnownDataTypes
        {
            get
            {
                System.Collections.Generic.List<ApplicationExtension> applicationTypeList = new List<ApplicationExtension>();
                for (int iType = 0; iType < NumberOfKnownTypes; iType++)
                {
                    ApplicationExtension applicationType = new ApplicationExtension { Index = ApplicationIndexes.None, Extension = string.Empty };
                    switch (1 << iType)
                    {
                        case 1:
                            applicationType.Index = ApplicationIndexes.LflApplication;
                            applicationType.Extension = "lfl";
                            break;

                        case 16:
                            applicationType.Index = ApplicationIndexes.GdcParameter;
                            applicationType.Extension = "gdc";
                            break;

                        case 2:
                            applicationType.Index = ApplicationIndexes.BinProgram;
                            applicationType.Extension = "bin";
                            break;

                        case 4:
                            applicationType.Index = ApplicationIndexes.LC9Curve;
                            applicationType.Extension = "lc9";
                            break;

                        case 8:
                            applicationType.Index = ApplicationIndexes.LC7Curve;
                            applicationType.Extension = "lc7";
                            break;

                        case 32:
                            applicationType.Index = ApplicationIndexes.LdaArchive;
                            applicationType.Extension = "lda";
                            break;
                    }

                    if (applicationType.Index != ApplicationIndexes.None)
                    {
                        applicationTypeList.Add(applicationType);
                    }
                }

                return new System.Collections.ObjectModel.ReadOnlyCollection<ApplicationExtension>(applicationTypeList);
            }
        }

        /// <summary>
        /// Returns the first matching entry's text, so later entries with the same DataIndex are
        /// never read; a null file, a null FileInfo or no match all give an empty string, which
        /// callers cannot tell apart from a stored empty text.
        /// </summary>
        public static string GetSingleApplicationDataIndexValue(IApplicationDataFile appDataFile, ApplicationDataIndex appDataIndex)
        {
            if ((null == appDataFile) || (null == appDataFile.FileInfo))
            {
                return string.Empty;
            }

            foreach (IApplicationFileDisplayData fileInfo in appDataFile.FileInfo)
            {
                if (fileInfo.DataIndex == (int)appDataIndex)
                {
                    return fileInfo.DataText;
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// A string switch compares exactly, case included, and the third identifier is upper case
        /// while the first two are lower case, so differently cased input, like null, falls through
        /// to Undefined.
        /// </summary>
        public static ApplicationArchiveSubType GetLflSubTypeFromApplicationDataIndexString(string subType)
        {
            switch (subType)
            {
                case "c4ef607b-ab64-4aeb-b4cf-98a094ed5ce2":
                    return ApplicationArchiveSubType.LflClassic;
                case "2fffc10a-452b-4c58-8fd0-36b2387a6abf":
                    return ApplicationArchiveSubType.LflIncludedFolders;
                case "9630D931-6A8D-483E-A2E5-20931A207D8A":
                    return ApplicationArchiveSubType.Lda;
                default:
                    break;
            }

            return ApplicationArchiveSubType.Undefined;
        }

        /// <summary>
        /// Returns an empty string for Undefined or any other value, which the method above maps
        /// back to Undefined.
        /// </summary>
        public static string GetApplicationDataIndexStringFromLflSubType(ApplicationArchiveSubType subType)
        {
            switch (subType)
            {
                case ApplicationArchiveSubType.LflClassic:
                    return "c4ef607b-ab64-4aeb-b4cf-98a094ed5ce2";
                case ApplicationArchiveSubType.LflIncludedFolders:
                    return "2fffc10a-452b-4c58-8fd0-36b2387a6abf";
                case ApplicationArchiveSubType.Lda:
                    return "9630D931-6A8D-483E-A2E5-20931A207D8A";

                default:
                    break;
            }

            return string.Empty;
        }
    }
}
