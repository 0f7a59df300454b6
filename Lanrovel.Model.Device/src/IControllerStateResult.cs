/*
 * Read contract for a controller state query result and its error.
 */
namespace Lanrovel.Model.Device
{
    public interface IControllerStateResult
    {
        ControllerState Result { get; }

        bool HasError { get; }

        object ErrorInstance { get; }
    }
}
