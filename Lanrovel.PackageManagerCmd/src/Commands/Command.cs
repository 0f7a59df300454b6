/*
 * Base class for console commands. Each subclass supplies a name, its accepted argument names in
 * positional order, and an Execute implementation. The base keeps argument and property values in
 * two dictionaries, and Execute reads them back through GetArgument and GetProperty, so values
 * must be set before Execute runs.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Lanrovel.Commands.PackageManagement;
using Lanrovel.Engineering;

namespace Lanrovel.PackageManagerCmd.Commands
{
    internal abstract class Command
    {
        private readonly Dictionary<string, string> arguments = new Dictionary<string, string>();
        private readonly Dictionary<string, string> properties = new Dictionary<string, string>();
        public abstract string Name { get; }
        public abstract ReadOnlyCollection<string> ArgumentNames { get; }
        public abstract string Description { get; }
        /// <summary>
        /// Defaults to internal_command, which keeps a command out of the public usage listing; the
        /// import commands override it to public_command.
        /// </summary>
        public virtual CommandType Type
        {
            get
            {
                return CommandType.internal_command;
            }
        }
        public abstract ExecuteResult Execute(ICommandLogger logger);
        public abstract IEnumerable<ExecuteResult> ExecutionResults { get; }

        /// <summary>
        /// Names not listed in ArgumentNames are silently dropped; setting the same name again
        /// overwrites the earlier value.
        /// </summary>
        public void SetArgument(string name, string value)
        {
            if (ArgumentNames.Contains(name))
            {
                this.arguments[name] = value;
            }
        }

        /// <summary>
        /// Maps a positional value to the name at that index, so index 0 on a command whose
        /// ArgumentNames is {"PackageFilePath"} stores PackageFilePath; out-of-range indexes are
        /// ignored.
        /// </summary>
        public void SetArgument(int index, string value)
        {
            if (index >= 0 && index < ArgumentNames.Count)
            {
                SetArgument(ArgumentNames[index], value);
            }
        }

        /// <summary>
        /// Unlike arguments, any property name is accepted, but a null or empty name or value is
        /// skipped, leaving any earlier value in place.
        /// </summary>
        public void SetProperty(string name, string value)
        {
            if (!string.IsNullOrEmpty(name) && !string.IsNullOrEmpty(value))
            {
                properties[name] = value;
            }
        }

        public IEnumerable<KeyValuePair<string, string>> Arguments
        {
            get
            {
                return arguments;
            }
        }

        /// <summary>
        /// Returns null for an argument that was never set; the import commands treat that as
        /// ArgumentsIncorrect.
        /// </summary>
        protected string GetArgument(string name)
        {
            if (arguments.ContainsKey(name))
            {
                return arguments[name];
            }

            return null;
        }

        public IEnumerable<KeyValuePair<string, string>> Properties
        {
            get
            {
                return properties;
            }
        }

        protected string GetProperty(string name)
        {
            if (properties.ContainsKey(name))
            {
                return properties[name];
            }

            return null;
        }

        /// <summary>
        /// Produces a log line such as "Command: ImportPackage -  PackageFilePath=a.lpk";
        /// properties are not included.
        /// </summary>
        public override string ToString()
        {
            System.Text.StringBuilder text = new System.Text.StringBuilder();
            text.AppendFormat("Command: {0} - ", Name);
            foreach (var arg in Arguments)
            {
                text.AppendFormat(" {0}={1}", arg.Key, arg.Value);
            }
            return text.ToString();
        }
    }
}
