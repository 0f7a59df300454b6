/*
 * Turns a relative path string or a Uri into a frozen bitmap and caches it in a static dictionary
 * keyed by URI text. Strings are resolved against the application's site of origin through the
 * pack URI prefix. Any failure while building the URI or loading the image yields FallbackImage. A
 * failed load is not cached, because Add runs only after Read returns, so it is tried again next
 * time.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Lanrovel.Setup.Frame.Gui.Common.Converter
{
	[ValueConversion(typeof (string), typeof (ImageSource))]
	public class DynamicImageConverter : IValueConverter
	{
		private const string UriHeader = "pack://siteoforigin:,,,/";
		/// <summary>
		/// Shared by all converter instances and never cleared, so each distinct image stays in
		/// memory for the process lifetime.
		/// </summary>
		private static readonly Dictionary<string, ImageSource> Cache;

		static DynamicImageConverter()
		{
			Cache = new Dictionary<string, ImageSource>();
		}

		public ImageSource FallbackImage { get; set; }

		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			ImageSource result = FallbackImage;

			try
			{
				switch (value)
				{
					case string imagePath:
						result = GetImageSource(new Uri(UriHeader + imagePath));
						break;
					case Uri imageUri:
						result = GetImageSource(imageUri);
						break;
					default:
						result = FallbackImage;
						break;
				}
			}
			catch
			{
				result = FallbackImage;
			}

			return result;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException();
		}

		private static ImageSource GetImageSource(Uri filePath)
		{
			string path = filePath.ToString();

			if (!Cache.ContainsKey(path))
			{
				Cache.Add(path, Read(filePath));
			}

			return Cache[path];
		}

		private static ImageSource Read(Uri file)
		{
			var bitmapImage = new BitmapImage();
			bitmapImage.BeginInit();
			bitmapImage.UriSource = file;
			// OnLoad reads the whole file during EndInit, and Freeze makes the bitmap immutable so
			// it can be shared from the cache.
			bitmapImage.CacheOption = BitmapCacheOption.OnLoad;
			bitmapImage.EndInit();
			bitmapImage.Freeze();
			return bitmapImage;
		}
	}
}
