/*
 * Two encoded types count as the same kind of device only when their text up to the second '#'
 * matches exactly, character by character.
 */
using Lanrovel.FunctionExtensions.ApplicationLogic;

namespace Lanrovel.AddIn.DeviceI900.FunctionExtensions
{
  /// <summary>
  /// <see cref="IDeviceCompatibilityFunctionExtension"/>
  /// The extension checks if the two encodedtypes indicate a similar devicetype.
  /// </summary>
  /// <seealso cref="IDeviceCompatibilityFunctionExtension" />
  internal class DeviceCompatibilityFunctionExtension : IDeviceCompatibilityFunctionExtension
  {
    public object Context { get; set; }

    // Devices must have the same encoded type up to the second '#'
    public bool AreDevicesCompatible(string encodedType1, string encodedType2)
    {
      // Finds the second '#' by searching again just after the first one. For "AB#CD#EF" the index
      // is 5, so "AB#CD" must match; with no second '#' the index is -1 and the result is false.
      var index = encodedType1.IndexOf("#", encodedType1.IndexOf("#", System.StringComparison.Ordinal) + 1, System.StringComparison.Ordinal);
      return index > 0 && string.CompareOrdinal(encodedType1, 0, encodedType2, 0, index) == 0;
    }
  }
}
