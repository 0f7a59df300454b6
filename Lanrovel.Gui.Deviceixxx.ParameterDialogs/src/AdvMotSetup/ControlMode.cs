namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.AdvMotSetup
{
    /// <summary>
    /// The device's motor control modes (0x2C00:0) that decide which controller settings the advanced motor setup
    /// initializes.
    /// </summary>
    internal enum ControlMode : byte
    {
        VoltageControlV_F = 0x02,
        OpenLoopFrequencyController = 0x03,
        FluxVectorControlFVC = 0x04,
        VectorControlSASVEC = 0x06,
        ServoControlSASServo = 0x07,
        VF_M00_LeneuskiN = 0x08,
    }
}
