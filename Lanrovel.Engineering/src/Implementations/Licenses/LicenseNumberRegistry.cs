using System.Collections.Generic;


namespace Lanrovel.Implementations.Licenses
{
  /// <summary>
  /// Holds license numbers that must be treated as invalid.
  /// </summary>
  internal class LicenseNumberRegistry
  {
    #region Constants
    /// <summary>
    /// Manufacturer license number which has been leaked to the public.
    /// </summary>
    const string LeakedManufacturerLicenseNumber = "XXXX-XXXX-XXXX-XXXX"; 
    #endregion
    
    #region Fields

    /// <summary>
    /// Internal Lanrovel license numbers which should be considered as invalid.
    /// </summary>
    private readonly List<string> internalLanrovelLicenseNumbers = new List<string>()
      {
        "10001234",
        "10004321",
        "51801589"
      };
    #endregion

    /// <summary>
    /// Returns whether the passed in license number is invalid because it is an internal Lanrovel number.
    /// </summary>
    /// <param name="licenseNumber">License number to check.</param>
    /// <returns>Bool whether the license number is listed.</returns>
    public bool Contains(string licenseNumber)
    {
      // Null or empty input is reported as not listed.
      if (string.IsNullOrEmpty(licenseNumber))
        return false;

      // Matching is exact and case-sensitive, so spacing or a different format is not listed.
      if (internalLanrovelLicenseNumbers.Contains(licenseNumber))
        return true;

      // Default
      return false;
    }
  }
}
