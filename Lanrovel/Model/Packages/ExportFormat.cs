namespace Lanrovel.Model.Packages
{
    /// <summary>
    /// The file format packages are exported to.
    /// </summary>
    public enum ExportFormat
    {
        Package,
        MotorDataExchangeFile
    }
}
