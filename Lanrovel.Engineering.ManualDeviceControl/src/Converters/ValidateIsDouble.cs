using System.Globalization;
using System.Windows.Controls;

namespace Lanrovel.Engineering.ManualDeviceControl.Main.Services.Converters
{
    /// <summary>
    /// Accepts only an entry that reads as a number.
    /// </summary>
    public class ValidateIsDouble : ValidationRule
    {
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            return double.TryParse(value as string, NumberStyles.Float, cultureInfo, out _)
                ? ValidationResult.ValidResult
                : new ValidationResult(false, "Enter a number.");
        }
    }
}
