using System;
using Lanrovel.Engineering;
using Lanrovel.Model.Device;
using Lanrovel.Model.DeviceApplication;
using Lanrovel.Services.Device;
using Unity;

namespace Lanrovel.AddIn.DeviceI700Base
{
  /// <summary>
  /// Utility for checking device encoded types
  /// </summary>
  public class I700EncodedTypeEquator
  {
    /// <summary>
    /// Encoded type of double axis devices
    /// </summary>
    private const string EncodedTypeDoubleAxis = "69" + "070002";

    /// <summary>
    /// Encoded type prefix used by I700 devices
    /// </summary>
    private const string EncodedTypePrefix = "690700";

    /// <summary>
    /// Backing field for DescriptionManager property.
    /// <remarks>
    /// This needs to be a backing field instead of a regular automatic property
    /// so that the services are injected on first access only.
    /// </remarks>
    /// </summary>
    private IDescriptionManager descriptionManager;

    /// <summary>
    /// Reference to the description manager service 
    /// </summary>
    [Dependency]
    public IDescriptionManager DescriptionManager
    {
      get
      {
        // Injection runs only while the field is null, so a null result from the container
        // triggers another injection attempt on every access.
        if (this.descriptionManager == null)
        {
          // Injection sets this property through its setter, which fills the backing field read
          // below.
          SystemManager.InjectServices(this);
        }

        return this.descriptionManager;
      }

      set
      {
        this.descriptionManager = value;
      }
    }

    /// <summary>
    /// Checks whether a design context (app or device) is an "I700" device,
    /// e.g. to determine whether I700's CADP stuff needs to be read or written.
    /// </summary>
    /// <param name="context">IDeviceApplicationPreview or IDevice instance</param>
    /// <returns>true if I700; false otherwise</returns>
    public bool IsI700(object context)
    {
      var encodedType = this.GetEncodedType(context);

      if (string.IsNullOrEmpty(encodedType))
      {
        return false;
      }

      // Case-insensitive prefix match, so any type code starting with the family prefix counts,
      // including the double-axis code.
      return encodedType.StartsWith(EncodedTypePrefix, StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// Checks whether a design context (app or device) is a "I700" device double axis device
    /// </summary>
    /// <param name="context">IDeviceApplicationPreview or IDevice instance</param>
    /// <returns>true if "I700" double axis; false otherwise</returns>
    public bool IsDoubleAxis(object context)
    {
      var encodedType = this.GetEncodedType(context);

      if (string.IsNullOrEmpty(encodedType))
      {
        return false;
      }

      // Exact, case-sensitive match, unlike the prefix check in IsI700, so a double-axis code in a
      // different letter case is not recognised here.
      return encodedType == EncodedTypeDoubleAxis;
    }

    /// <summary>
    /// Gets the EncodedType of a design context (app or device).
    /// </summary>
    /// <param name="context">IDeviceApplicationPreview or IDevice instance</param>
    /// <returns>EncodedType if available; null if not</returns>
    private string GetEncodedType(object context)
    {
      string encodedType = null;

      // First, check for app preview, since it contains
      // the "rawest" type info available
      var app = context as IDeviceApplicationPreview;
      if (app != null)
      {
        // A preview's own type code is used even when null or empty, and no description lookup
        // follows for previews.
        encodedType = app.EncodedType;
      }
      else
      {
        // Check for regular device
        var dev = context as IDevice;
        if (dev != null)
        {
          // Try to auto-detect I700 by checking
          // The device's encoded type
          encodedType = DescriptionManager.GetDescription(dev)?.Identity?.EncodedType;
        }
      }

      // Stays null for any context that is neither a preview nor a device, including null.
      return encodedType;
    }
  }
}
