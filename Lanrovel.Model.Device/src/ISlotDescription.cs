/*
 * Read-only slot data like ISlot but without a display name.
 */
namespace Lanrovel.Model.Device
{
    public interface ISlotDescription
    {
        string Id { get; }

        string SlotType { get; }

        int Offset { get; }
    }
}
