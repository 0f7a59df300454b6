/*
 * Picks a WPF Style for a RequestStateType value. Remove and RemoveCache share StyleRemove;
 * Install and Repair use their own styles; None and Cache always use StyleFallback. An unset style
 * property falls back to StyleFallback. No switch branch throws, so unlisted enum values, null,
 * and values of other types all get StyleFallback. ConvertBack throws, so the converter only works
 * in one-way bindings.
 */
using System;
using System.Globalization;
using Lanrovel.Setup.Frame.Contracts;

namespace Lanrovel.Setup.Frame.Gui.Content.Selection.Controls
{
    [System.Windows.Data.ValueConversion(typeof(RequestStateType), typeof(System.Windows.Style))]
    public class RequestedStateToStyleConverter : System.Windows.Data.IValueConverter
    {
        #region properties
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
        #endregion

        #region methods

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is RequestStateType v)
            {
                switch (v)
                {
                    case RequestStateType.Remove:
                    // Both kinds of removal look the same.
                    case RequestStateType.RemoveCache:              return StyleRemove ?? StyleFallback;
                    case RequestStateType.Install:                  return StyleInstall ?? StyleFallback;
                    case RequestStateType.Repair:                   return StyleRepair ?? StyleFallback;
                    
                    case RequestStateType.None:
                    // These two states have no dedicated style, even when one is set elsewhere.
                    case RequestStateType.Cache:                    return StyleFallback;
                }
            }

            // Reached for non-RequestStateType input and for enum values that no case lists.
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
