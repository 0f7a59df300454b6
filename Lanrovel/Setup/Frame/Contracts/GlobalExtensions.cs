using System;
using System.Text;

namespace Lanrovel.Setup.Frame.Contracts
{
    public static class GlobalExtensions
    {
        /// <summary>The message of the exception and of each inner exception, one a line.</summary>
        public static string GetFullErrorMessage(this Exception ex)
        {
            var text = new StringBuilder();
            for (var e = ex; e != null; e = e.InnerException)
            {
                text.AppendLine($"{e.GetType().Name}: {e.Message}");
            }

            return text.ToString().TrimEnd();
        }
    }
}
