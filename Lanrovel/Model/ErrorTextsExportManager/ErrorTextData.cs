namespace Lanrovel.Model.ErrorTextsExportManager
{
    /// <summary>
    /// One error of a device in the error text export: its number in decimal and hexadecimal and
    /// its German, English and French texts.
    /// </summary>
    public class ErrorTextData
    {
        public ErrorTextData(string decimalNumber, string hexValue, string germanText, string englishText, string frenchText)
        {
            this.DecimalNumber = decimalNumber;
            this.HexValue = hexValue;
            this.GermanText = germanText;
            this.EnglishText = englishText;
            this.FrenchText = frenchText;
        }

        public string DecimalNumber { get; }

        public string HexValue { get; }

        public string GermanText { get; }

        public string EnglishText { get; }

        public string FrenchText { get; }
    }
}
