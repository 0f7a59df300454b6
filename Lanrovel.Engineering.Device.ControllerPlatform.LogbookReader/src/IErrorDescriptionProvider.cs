/*
 * Declares lookups that turn instance-type, layer and event ids into text.
 */
namespace Lanrovel.Engineering.Device.ControllerPlatform.LogbookReader
{
    public interface IErrorDescriptionProvider
    {
        string GetInstanceType(ushort instanceTypeId);
        string GetLayerText(int layerId);
        /// <summary>
        /// Event ids come as strings, unlike the numeric ids above.
        /// </summary>
        string GetEventText(string eventId);
    }
}
