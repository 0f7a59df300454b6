/*
 * Holds two WPF binding helpers. BindingProxy is a Freezable whose Data property can be bound
 * inside resources, where Freezables still receive the inherited DataContext, so elements outside
 * the visual tree can reach it through a StaticResource. IconTypeToStyleConverter maps a
 * DialogIcon to one of four styles that are set from XAML.
 */
using System.Windows;
using System.Windows.Data;
using Lanrovel.Setup.Frame.Contracts.Gui;

namespace Lanrovel.Setup.Frame.Gui.Common.Helper
{
    public class BindingProxy : Freezable
    {
        public static readonly DependencyProperty DataProperty =
            DependencyProperty.Register("Data", typeof(object), typeof(BindingProxy), new UIPropertyMetadata(null));
        public object Data
        {
            get { return GetValue(DataProperty); }
            set { SetValue(DataProperty, value); }
        }

        /// <summary>
        /// Freezable requires this factory for cloning; returning this same type keeps any copies
        /// working as proxies.
        /// </summary>
        protected override Freezable CreateInstanceCore()
        {
            return new BindingProxy();
        }
    }
    
    [ValueConversion(typeof(DialogIcon), typeof(Style))]
    public class IconTypeToStyleConverter : IValueConverter
    {
        public Style StyleError { get; set; }
        public Style StyleFallback { get; set; }
        public Style StyleInfo { get; set; }
        public Style StyleQuestion { get; set; }

        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Anything that is not a DialogIcon, null included, gets the fallback style.
            if (!(value is DialogIcon icon)) return this.StyleFallback;
            switch (icon)
            {
                case DialogIcon.Error:
                    // Specific styles that are left unset also fall back, so only StyleFallback
                    // must be provided.
                    return this.StyleError ?? this.StyleFallback;
                case DialogIcon.Info:
                    return this.StyleInfo ?? this.StyleFallback;
                case DialogIcon.Question:
                    return this.StyleQuestion ?? this.StyleFallback;
                default:
                    return this.StyleFallback;
            }

        }
        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // One-way only; a two-way binding through this converter throws.
            throw new System.NotSupportedException();
        }
    }
}
