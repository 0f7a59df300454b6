namespace Lanrovel.Setup.Frame.Contracts.License
{
    /// <summary>
    /// The texts that describe a licence to the user.
    /// </summary>
    public class LicenseDescription
    {
        public string Type { get; set; }

        public string Level { get; set; }

        public string UserName { get; set; }

        public string CompanyName { get; set; }
    }
}
