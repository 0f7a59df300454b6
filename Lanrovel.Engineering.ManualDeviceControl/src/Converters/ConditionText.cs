using System;
using System.Globalization;
using System.Windows.Data;
using Lanrovel.Engineering.ManualDeviceControl.Main.Services.Contracts;

namespace Lanrovel.Engineering.ManualDeviceControl.Strategies.Contracts.Converters
{
    /// <summary>
    /// Shows a condition result as its title, followed by its error where reading the condition failed.
    /// Built with the contracts of the results (210), which the strategy contracts do not see.
    /// </summary>
    public class ConditionText : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var result = value as IConditionResult;
            if (result == null)
            {
                return value?.ToString();
            }

            return result.Error == null ? result.DisplayTitle : result.DisplayTitle + ": " + result.Error.Message;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
