/*
 * Chooses a style from ProgressHealth flags, checked in priority order: rollback, then error, then
 * warning. For example, Error together with Warning gives StyleError. Values with none of these
 * flags, or values that are not ProgressHealth, get StyleInfo.
 */
using System;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Data;
using Lanrovel.Setup.Frame.Contracts;

namespace Lanrovel.Setup.Frame.Gui.Common.Converter
{
	[ValueConversion(typeof (ProgressHealth), typeof (Style))]
	public class HealthToStyleConverter : IValueConverter
	{
		public Style StyleError { get; set; }

		public Style StyleInfo { get; set; }

		public Style StyleRollback { get; set; }

		public Style StyleWarning { get; set; }

		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (value is ProgressHealth health)
			{
				if (health.HasFlag(ProgressHealth.RollbackActive))
				{
					// Falls back to the error style when no rollback style is configured.
					return StyleRollback ?? StyleError;
				}

				if (health.HasFlag(ProgressHealth.Error))
				{
					return StyleError;
				}

				if (health.HasFlag(ProgressHealth.Warning))
				{
					return StyleWarning;
				}
			}

			return StyleInfo;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException();
		}
	}
}
