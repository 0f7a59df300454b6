namespace Lanrovel.Adapters.Communication.Simulation.WriteHandlers
{
  using System.Collections;
  using Model.Parameter;

  /// <summary>
  /// Device 9400C2 implementation HMI test does not overwrite dependent parameters
  /// </summary>
  /// <remarks>
  /// This document is part of the XCS.NET device management system.<br />
  /// Lanrovel.Adapters.Communication.Simulation.WriteHandlers.Device9400C2Hander is based on
  /// Lanrovel.Adapters.Communication.Simulation.WriteHandler and defines a specialized
  /// behavior of the EvaludationCheckAdapt test tool (HMI FT version 1.0.2.122 or higher).
  /// (HMI test does not overwrite dependent parameters).
  /// </remarks>
  public class Device9400C2Handler : WriteHandler
  {
    /// <summary>
    /// Perform write handler actions, prepare new values
    /// </summary>
    /// <param name="device">The current simulated device</param>
    /// <param name="parameterId">The parameter id</param>
    /// <param name="newValue">The current new value to be written</param>
    /// <returns>The final value of the Parameter (the device has to determine the final written value)
    ///																  = The current device value of the specified parameter if null is returned</returns>
    public override object HandleWrite(SimulatedDevice device, ParameterId parameterId, object newValue)
    {
      CodeId codeId = parameterId as CodeId;
      if (codeId != null)
      {
        // Only writes to code 2, sub 0 are handled. The unboxing cast needs a boxed uint and
        // throws for any other type, so this handler assumes code 2 is validated as a 32-bit
        // unsigned value.
        if ((codeId.Code == 2) && (codeId.SubCode == 0))
        {
          switch ((uint)newValue)
          {
            // Selection of permited motor current
            // Now also used for 94xx v2.9.1.T
            case 31: // C2 =  "Setting 1"
              // Settings 31 and 32 switch bit 11 of status word 155.
              SetStatusWord2Bit(device, 11, true); //// 9400C155.0 => 100%
              break;
            case 32: // C2 =  "Setting 2"
              SetStatusWord2Bit(device, 11, false); //// 9400C155.1 => motorcurrent
              break;
            // Selection of permited motor torque
            // Now also used for 94xx v2.9.1.T
            case 41: // C2 = "Setting 1"
              // Settings 41 and 42 switch bit 7 of status word 150.
              SetStatusWordBit(device, 7, true);  //// 9400C150.7 => 100%
              break;
            case 42: // C2 = "Setting 2"
              SetStatusWordBit(device, 7, false); //// 9400C150.8 => motortorque
              break;
            default:
              break;
          }
        }
      }

      // Returning null keeps the written value of code 2 unchanged; only the dependent status
      // words are changed, through SetParameterValue.
      return null; //// next don't update the values
    }

    #region Methods: Device logic
    /// <summary>
    /// Sets one bit of C150 the status word
    /// </summary>
    /// <param name="device">The simulated device</param>
    /// <param name="bitNumber">The number of the bit</param>
    /// <param name="bitValue">The value of the bit</param>
    private static void SetStatusWordBit(SimulatedDevice device, int bitNumber, bool bitValue)
    {
      CodeId statusWord = new CodeId(150, 0);
      // The unboxing cast requires the stored status word to be a ushort; a null or other type
      // throws.
      ushort cValue = ((ushort)(device.GetParameterValue(statusWord)));
      // BitConverter uses the machine's byte order, and copying the bits back into two bytes
      // reverses that. On little-endian hardware, bit 7 is the value 0x0080.
      BitArray bits = new BitArray(System.BitConverter.GetBytes(cValue));
      bits.Set(bitNumber, bitValue);

      byte[] statusWordBytes;
      statusWordBytes = new byte[2];
      bits.CopyTo(statusWordBytes, 0);
      cValue = System.BitConverter.ToUInt16(statusWordBytes, 0);

      //// next don't update the values
      device.SetParameterValue(statusWord, cValue);
    }

    /// <summary>
    /// Sets one bit of C155 the status word
    /// </summary>
    /// <param name="device">The simulated device</param>
    /// <param name="bitNumber">The number of the bit</param>
    /// <param name="bitValue">The value of the bit</param>
    private static void SetStatusWord2Bit(SimulatedDevice device, int bitNumber, bool bitValue)
    {
      CodeId statusWord2 = new CodeId(155, 0);
      // The same read-modify-write is used as for status word 150; it is not atomic, so a
      // concurrent device thread could overwrite the change.
      ushort cValue = ((ushort)(device.GetParameterValue(statusWord2)));
      BitArray bits = new BitArray(System.BitConverter.GetBytes(cValue));
      bits.Set(bitNumber, bitValue);

      byte[] statusWordBytes;
      statusWordBytes = new byte[2];
      bits.CopyTo(statusWordBytes, 0);
      cValue = System.BitConverter.ToUInt16(statusWordBytes, 0);

      device.SetParameterValue(statusWord2, cValue); //// next don't update the values
    }
    #endregion // Methods: Device logic
  }
}
