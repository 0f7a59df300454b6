using System;
using System.Collections.Generic;
using Lanrovel.Engineering;
using Lanrovel.PackageManagerCmd.Commands;
using System.IO;

namespace Lanrovel.PackageManagerCmd.CommandLine
{
    internal class CommandLineReader
    {
        private readonly string[] arguments;
        private readonly List<Command> commands = new List<Command>();

        public CommandLineReader(string[] args)
        {
            arguments = args;
            ReadCommandLine();
        }

        /// <summary>
        /// Case-insensitive search that returns the first matching position, or -1 when there is
        /// none.
        /// </summary>
        public int GetArgumentIndex(string command)
        {
            for (int index = 0; index < arguments.Length; index++)
            {
                if (string.Compare(arguments[index], command, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    return index;
                }
            }

            return -1;
        }

        /// <summary>
        /// Set by "/log" or from the command file, and null otherwise.
        /// </summary>
        public FileInfo LogFile { get; private set; }

        public bool HasCommandFile
        {
            get
            {
                // Checks every argument, not only the first, so it can be true even when
                // ReadCommandLine ignored an "@" argument that was not in first place.
                foreach(var argument in arguments)
                {
                    if(argument.StartsWith("@", StringComparison.Ordinal))
                    {                        
                        return true;
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Wraps the commands gathered at construction in a Result, and the collection is empty
        /// when no valid command was read.
        /// </summary>
        public IResult<ReadOnlyCollection<Command>> Commands
        {
            get
            {
                var notFoundCommands = new List<string>();
                if(notFoundCommands.Count > 0)
                {
                    return new Result<ReadOnlyCollection<Command>>(new ReadOnlyCollection<Command>(commands), notFoundCommands.ToArray());
                }

                return new Result<ReadOnlyCollection<Command>>(new ReadOnlyCollection<Command>(commands));
            }
        }

        private void ReadCommandLine()
        {
            int commandArgumentIndex = 0;
            // No arguments leaves the command list empty.
            if(arguments.Length == 0)
            {
                return;
            }
            
            if(arguments[0].StartsWith("@", StringComparison.Ordinal))
            {
                ReadCommandFile(arguments[0]);
                return;
            }

            // A first argument that starts with neither "@" nor "-" produces no command.
            if(!arguments[0].StartsWith("-", StringComparison.Ordinal))
            {
                return;
            }

            // For example, "-Install" looks up "Install". For an unknown name no command is added
            // and no further arguments are read.
            var command = CommandFactory.CreateCommand(arguments[0].Substring(1));
            if(command == null)
            {
                return;
            }

            commands.Add(command);

            for(int index = 1; index < arguments.Length; ++index)
            {
                if(arguments[index].StartsWith("/", StringComparison.Ordinal))
                {
                    // "/log" always consumes the following argument, but only takes it as the log
                    // path if it starts with neither "@" nor "-". For example, "/log -x" skips
                    // "-x" without setting LogFile.
                    if(string.Compare(arguments[index], "/log", StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        ++index;

                        if(index < arguments.Length && !arguments[index].StartsWith("@", StringComparison.Ordinal) && !arguments[index].StartsWith("-", StringComparison.Ordinal))
                        {
                            LogFile = new FileInfo(arguments[index]);
                        }
                    }
                    else if (string.Compare(arguments[index], "/property", StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        ++index;
                        try
                        {
                            // The value is consumed in the same way as after "/log", even when it
                            // is rejected.
                            if (index < arguments.Length && !arguments[index].StartsWith("@", StringComparison.Ordinal) && !arguments[index].StartsWith("-", StringComparison.Ordinal))
                            {
                                // "/property Mode:Fast" calls SetProperty("Mode", "Fast"). A value
                                // holding a second ':' splits into three parts and is ignored.
                                var keyValue = arguments[index].Split(new[] { ':' });
                                if (keyValue.Length == 2)
                                {
                                    command.SetProperty(keyValue[0], keyValue[1]);
                                }
                            }
                        }
                        catch (Exception)
                        {
                            // An exception from SetProperty is reported on the console, and
                            // parsing continues with the next argument.
                            Console.Out.WriteLine("Invalid property");
                        }
                    }
                    // An unrecognised "/" switch is skipped without consuming a value.
                    continue;
                }

                // Positions count only non-switch arguments. For example, "-Import a /log l.txt b"
                // gives a argument 0 and b argument 1.
                command.SetArgument(commandArgumentIndex++, arguments[index]);
            }
        }

        /// <summary>
        /// Strips the "@" and reads the file. LogFile is replaced by the file's value, which is
        /// null when the file has no LogFile element.
        /// </summary>
        private void ReadCommandFile(string commandFileArgument)
        {
            if(commandFileArgument.StartsWith("@", StringComparison.Ordinal))
            {
                var commandFile = new CommandFile();
                commandFile.Read(new FileInfo(commandFileArgument.Substring(1)));

                commands.AddRange(commandFile.Commands);
                LogFile = commandFile.LogFile;
            }
        }
    }
}
