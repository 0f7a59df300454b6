namespace Lanrovel.Engineering.Device.ControllerPlatform.LogbookReader
{
    /// <summary>
    /// Outcome of reading a logbook: success, the message to report, and an optional message to
    /// show to the user in a dialog.
    /// </summary>
    public class Result
    {
        public Result(bool success, string message, string popupMessage = null)
        {
            this.Success = success;
            this.Message = message;
            this.PopupMessage = popupMessage;
        }

        public bool Success { get; }

        public string Message { get; }

        public string PopupMessage { get; }
    }
}
