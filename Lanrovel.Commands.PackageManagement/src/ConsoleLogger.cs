/*
 * Writes every command message, whatever its level, as one timestamped line to the console or to a
 * log file opened for appending. SetOutputFile switches the target and Dispose closes it. All five
 * level methods and WriteResult funnel into WriteLine.
 */
using System;
using System.Globalization;
using System.IO;

namespace Lanrovel.Commands.PackageManagement;

public sealed class ConsoleLogger : ICommandLogger, IDisposable
{
    private Stream stream;
    private TextWriter writer = Console.Out;

    public void SetOutputFile(FileInfo logFile)
    {
        try
        {
            // Append mode keeps earlier runs in the file; if opening fails, the logger silently
            // stays on the console.
            stream = logFile.Open(FileMode.Append,FileAccess.Write);
            writer = new StreamWriter(stream);
        }
        catch
        {
            writer = Console.Out;
        }
    }

    public void WriteLine(string format, params object[] args)
    {
        try
        {
            // Formatting and write errors are swallowed, so a bad format string drops the line
            // instead of failing the command.
            var valueString = string.Format(CultureInfo.InvariantCulture, format, args);
            writer.WriteLine("[{0}] {1}", DateTime.Now.ToString(CultureInfo.InvariantCulture), valueString);
        }
        catch { }
    }

    public void Dispose()
    {
        // Only a file target is closed; Console.Out is left open.
        if (stream != null)
        {
            writer.Close();
            stream.Close();
        }
    }

    public void WriteCommandDetail(string format, params object[] args)
    {
        WriteLine(format, args);
    }

    public void WriteDebug(string format, params object[] args)
    {
        WriteLine(format, args);
    }

    public void WriteVerbose(string format, params object[] args)
    {
        WriteLine(format, args);
    }

    public void WriteWarning(string format, params object[] args)
    {
        WriteLine(format, args);
    }

    public void WriteError(string format, params object[] args)
    {
        WriteLine(format, args);
    }

    public void WriteResult(ExecuteResult result)
    {
        if (result.HasError)
        {
            WriteLine("Failure: {0} - {1}", result.ErrorNumber, result.ErrorMessage);
        }
        else
        {
            WriteLine("Finished successfully");
        }
    }
}
