namespace Lanrovel.Engineering.StrategyLibrary
{
  using Lanrovel.Engineering.Device.ControllerPlatform.StrategyLibrary.Identification;
  using Lanrovel.Model.Device;
  using Lanrovel.Model.Parameter;


  /// <summary>
  /// i900 device identification.
  /// </summary>
  [StrategyComponent]
  public class IdDevI900 : ControllerPlatformIdentificationStrategy
  {
    /// <summary>
    /// Returns true if the device is compatible.
    /// </summary>
    /// <param name="deviceDescription">Device description.</param>
    /// <returns>True if the device is compatible.</returns>
    protected override bool IsCompatibleSpecific(IDeviceDescription deviceDescription)
    {
      if (deviceDescription == null)
      {
        return false;
      }

      // Read object "Device name" from device description (*.lxd)
      var descriptionData = this.LxdDescriptionManager.GetLxd(deviceDescription);
      // A description without an encoded type cannot be identified, so the device counts as
      // incompatible.
      if (string.IsNullOrEmpty(descriptionData?.Device?.Identity?.LanrovelSoftwareIdentification?.EncodedType))
      {
        return false;
      }

      // Evaluate "Device name" of device description
      uint encodedType;
      uint productGroup;
      bool isFirmware;
      if (!EvaluateIdentificationDataFromDescription(descriptionData.Device.Identity.LanrovelSoftwareIdentification, out encodedType, out productGroup, out isFirmware))
      {
        return false;
      }

      // read C4120/2 "Device code" from device
      var readResultEncodedType = this.OnlineIdentification.ReadUInt(this.Connection, new IndexId(0x1018, 0x02));
      if (readResultEncodedType.HasError)
      {
        return false;
      }

      // Compare encoded type
      uint readEncodedType = readResultEncodedType.ResultObject & 0xffffcfff; // Clear bit 12-13
      if (isFirmware)
      {
        if (readEncodedType != encodedType)
        {
          return false;
        }
      }
      else
      {
        // Without firmware identification, only the bits above bit 9 are compared with the product
        // group, e.g. 0xA400 >> 10 = 0x29.
        if ((readEncodedType >> 10) != productGroup)
        {
          return false;
        }
      }

      // read software version of device . It must not be higher than version of device description
      var readResultSwVersion = this.ReadSoftwareVersion();
      if (readResultSwVersion.HasError)
      {
        return false;
      }

      // The device software version must be at least the version in the description.
      if (descriptionData.Device.Identity.LanrovelSoftwareIdentification.TypedVersion > readResultSwVersion.ResultObject)
      {
        return false;
      }

      return true;
    }
  }
}
