/*
 * Callback signature that passes a text message and an integer result code.
 */
namespace Lanrovel.DriveServer
{
    public delegate void StatusEventHandler(string message, int result);
}
