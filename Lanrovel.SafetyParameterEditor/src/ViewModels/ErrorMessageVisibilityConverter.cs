/*
 * Maps an error-message string to Visibility for bindings: null, empty or non-string values give
 * Hidden, which keeps the layout space, and any text gives Visible; ConvertBack leaves the source
 * unchanged.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

using Lanrovel.SafetyParameterEditor.Properties;

namespace Lanrovel.SafetyParameterEditor.ViewModels
{
    public class ErrorMessageVisibilityConverter : IValueConverter
    {
        public Object Convert(Object value, Type targetType, Object parameter, CultureInfo culture)
        {
            return string.IsNullOrEmpty(value as string) ? Visibility.Hidden : Visibility.Visible;
        }

        public Object ConvertBack(Object value, Type targetType, Object parameter, CultureInfo culture)
        {
            return Binding.DoNothing;
        }
    }
}
