using System.Drawing;

using Lanrovel.Model.AddInManagement;
using Lanrovel.Model.Licenses;

namespace Lanrovel.Implementations.AddInManagement
{
    /// <summary>
    /// The add-in tool control description.
    /// </summary>
    internal class AddInToolControlDescription : IAddInControlDescription
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AddInToolControlDescription"/> class.
        /// </summary>
        /// <param name="addIn">The IAddIn object.</param>
        /// <param name="systemName">The system name of the control.</param>
        /// <param name="text">Display text for the control.</param>
        /// <param name="displayOrder">Display order for app store display in ribbon.</param>
        /// <param name="image">The image that will be displayed on a button or tile for this control.</param>
        public AddInToolControlDescription(IAddIn addIn, string systemName, string text, int displayOrder, Image image)
        {
            // No argument is checked, so null values are stored as given.
            this.AddIn = addIn;
            this.SystemName = systemName;
            this.Text = text;
            this.DisplayOrder = displayOrder;
            this.Image = image;
            // New controls are shown for the free level until the add-in raises
            // RequiredLicenceLevel through its setter.
            this.RequiredLicenceLevel = LicenseLevel.Free;
            // Defaults to one view per context; the add-in may change it through the public
            // setter.
            this.CacheMode = CacheMode.OneViewForContext;
        }

        /// <summary>
        /// Gets the IAddIn object.
        /// </summary>
        public IAddIn AddIn { get; private set; }

        /// <summary>
        /// Gets the display text for this control.
        /// </summary>
        public string Text { get; private set; }

        /// <summary>
        /// Gets the image that will be displayed for this control.
        /// </summary>
        public Image Image { get; private set; }

        /// <summary>
        /// Gets the system name of the control.
        /// </summary>
        public string SystemName { get; private set; }

        /// <summary>
        /// Gets or sets the required licence level to display this control.
        /// </summary>
        public LicenseLevel RequiredLicenceLevel { get; set; }

        /// <summary>
        /// Gets the display order for App Store display in ribbon.
        /// </summary>
        public int DisplayOrder { get; private set; }

        /// <summary>
        /// Gets or sets the cache mode.
        /// </summary>
        public CacheMode CacheMode { get; set; }

        /// <summary>
        /// Gets or sets the tag.
        /// </summary>
        public object Tag { get; set; }
    }
}
