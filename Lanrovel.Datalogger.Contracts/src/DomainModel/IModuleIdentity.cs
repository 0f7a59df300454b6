/*
 * Identifies a module by its hardware type string alone.
 */
namespace Lanrovel.Datalogger.Contracts.Model.DomainModel
{
    public interface IModuleIdentity
    {
        string HardwareType { get; }
    }
}
