using System;

namespace Lanrovel.Setup.Frame.Contracts
{
    /// <summary>A user interface of the setup, run over the controller.</summary>
    public interface ISetupApplication
    {
        void Run();
    }

    /// <summary>Creates the objects registered with the wizard's container.</summary>
    public interface IResolver
    {
        object Resolve(Type p);
        T Resolve<T>() where T : class;
    }

    /// <summary>Works out the version to show for a setup.</summary>
    public interface IVersionHelper
    {
        LanrovelVersion GetDisplayVersion(ISetupConfig cfg);
    }
}
