/*
 * Picks one of three configurable styles from a boolean. A non-boolean value, or a true or false
 * whose style is unset, gets StyleFallback.
 */
using System;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Data;

namespace Lanrovel.Setup.Frame.Gui.Common.Converter
{
	[ValueConversion(typeof (bool), typeof (Style))]
	public class BoolToStyleConverter : IValueConverter
	{
		public Style StyleFallback { get; set; }

		public Style StyleForFalse { get; set; }

		public Style StyleForTrue { get; set; }

		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			var style = StyleFallback;
			if (value is bool val)
			{
				style = val ? StyleForTrue : StyleForFalse;
			}

			return style ?? StyleFallback;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException();
		}
	}
}
