/*
 * Read-only description of one slot, including its display name and offset.
 */
namespace Lanrovel.Model.Device
{
    public interface ISlot
    {
        string DisplayName { get; }

        string Id { get; }

        string Type { get; }

        int Offset { get; }
    }
}
