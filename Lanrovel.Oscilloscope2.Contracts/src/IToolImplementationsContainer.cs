/*
 * Looks up tool implementations by type, optionally by name, and number-set data implementations
 * by name.
 */
using Lanrovel.Oscilloscope2.Contracts.Model.Data;

namespace Lanrovel.Oscilloscope2.Contracts
{
    public interface IToolImplementationsContainer
    {
        T GetToolImplementation<T>() where T : class;

        T GetToolImplementation<T>(string name) where T : class;

        T GetDataImplementation<T>(string name) where T : class, INumberSet;
    }
}
