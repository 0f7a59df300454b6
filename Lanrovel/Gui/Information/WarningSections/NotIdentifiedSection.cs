namespace Lanrovel.Gui.Information.WarningSections
{
    using System.Windows.Forms;
    using Lanrovel.Model.Communication;

    /// <summary>
    /// Tells why a device found online was not identified, as its identification result gives it: not identified
    /// yet, no answer, not a Lanrovel device, or no description that matches it.
    /// </summary>
    public class NotIdentifiedSection : IWarningSection
    {
        private NotIdentifiedSection(string reason)
        {
            Reason = reason;
        }

        /// <summary>Gets why the device is not identified.</summary>
        public string Reason { get; }

        /// <returns>The section, or null where a description was selected for the device.</returns>
        public static NotIdentifiedSection CreateWarningSection(IIdentificationResult identificationResult, string addressPath)
        {
            if (identificationResult == null)
            {
                return new NotIdentifiedSection($"The device at {addressPath} has not been identified yet.");
            }

            if (identificationResult.SelectedDescription != null)
            {
                return null;
            }

            if (!identificationResult.ResponseReceived)
            {
                return new NotIdentifiedSection($"The device at {addressPath} does not answer, so it cannot be identified. Check its address and its connection.");
            }

            return new NotIdentifiedSection(identificationResult.IsLanrovelDevice
                ? $"The device at {addressPath} answers, but no installed device description matches it. Install the description of this device."
                : $"The device at {addressPath} answers, but it is not a Lanrovel device: no device description is available for it.");
        }

        public Control CreateSectionControl()
        {
            return new Label { AutoSize = true, Text = Reason };
        }
    }
}
