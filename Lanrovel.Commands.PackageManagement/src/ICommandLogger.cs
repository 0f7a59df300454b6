namespace Lanrovel.Commands.PackageManagement;

/// <summary>
/// Output of the package commands: plain lines, command details, warnings, errors and results.
/// </summary>
public interface ICommandLogger
{
    void WriteLine(string format, params object[] args);

    void WriteCommandDetail(string format, params object[] args);

    void WriteDebug(string format, params object[] args);

    void WriteVerbose(string format, params object[] args);

    void WriteWarning(string format, params object[] args);

    void WriteError(string format, params object[] args);

    void WriteResult(ExecuteResult result);
}
