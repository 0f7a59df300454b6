/*
 * Provides the shared base for package-management commands. Each subclass implements Execute and
 * returns an ExecuteResult, and this base gives it a lazily resolved package manager and logging
 * helpers that do nothing when no logger is set. Callers may set Logger and UseGui before calling
 * Execute.
 */
using Lanrovel.Engineering;
using Lanrovel.Services.Packages;

namespace Lanrovel.Commands.PackageManagement;

public abstract class Command
{
    private IPackageManager packageManager;

    public abstract string DisplayName { get; }

    public abstract ExecuteResult Execute();

    /// <summary>
    /// Die Klasse zu der die Schnittstelle des Anwendungsprogramms nutzt, um die Ausgaben der Kommandos zu empfangen.
    /// </summary>
    public ICommandLogger Logger { get; set; }

    public bool UseGui { get; set; }

    protected IPackageManager PackageManager
    {
        // The service is resolved from SystemManager on first access and then cached, so it must
        // be registered before a command first touches this property.
        get { return packageManager ?? (packageManager = SystemManager.GetService<IPackageManager>()); }
    }


    protected void WriteCommandDetail(string format, params object[] args)
    {
        if (Logger != null)
        {
            Logger.WriteCommandDetail(format, args);
        }
    }

    protected void WriteDebug(string format, params object[] args)
    {
        if (Logger != null)
        {
            Logger.WriteDebug(format, args);
        }
    }

    protected void WriteVerbose(string format, params object[] args)
    {
        if (Logger != null)
        {
            Logger.WriteVerbose(format, args);
        }
    }

    protected void WriteWarning(string format, params object[] args)
    {
        if (Logger != null)
        {
            Logger.WriteWarning(format, args);
        }
    }
}
