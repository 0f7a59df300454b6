using System.Collections.Generic;

namespace Lanrovel.Engineering
{
    /// <summary>
    /// The arguments the program was started with, and those that later starts hand on to it.
    /// </summary>
    public static class StartArguments
    {
        private static readonly List<string> Arguments = new List<string>();

        public static void Add(string[] arguments)
        {
            lock (Arguments)
            {
                Arguments.AddRange(arguments);
            }
        }

        /// <summary>
        /// The position of the first argument equal to the given one, ignoring case; -1 if none is.
        /// </summary>
        public static int IndexOf(string argument)
        {
            lock (Arguments)
            {
                return Arguments.FindIndex(a => string.Equals(a, argument, System.StringComparison.OrdinalIgnoreCase));
            }
        }

        /// <summary>
        /// The position of the last argument equal to the given one, ignoring case; -1 if none is.
        /// </summary>
        public static int LastIndexOf(string argument)
        {
            lock (Arguments)
            {
                return Arguments.FindLastIndex(a => string.Equals(a, argument, System.StringComparison.OrdinalIgnoreCase));
            }
        }

        /// <summary>
        /// The argument at the position; null past the end.
        /// </summary>
        public static string GetArgument(int index)
        {
            lock (Arguments)
            {
                return index >= 0 && index < Arguments.Count ? Arguments[index] : null;
            }
        }
    }
}
