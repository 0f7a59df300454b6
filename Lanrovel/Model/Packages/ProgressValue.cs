namespace Lanrovel.Model.Packages
{
    /// <summary>
    /// A progress report that carries a percentage, with the item being worked on.
    /// </summary>
    public class ProgressValue : ProgressBase
    {
        public ProgressValue(int? value)
            : this(value, null)
        {
        }

        public ProgressValue(int? value, string text)
        {
            this.Value = value;
            this.Text = text;
        }

        public int? Value { get; }

        public string Text { get; }
    }
}
