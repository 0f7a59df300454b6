using System.Globalization;

namespace Lanrovel.Model.Packages
{
    /// <summary>
    /// A progress report that carries a message, formatted with its arguments.
    /// </summary>
    public class ProgressMessage : ProgressBase
    {
        public ProgressMessage(string format, params object[] args)
        {
            this.Message = args == null || args.Length == 0 ? format : string.Format(CultureInfo.CurrentCulture, format, args);
        }

        public string Message { get; }
    }
}
