/*
 * Read contract for an application state query result and its error.
 */
namespace Lanrovel.Model.Device
{
    public interface IApplicationStateResult
    {
        ApplicationState Result { get; }

        bool HasError { get; }

        object ErrorInstance { get; }
    }
}
