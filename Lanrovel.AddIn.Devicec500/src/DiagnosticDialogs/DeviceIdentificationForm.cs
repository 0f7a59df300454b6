namespace Lanrovel.AddIn.Devicec500.DiagnosticDialogs
{
    /// <summary>
    /// The c550's device identification: the identification form of the ixxx diagnosis (137), which
    /// reads the same identification objects (0x2000 to 0x2002).
    /// </summary>
    public class DeviceIdentificationForm : Lanrovel.Gui.Deviceixxx.DiagnosisDialogs.DiagnosticDialogs.DeviceIdentificationForm
    {
    }
}
