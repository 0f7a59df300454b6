/*
 * Helpers that test a setup config for pending install or repair work, log messages prefixed by
 * the sending plugin's name, and read yes-like strings.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Lanrovel.Setup.Frame.Contracts;

namespace Lanrovel.Setup.Plugin.Common
{
    public static class Extensions
    {
        private static readonly Regex TruthyStringExpression = new Regex("yes|1|true|y", RegexOptions.IgnoreCase);

        /// <summary>
        /// Needs a non-null config, an action other than Uninstall, and at least one package that
        /// is either not installed with an Install request or has a Repair request.
        /// </summary>
        public static bool IsAnyInstallationOrRepair(this ISetupConfig config) => config != null
                                                                                  && (config.BootstrapperAction != LaunchActionType.Uninstall) 
                                                                                  && config.Content.Packages.Any(e => (e.CurrentState == PackageStateType.NotInstalled 
                                                                                                                       && e.RequestedState == RequestStateType.Install) 
                                                                                                                      || e.RequestedState == RequestStateType.Repair);

        public static void LogMsg(this ISetupConfig config, IPlugin sender, string msg, LogLevelType level, params object[] parameters)
        {
            // string.Format runs only when arguments are given, so braces in a message without
            // arguments stay literal; a null sender leaves the prefix empty.
            config.Log($"{sender?.Name}: {(parameters.Any() ? string.Format(msg, parameters) : msg)}", level, false);
        }

        public static bool IsTruthy(this string s) => TruthyStringExpression.IsMatch(s);
    }
}
