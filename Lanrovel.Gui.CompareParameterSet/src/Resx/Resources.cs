/*
 * Holds the compare page's column headers, status messages and warning icon as fixed English
 * strings in code rather than entries read from a resource file. The suffixes 1a to 11 on the
 * message names number the texts describing how a value can differ from its reference.
 */
using System.Drawing;
using Lanrovel.Gui.Common;

namespace Lanrovel.Gui.CompareParameterSet.Resx
{
    /// <summary>
    /// The texts and icon of the compare page.
    /// </summary>
    internal static class Resources
    {
        internal static string Code => "Code";
        internal static string Subcode => "Subcode";
        internal static string Index => "Index";
        internal static string Subindex => "Subindex";
        internal static string Name => "Name";
        internal static string Value => "Value";
        internal static string Unit => "Unit";
        internal static string ReferenceValue => "Reference value";
        internal static string Reference => "(Reference)";
        /// <summary>
        /// Ends with a colon, so it reads as a lead-in to the text that follows it.
        /// </summary>
        internal static string WritingParameterValues => "Writing parameter values:";
        internal static string ParameterizationWithErrors => "The parameterisation finished with errors.";
        internal static string ParameterizationSuccessfully => "The parameterisation finished successfully.";
        /// <summary>
        /// 1a and 1b share the number 1: one is for a missing reference value, the other for a
        /// missing factory setting.
        /// </summary>
        internal static string ReferenceValueDoesNotExist1a => "The reference value does not exist.";
        internal static string FactorySettingDoesNotExist1b => "The factory setting does not exist.";
        internal static string ParameterDoesNotExist2 => "The parameter does not exist in the device.";
        internal static string DataTypesAreDifferent3 => "The data types are different.";
        internal static string UnitsAreDifferent4 => "The units are different.";
        internal static string RangesAreDifferent5 => "The value ranges are different.";
        internal static string ValueIsInvalidButThereIsAValidReferenceValue6 => "The value is invalid, but there is a valid reference value.";
        internal static string ValuesAreDifferent7 => "The values are different.";
        internal static string ReferenceValueDoesNotFitTheDevice8 => "The reference value does not fit the device.";
        internal static string ThisIsAReadingParameter9 => "This is a reading parameter.";
        internal static string RawValuesAreDifferent10 => "The raw values are different.";
        /// <summary>
        /// Unlike ValuesAreDifferent7, this text says the difference is below the display accuracy,
        /// so the shown values may look equal.
        /// </summary>
        internal static string ValuesAreDifferentDifferenceIsLessThanAccuracyOfDisplay11 => "The values are different; the difference is less than the accuracy of the display.";
        internal static string DescReadingParameter => "Reading parameter";
        /// <summary>
        /// Returns Icons.WarningIcon on each read; nothing is cached here.
        /// </summary>
        internal static Image ic_warning4_16x16 => Icons.WarningIcon;
    }
}
