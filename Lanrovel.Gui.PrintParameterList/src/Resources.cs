/*
 * Holds the print parameter list dialog's texts as fixed English literals. There is no
 * ResourceManager or Culture here, so the texts do not change with the UI culture.
 */
namespace Lanrovel.Gui.PrintParameterList
{
    /// <summary>
    /// The texts of the print parameter list dialog.
    /// </summary>
    internal static class Resources
    {
        internal static string Caption => "Print parameter list";

        internal static string FromAndToCannotBeEmpty => "Enter both the first and the last parameter of the range.";

        internal static string FromAndToDecimalOrHex => "Enter the range either in decimal or in hexadecimal (0x...) numbers.";

        internal static string FromAndToInvalidInputs => "The range is not valid.";

        /// <summary>
        /// The {0} placeholder must be filled through string.Format. Shown as it is, the braces
        /// appear literally.
        /// </summary>
        internal static string FromAndToOutOfRange => "The range must not go beyond {0}.";

        internal static string FromAndToPositiveValue => "The range must be given in positive numbers.";

        internal static string FromCannotBeGreaterThanTo => "The first parameter of the range cannot be greater than the last.";

        internal static string MultipleFilters => "Multiple filters";

        internal static string NoParameters => "There are no parameters to print.";

        internal static string Offline => "Offline";

        internal static string ParameterList => "Parameter list";

        internal static string Parameters => "Parameters";

        internal static string PrintStop => "The parameter sets were not uploaded; the parameter list is not printed.";

        internal static string PrintStop2 => "There are no devices to print the parameter list of.";

        /// <summary>
        /// Worded as a question, so it suits a prompt with yes and no answers rather than a plain
        /// notice.
        /// </summary>
        internal static string ReadParameterWithError => "Some parameters could not be read. Print anyway?";

        internal static string VisibleKeypad => "Parameters visible on the keypad";
    }
}
