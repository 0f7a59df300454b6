/*
 * Runs the console package manager. It prints usage when the first argument asks for it; otherwise
 * it initializes the OEM settings and the package environment, reads commands through
 * CommandLineReader and runs them with the shared ConsoleLogger. The process exits with 0 or with
 * the number of the failing result. DefaultExecutionResults holds the numbered results that
 * Program and the commands use for argument, file and initialization failures, and the usage
 * screens list those together with each command's own ExecutionResults.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using Lanrovel.Commands.PackageManagement;
using Lanrovel.Engineering;
using Lanrovel.Engineering.OEMManagement;
using Lanrovel.Engineering.Settings.Contracts;
using Lanrovel.PackageManagerCmd.CommandLine;
using Lanrovel.PackageManagerCmd.Commands;
using Lanrovel.PackageManager.Utilities;

namespace Lanrovel.PackageManagerCmd
{
    /// <summary>
    /// Shared results whose numbers become the process exit code; the commands pass the entries
    /// with {0} in their message together with a value such as a path.
    /// </summary>
    internal static class DefaultExecutionResults
    {
        public static Lanrovel.Commands.PackageManagement.ExecuteResult MissingStartArguments = new Lanrovel.Commands.PackageManagement.ExecuteResult(-1, "Missing or incorrect start argument");
        public static Lanrovel.Commands.PackageManagement.ExecuteResult SystemManagerFailed = new Lanrovel.Commands.PackageManagement.ExecuteResult(-90, "Initializing SystemManager failed");
        public static Lanrovel.Commands.PackageManagement.ExecuteResult ArgumentsIncorrect = new Lanrovel.Commands.PackageManagement.ExecuteResult(-91, "Arguments incorrect");
        public static Lanrovel.Commands.PackageManagement.ExecuteResult FileNotFound = new Lanrovel.Commands.PackageManagement.ExecuteResult(-92, "File or directory does not exists: {0}");
        public static Lanrovel.Commands.PackageManagement.ExecuteResult ZipFileNotFound = new Lanrovel.Commands.PackageManagement.ExecuteResult(-100, "Zip file does not exist: {0}");
        public static Lanrovel.Commands.PackageManagement.ExecuteResult FolderNotFound = new Lanrovel.Commands.PackageManagement.ExecuteResult(-101, "Folder does not exist: {0}");
        public static Lanrovel.Commands.PackageManagement.ExecuteResult DirectoryNotFound = new Lanrovel.Commands.PackageManagement.ExecuteResult(-102, "Directory does not exist: {0}");
        public static Lanrovel.Commands.PackageManagement.ExecuteResult OnlyFileNotFound = new Lanrovel.Commands.PackageManagement.ExecuteResult(-103, "File does not exist: {0}");
        public static Lanrovel.Commands.PackageManagement.ExecuteResult UnknownError = new Lanrovel.Commands.PackageManagement.ExecuteResult(-98, "Unknown error");
        public static Lanrovel.Commands.PackageManagement.ExecuteResult SystemInstallationIncorrect = new Lanrovel.Commands.PackageManagement.ExecuteResult(-99, "Installation of Lanrovel.PackageManagerCmd incorrect");

        public static IEnumerable<Lanrovel.Commands.PackageManagement.ExecuteResult> ExecutionResults
        {
            get
            {
                List<ExecuteResult> list = new List<ExecuteResult>();
                foreach (var info in typeof(ExecuteResult).GetFields())
                {
                    var result = info.GetValue(null) as ExecuteResult;
                    if (result != null)
                    {
                        list.Add(result);
                    }
                }
                return list;
            }
        }

    }

    internal class Program
    {
        /// <summary>
        /// One logger serves the whole run: Main points it at the log file, hands it to every
        /// command and disposes it when the commands finish.
        /// </summary>
        private static readonly ConsoleLogger logger = new ConsoleLogger();

        [STAThread]
        [Localizable(false)]
        private static int Main(string[] args)
        {
            Console.WriteLine("Lanrovel Automation GmbH - Package Manager");
            Console.WriteLine();

            // Any first argument containing "?", such as /? or -?, prints the public usage and
            // exits with 0 before OEMSettings.Initialize or the environment setup runs.
            if (args.Length != 0 && args[0].Contains("?"))
            {
                WritePublicCommandUsage();
                return 0;
            }

            // A first argument containing "internal" lists every command, including those whose
            // Type is internal_command.
            if (args.Length != 0 && args[0].Contains("internal"))
            {
                WriteInternalCommandUsage();
                return 0;
            }

            OEMSettings.Initialize();
            Lanrovel.PackageManagerCmd.CommandLine.CommandLineReader commandLineInformation;
            IResult<ReadOnlyCollection<Commands.Command>> commandLineResult;
            {
                // Path.GetDirectoryName returns null for a root path, and that case is reported as
                // an incorrect installation with -99.
                string appDir = Path.GetDirectoryName(Application.ExecutablePath);
                if (appDir == null)
                {
                    ExecuteResult batchResult = DefaultExecutionResults.SystemInstallationIncorrect;
                    logger.WriteResult(batchResult);
                    return batchResult.ErrorNumber;
                }

                commandLineInformation = new CommandLineReader(args);
                // The log file is set before environment initialization, so warnings and failures
                // from that step already go to the configured logger.
                if (commandLineInformation.LogFile != null)
                {
                    logger.SetOutputFile(commandLineInformation.LogFile);
                }

                try
                {
                    string location = Application.ExecutablePath;
                    try
                    {
                        // A CustomSettingsException only produces a warning and the run continues;
                        // any other exception ends the run with -90 and the exception text.
                        PackageUtilities.InitializeEnvironment(new FileInfo(location), null);
                    }
                    catch (CustomSettingsException exception)
                    {
                        logger.WriteWarning(exception.Message);
                    }
                }
                catch (Exception exception)
                {
                    ExecuteResult batchResult = DefaultExecutionResults.SystemManagerFailed;
                    logger.WriteResult(batchResult);
                    logger.WriteLine(exception.ToString());
                    return batchResult.ErrorNumber;
                }
                // Commands are taken from the reader only after the environment has been
                // initialized.
                commandLineResult = commandLineInformation.Commands;
            }

            try
            {
                // A null or empty command list ends the run with -1, Missing or incorrect start
                // argument.
                if (commandLineResult.ResultObject == null || commandLineResult.ResultObject.Count == 0)
                {
                    ExecuteResult result = DefaultExecutionResults.MissingStartArguments;
                    logger.WriteResult(result);
                    return result.ErrorNumber;
                }

                {
                    // Echoes the raw arguments to the log before any command runs.
                    System.Text.StringBuilder text = new System.Text.StringBuilder("PackageManagerCmd.exe Arguments:");
                    foreach (string item in args)
                    {
                        text.AppendFormat(" {0}", item);
                    }

                    logger.WriteLine(text.ToString());
                }

                // Commands run in order and stop at the first error, whose number is returned.
                foreach (var command in commandLineResult.ResultObject)
                {
                    logger.WriteLine(command.ToString());
                    // The same logger is passed to each command, so all output goes to the console
                    // and the log file set above.
                    ExecuteResult result = command.Execute(logger);
                    if (result.HasError)
                    {
                        logger.WriteLine("Execution failed: {0}: {1}", result.ErrorNumber, result.ErrorMessage);
                        return result.ErrorNumber;
                    }

                    // On success ErrorMessage carries the command's message, such as an import
                    // summary, and it is printed when not empty.
                    string message = result.ErrorMessage;
                    if (!string.IsNullOrEmpty(message))
                    {
                        logger.WriteLine(message);
                    }
                }
            }
            catch (Exception exception)
            {
                // Any exception escaping a command is logged in full and mapped to -98, Unknown
                // error.
                logger.WriteLine(exception.ToString());
                ExecuteResult result = DefaultExecutionResults.UnknownError;
                logger.WriteResult(result);
                return result.ErrorNumber;
            }
            finally
            {
                // Runs on every return inside the try, so the logger is disposed whether the
                // commands succeed or fail.
                logger.Dispose();
            }
            return 0;
        }

        /// <summary>
        /// Lists only commands whose Type is public_command, each as "-Name [Arg]" with its
        /// description, then the alternative @[CommandFile] syntax and the possible return values.
        /// </summary>
        [Localizable(false)]
        private static void WritePublicCommandUsage()
        {
            Console.WriteLine("Syntax:\tPackageManagerCmd.exe [command] [command-parameters]");
            Console.WriteLine("Commands:");

            foreach (var cmd in CommandFactory.Commands)
            {
                if (cmd.Type == CommandType.public_command)
                {
                    System.Text.StringBuilder text = new System.Text.StringBuilder("-");
                    text.Append(cmd.Name);
                    foreach (var arg in cmd.ArgumentNames)
                    {
                        text.AppendFormat(" [{0}]", arg);
                    }

                    Console.WriteLine(text.ToString());
                    Console.WriteLine("    {0}", cmd.Description);
                }
            }

            Console.WriteLine("");
            Console.WriteLine("or");
            Console.WriteLine("");
            Console.WriteLine("Syntax:\tPackageManagerCmd.exe @[CommandFile]");

            Console.WriteLine();
            Console.WriteLine("Return values:");
            foreach (var result in DefaultExecutionResults.ExecutionResults)
            {
                Console.WriteLine(result.ToString());
            }

            // Command results are printed after the shared ones and deduplicated by their text, so
            // a result such as the -500 not-available entry that several import commands share
            // appears once when its text matches.
            var list = new List<string>();
            foreach (var cmd in CommandFactory.Commands)
            {
                if (cmd.Type == CommandType.public_command)
                {
                    foreach (var result in cmd.ExecutionResults)
                    {
                        var value = result.ToString();
                        if (!list.Contains(value))
                        {
                            list.Add(value);
                            Console.WriteLine(value);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same listing as the public usage but without the Type filter, so internal commands and
        /// their results are shown too.
        /// </summary>
        [Localizable(false)]
        private static void WriteInternalCommandUsage()
        {
            Console.WriteLine("Syntax:\tPackageManagerCmd.exe [command] [command-parameters]");
            Console.WriteLine("Commands:");

            foreach (var cmd in CommandFactory.Commands)
            {
                System.Text.StringBuilder text = new System.Text.StringBuilder("-");
                text.Append(cmd.Name);
                foreach (var arg in cmd.ArgumentNames)
                {
                    text.AppendFormat(" [{0}]", arg);
                }

                Console.WriteLine(text.ToString());
                Console.WriteLine("    {0}", cmd.Description);
            }

            Console.WriteLine("");
            Console.WriteLine("or");
            Console.WriteLine("");
            Console.WriteLine("Syntax:\tPackageManagerCmd.exe @[CommandFile]");

            Console.WriteLine();
            Console.WriteLine("Return values:");
            foreach (var result in DefaultExecutionResults.ExecutionResults)
            {
                Console.WriteLine(result.ToString());
            }

            var list = new List<string>();
            foreach (var cmd in CommandFactory.Commands)
            {
                foreach (var result in cmd.ExecutionResults)
                {
                    var value = result.ToString();
                    if (!list.Contains(value))
                    {
                        list.Add(value);
                        Console.WriteLine(value);
                    }
                }
            }
        }
    }
}
