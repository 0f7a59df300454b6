/*
 * Maps each of the four known LogLevel values to its configured style. Any unset style, any other
 * level and any value that is not a LogLevel fall back to StyleFallback.
 */
using System;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Data;
using Lanrovel.Setup.Frame.Contracts.Gui;

namespace Lanrovel.Setup.Frame.Gui.Common.Converter
{
	[ValueConversion(typeof (LogLevel), typeof (Style))]
	public class LogLevelToStyleConverter : IValueConverter
	{
		public Style StyleDebug { get; set; }

		public Style StyleError { get; set; }

		public Style StyleFallback { get; set; }

		public Style StyleInfo { get; set; }

		public Style StyleWarning { get; set; }

		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (value is LogLevel level)
			{
				switch (level)
				{
					case LogLevel.Error:
						return StyleError ?? StyleFallback;
					case LogLevel.Warn:
						return StyleWarning ?? StyleFallback;
					case LogLevel.Info:
						return StyleInfo ?? StyleFallback;
					case LogLevel.Debug:
						return StyleDebug ?? StyleFallback;
				}
			}

			return StyleFallback;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException();
		}
	}
}
