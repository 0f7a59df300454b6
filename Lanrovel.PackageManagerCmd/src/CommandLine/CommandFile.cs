/*
 * Reads an XML command file into a list of commands and an optional log-file path. Each child of
 * the root element is either a LogFile element, whose text becomes the log path, or an element
 * whose name is passed to CommandFactory to create a command. Children of a command element become
 * properties (Property elements with Name and Value attributes) or named arguments (element name
 * and inner text). Read must run before Commands or LogFile hold anything, and each call appends
 * further commands.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Lanrovel.PackageManagerCmd.Commands;

namespace Lanrovel.PackageManagerCmd.CommandLine
{
    internal class CommandFile
    {
        private readonly List<Command> commands = new List<Command>();

        private string logFile;

        public void Read(FileInfo commandFile)
        {
            var xmlDocument = new XmlDocument();
            xmlDocument.Load(commandFile.FullName);

            // A document without a root element yields no commands and no log path.
            if(xmlDocument.DocumentElement == null)
            {
                return;
            }

            foreach(XmlNode commandNode in xmlDocument.DocumentElement.ChildNodes)
            {
                if(commandNode.Name == "LogFile")
                {
                    // A later LogFile element overwrites an earlier one.
                    this.logFile = commandNode.InnerText;
                    continue;
                }

                // CreateCommand gives null for an unknown name, and that element and all its
                // children are then skipped.
                var command = CommandFactory.CreateCommand(commandNode.Name);
                if(command == null)
                {
                    continue;
                }

                foreach(XmlNode argNode in commandNode.ChildNodes)
                {
                    if (argNode.Name == "Property")
                    {
                        if (argNode.Attributes != null)
                        {
                            var propertyName = argNode.Attributes["Name"];
                            var propertyValue = argNode.Attributes["Value"];

                            // A Property element that lacks either attribute is dropped without
                            // any message.
                            if ((propertyName != null) && (propertyValue != null))
                            {
                                command.SetProperty(propertyName.Value, propertyValue.Value);
                            }
                        }
                    }
                    else
                    {
                        // Any other child sets a named argument; for example,
                        // <SourceFile>a.dll</SourceFile> sets "SourceFile" to "a.dll".
                        command.SetArgument(argNode.Name, argNode.InnerText);
                    }
                }

                commands.Add(command);
            }
        }

        public IEnumerable<Command> Commands => commands;

        public FileInfo LogFile
        {
            get
            {
                // Null when no LogFile element has been read.
                if(this.logFile != null)
                {
                    return new FileInfo(logFile);
                }

                return null;
            }
        }
    }
}
