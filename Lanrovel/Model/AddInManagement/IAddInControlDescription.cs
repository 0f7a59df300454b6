namespace Lanrovel.Model.AddInManagement
{
    using System.Drawing;
    using Lanrovel.Model.Licenses;

    /// <summary>
    /// Describes an add-in control the program asks an add-in for: its add-in, names, image, order and the
    /// licence level it needs.
    /// </summary>
    public interface IAddInControlDescription
    {
        IAddIn AddIn { get; }

        string Text { get; }

        Image Image { get; }

        string SystemName { get; }

        LicenseLevel RequiredLicenceLevel { get; set; }

        int DisplayOrder { get; }

        CacheMode CacheMode { get; set; }

        object Tag { get; set; }
    }
}
