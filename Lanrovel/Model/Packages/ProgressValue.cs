using System.Globalization;

namespace Lanrovel.Model.Packages
{
    /// <summary>
    /// A progress report that carries a percentage, with a text: the item being worked on.
    /// </summary>
    public class ProgressValue : ProgressBase
    {
        public ProgressValue(int? value)
            : this(value, null)
        {
        }

        public ProgressValue(string format, params object[] args)
            : this(null, format, args)
        {
        }

        public ProgressValue(int? value, string format, params object[] args)
        {
            this.Value = value;
            this.Text = args == null || args.Length == 0 ? format : string.Format(CultureInfo.CurrentCulture, format, args);
        }

        public int? Value { get; }

        public string Text { get; }
    }
}
