/*
 * One-way WPF binding converter that turns a System.Drawing image into a BitmapImage by encoding
 * it into memory and decoding it again; any other value yields null.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Data;
using System.Windows.Media.Imaging;

namespace Lanrovel.Safety.EditorModule.Views
{
    public class ImageToSourceConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            Image image = value as Image;

            if (image != null)
            {
                BitmapImage bitmapimage = new BitmapImage();
                bitmapimage.BeginInit();
                bitmapimage.StreamSource = new MemoryStream();

                // Saved in the image's original format, so no re-encoding to another format
                // happens.
                image.Save(bitmapimage.StreamSource, image.RawFormat);
                // Rewinding is needed because saving leaves the position at the end, and EndInit
                // decodes from the current position.
                bitmapimage.StreamSource.Seek(0, SeekOrigin.Begin);

                bitmapimage.EndInit();

                return bitmapimage;
            }

            return null;
        }

        /// <summary>
        /// Changes from the target are ignored and never written back.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Binding.DoNothing;
        }
    }
}
