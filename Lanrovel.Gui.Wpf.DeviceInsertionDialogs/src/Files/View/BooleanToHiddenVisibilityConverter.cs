using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Lanrovel.Gui.Wpf.DeviceInsertionDialogs.Files.View {
    /// <summary>
    /// A converter that converts a bool?/bool value to a Windows.Visibility.Visible if true
    /// otherwise it converts to a Windows.Visibility.Hidden
    /// </summary>
    public class BooleanToHiddenVisibilityConverter : IValueConverter {
        /// <summary>
        /// Convert a bool? or bool value to a Windows.Visibility.Visible if true
        /// otherwise it converts to a Windows.Visibility.Hidden
        /// </summary>
        /// <param name="value">The nullable bool or bool value to convert.</param>
        /// <param name="targetType">This parameter is not used.</param>
        /// <param name="parameter">This parameter is not used.</param>
        /// <param name="culture">This parameter is not used.</param>
        /// <returns>Returns a Windows.Visibility.Visible if true otherwise it converts to a Windows.Visibility.Hidden</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
            // Windows checkboxes enter a null state sometimes which is difficult to cope with.
            return (bool?)value == true ? Visibility.Visible : Visibility.Hidden;
        }

        /// <summary>
        /// This method is not implemented
        /// </summary>
        /// <param name="value">This parameter is not used.</param>
        /// <param name="targetType">This parameter is not used.</param>
        /// <param name="parameter">This parameter is not used.</param>
        /// <param name="culture">This parameter is not used.</param>
        /// <returns>Throws a System.NotImplementedException</returns>
        /// <exception cref="System.NotImplementedException">Always throws this exception.</exception>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
            // Visibility cannot be turned back into a bool, because Hidden comes both from false
            // and from a null checkbox state. This converter is therefore only usable in one-way
            // bindings. Hidden, unlike Collapsed, keeps the element's layout space.
            throw new NotImplementedException();
        }
    }
}
