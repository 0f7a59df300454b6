/*
 * Finds every subclass of Command in this assembly by reflection the first time it is needed and
 * caches the types in a static list. Both lookups then build fresh instances through each type's
 * parameterless constructor, so no command object or its arguments is shared between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Reflection;

namespace Lanrovel.PackageManagerCmd.Commands
{
    internal static class CommandFactory
    {
        private static List<Type> commandTypes;

        public static Command CreateCommand(string commandName)
        {
            if (commandTypes == null) ReadCommandTypes();
            if (commandTypes == null) return null;

            foreach (Type ctype in commandTypes)
            {
                // A new instance of each type is constructed until a match is found, so the
                // constructors of non-matching commands run too. The name comparison ignores case,
                // so "importpackage" finds ImportPackage, and when nothing matches the method
                // returns null.
                Command command = Activator.CreateInstance(ctype) as Command;
                if (command != null && string.Compare(commandName, command.Name, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    return command;
                }
            }

            return null;
        }

        public static IEnumerable<Command> Commands
        {
            get
            {
                if (commandTypes == null) ReadCommandTypes();
                List<Command> returnValue = new List<Command>();
                if (commandTypes == null) return returnValue;
                foreach (Type ctype in commandTypes)
                {
                    Command command = Activator.CreateInstance(ctype) as Command;
                    if (command != null)
                    {
                        returnValue.Add(command);
                    }
                }
                return returnValue;
            }
        }

        private static void ReadCommandTypes()
        {
            Assembly currentAssembly = typeof(CommandFactory).Assembly;

            commandTypes = new List<Type>();
            foreach (Type type in currentAssembly.GetTypes())
            {
                if (type.IsSubclassOf(typeof(Command)))
                {
                    commandTypes.Add(type);
                }
            }
        }

    }
}
