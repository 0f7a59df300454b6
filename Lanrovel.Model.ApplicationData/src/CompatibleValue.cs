namespace Lanrovel.Model.ApplicationData
{
    /// <summary>
    /// PlcLicense and IdentKey appear to match the two parts of CompatibleDataPair.
    /// </summary>
    public enum CompatibleValue
    {
        PlcLicense = 0,
        IdentKey = 1,
        None = 2,

        // The application-data provider's (012) names: the compatible type keys and their licences.
        Type = IdentKey,
        License = PlcLicense,

        // The application loader's (022) name: the licences the device's AMP version (C186) is checked against.
        AmpVersion = PlcLicense
    }
}
