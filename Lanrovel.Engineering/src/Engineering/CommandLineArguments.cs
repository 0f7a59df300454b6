/*
 * Keeps the process's command-line arguments in one static list for lookups anywhere in the
 * program; Add replaces the previously stored set rather than appending, and lookups compare
 * ordinally ignoring case.
 */
using System.Collections.Generic;

namespace Lanrovel.Engineering
{
    internal static class CommandLineArguments
    {
        private static readonly List<string> arguments = new List<string>();

        public static ReadOnlyList<string> Arguments
        {
            // Returns a new copy on each access, so a later Add does not change a list already
            // handed out.
            get { return new ReadOnlyList<string>(arguments); }
        }

        public static void Add(string[] args)
        {
            arguments.Clear();
            arguments.AddRange(args);
        }

        public static bool Contains(string argument)
        {
            return IndexOf(argument) >= 0;
        }

        public static int IndexOf(string argument)
        {
            for (var idx = 0; idx < arguments.Count; idx++)
            {
                // Returns the first match; e.g. stored {"/A", "/b"} and argument "/B" give 1.
                if (string.Compare(arguments[idx], argument, System.StringComparison.OrdinalIgnoreCase) == 0)
                    return idx;
            }
            return -1;
        }

        public static string GetArgument(int index)
        {
            if (index < 0 || index >= arguments.Count)
                return null;
            return arguments[index];
        }
    }
}
