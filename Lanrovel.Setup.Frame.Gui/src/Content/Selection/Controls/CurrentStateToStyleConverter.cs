/*
 * Picks a WPF Style for a CurrentStateType value so a binding can restyle an element by package
 * state. Each named state returns its own style property, or StyleFallback when that property is
 * unset. Any input that is not a CurrentStateType, null included, also gets StyleFallback. An enum
 * value outside the listed members throws. ConvertBack throws, so the converter only works in
 * one-way bindings.
 */
using System;
using System.Globalization;

namespace Lanrovel.Setup.Frame.Gui.Content.Selection.Controls
{
    /// <summary>
    /// Declares the source and target types of the conversion for WPF tooling; Convert itself does
    /// not check targetType.
    /// </summary>
    [System.Windows.Data.ValueConversion(typeof(CurrentStateType), typeof(System.Windows.Style))]
    public class CurrentStateToStyleConverter : System.Windows.Data.IValueConverter
    {
        #region properties
        /// <summary>
        /// Each style property may stay null; Convert then substitutes StyleFallback for it.
        /// </summary>
        public System.Windows.Style StyleCached
        {
            get;
            set;
        }
        public System.Windows.Style StyleFallback
        {
            get;
            set;
        }
        public System.Windows.Style StyleInstalled
        {
            get;
            set;
        }
        public System.Windows.Style StyleNotInstalled
        {
            get;
            set;
        }
        public System.Windows.Style StyleObsolete
        {
            get;
            set;
        }
        public System.Windows.Style StyleSuperseeded
        {
            get;
            set;
        }
        public System.Windows.Style StyleUpgrade
        {
            get;
            set;
        }
        #endregion

        #region methods

        /// <summary>
        /// Neither parameter, targetType nor culture affects the result; only the runtime type and
        /// value of value matter.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is CurrentStateType v)
            {
                switch (v)
                {
                    // Undefined has no dedicated style and always maps to StyleFallback, even when
                    // every other style is set.
                    case CurrentStateType.Undefined:                        return StyleFallback;
                    // NewerVersionInstalled is drawn with StyleObsolete, as there is no property
                    // named after this state.
                    case CurrentStateType.NewerVersionInstalled:            return StyleObsolete ?? StyleFallback;
                    case CurrentStateType.NotInstalled:                     return StyleNotInstalled ?? StyleFallback;
                    case CurrentStateType.Cached:                           return StyleCached ?? StyleFallback;
                    case CurrentStateType.Installed:                        return StyleInstalled ?? StyleFallback;
                    case CurrentStateType.Superseeded:                      return StyleSuperseeded ?? StyleFallback;
                    // OlderVersionInstalled maps to StyleUpgrade.
                    case CurrentStateType.OlderVersionInstalled:            return StyleUpgrade ?? StyleFallback;
                    // A numeric value cast to CurrentStateType that matches no member ends up here
                    // and throws instead of falling back.
                    default:                                                throw new ArgumentOutOfRangeException();
                }
            }

            // Reached for null or for values of any other type, such as a string.
            return StyleFallback;
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Calling this from a two-way binding throws.
            throw new NotImplementedException();
        }
        #endregion
    }
}
