/*
 * Picks a WPF Style for an UpgradeActionMode value so a binding can restyle an element by planned
 * upgrade action. Each named mode returns its own style property, or StyleFallback when that
 * property is unset. Undefined always gets StyleFallback, as does input that is not an
 * UpgradeActionMode, null included. An enum value outside the listed members throws. ConvertBack
 * throws, so the converter only works in one-way bindings.
 */
using System;
using System.Globalization;

namespace Lanrovel.Setup.Frame.Gui.Content.UpdateInfo
{
    /// <summary>
    /// Declares the source and target types of the conversion for WPF tooling; Convert itself does
    /// not check targetType.
    /// </summary>
    [System.Windows.Data.ValueConversion(typeof(UpgradeActionMode), typeof(System.Windows.Style))]
    public class UpgradeActionToStyleConverter : System.Windows.Data.IValueConverter
    {
        #region properties
        /// <summary>
        /// Each style property may stay null; Convert then substitutes StyleFallback for it.
        /// </summary>
        public System.Windows.Style StyleCache
        {
            get;
            set;
        }
        public System.Windows.Style StyleCondition
        {
            get;
            set;
        }
        /// <summary>
        /// Used directly for Undefined and for unexpected input, and as the substitute for any
        /// unset style.
        /// </summary>
        public System.Windows.Style StyleFallback
        {
            get;
            set;
        }
        public System.Windows.Style StyleInstall
        {
            get;
            set;
        }
        public System.Windows.Style StyleNoAction
        {
            get;
            set;
        }
        public System.Windows.Style StyleRemove
        {
            get;
            set;
        }
        public System.Windows.Style StyleRepair
        {
            get;
            set;
        }
        public System.Windows.Style StyleSkipDowngrade
        {
            get;
            set;
        }
        public System.Windows.Style StyleUpgradeMajor
        {
            get;
            set;
        }
        public System.Windows.Style StyleUpgradeMinor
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
            if (value is UpgradeActionMode v)
            {
                switch (v)
                {
                    // Undefined has no dedicated style, even when every other style is set.
                    case UpgradeActionMode.Undefined:                       return StyleFallback;
                    case UpgradeActionMode.NoAction:                        return StyleNoAction ?? StyleFallback;
                    // Major and minor upgrades have separate styles, so they can look different.
                    case UpgradeActionMode.UpgradeMajor:                    return StyleUpgradeMajor ?? StyleFallback;
                    case UpgradeActionMode.UpgradeMinor:                    return StyleUpgradeMinor ?? StyleFallback;
                    // For example, SkipDowngrade with StyleSkipDowngrade unset returns
                    // StyleFallback.
                    case UpgradeActionMode.SkipDowngrade:                   return StyleSkipDowngrade ?? StyleFallback;
                    case UpgradeActionMode.Remove:                          return StyleRemove ?? StyleFallback;
                    case UpgradeActionMode.Repair:                          return StyleRepair ?? StyleFallback;
                    case UpgradeActionMode.Install:                         return StyleInstall ?? StyleFallback;
                    case UpgradeActionMode.Cache:                           return StyleCache ?? StyleFallback;
                    case UpgradeActionMode.Condition:                       return StyleCondition ?? StyleFallback;
                    // A numeric value cast to UpgradeActionMode that matches no member ends up
                    // here and throws instead of falling back.
                    default:                                                throw new ArgumentOutOfRangeException();
                }
            }

            // Reached for null or for values of any other type.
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
