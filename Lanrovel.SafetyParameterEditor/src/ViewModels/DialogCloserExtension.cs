/*
 * Lets a view model close a WPF window through an attached DialogResult property. When its value
 * changes on a visible Window, the new value is copied into Window.DialogResult, which closes a
 * window opened with ShowDialog.
 */
namespace Lanrovel.SafetyParameterEditor.ViewModels
{
    using System.Windows;

    public static class DialogCloserExtension
    {
        public static readonly DependencyProperty DialogResultProperty = DependencyProperty.RegisterAttached(
            "DialogResult",
            typeof(bool?),
            typeof(DialogCloserExtension),
            new PropertyMetadata(DialogResultChanged));


        private static void DialogResultChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var window = d as Window;
            // Windows that are not visible are skipped, and their DialogResult is left unchanged.
            if (window != null && window.IsVisible)
            {
                window.DialogResult = e.NewValue as bool?;
            }
        }

        /// <summary>
        /// Returns null for a null target. Any exception from the lookup is swallowed, and null is
        /// returned in that case too.
        /// </summary>
        public static object GetDialogResult(DependencyObject target)
        {
            bool? result = null;

            try
            {
                if (target != null)
                {
                    result = target.GetValue(DialogResultProperty) as bool?;
                }
            }
            catch
            {
            }

            return result;
        }

        public static void SetDialogResult(DependencyObject target, bool? value)
        {
            if (target != null)
            {
                target.SetValue(DialogResultProperty, value);
            }
        }
    }
}
